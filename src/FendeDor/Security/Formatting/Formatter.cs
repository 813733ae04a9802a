using RestSharp.Extensions;
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FendeDor.Security.Formatting
{
    class Formatter
    {
        /// <summary>
        /// grid - grid to format.
        /// </summary>
        public void FormatDataGridView(DataGridView grid)
        {
            // Ref: https://stackoverflow.com/questions/23174274/datagridview-with-alternate-rows-color-and-no-vertical-borders

            // Remove borders.
            grid.BorderStyle = BorderStyle.None;

            // Set the table color.
            grid.DefaultCellStyle.ForeColor = Color.FromArgb(66, 66, 66);

            // Set alternative rows colors.  
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 240, 240);

            // Show only horizontal borders.
            grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;

            // Set rows selection color.
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(230, 242, 250);
            // Keeps selected rows the same text color as unselected ones.
            grid.DefaultCellStyle.SelectionForeColor = grid.DefaultCellStyle.ForeColor;

            // Sample grid BackGround color.
            grid.BackgroundColor = Color.White;

            // Enable custom colors in the header.
            grid.EnableHeadersVisualStyles = false;

            // Remove header borders and set header background color.
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(2, 117, 199);
            // Header colors apply only because EnableHeadersVisualStyles is false.
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;

            // Hide removable columns.
            grid.Columns["Mail ID"].Visible = false;
        }

        // Ref: https://stackoverflow.com/questions/20933226/how-to-read-utf-8-encoded-subject-in-net-system-net-mail-mailmessage
        public string DecodeMultiEncodedUTF8String(string input, string charSet = "")
        {
            if (string.IsNullOrEmpty(charSet))
            {
                // One encoded word at a time: its payload, "_" read as a space, is decoded with its own charset.
                Regex charSetMatcher = new Regex("=\\?([^?]*)\\?Q\\?(.*?)\\?=", RegexOptions.IgnoreCase);
                input = charSetMatcher.Replace(input, m => DecodeMultiEncodedUTF8String(m.Groups[2].Value.Replace("_", " "), m.Groups[1].Value));
            }

            //Use ASCII Encoding
            Encoding enc = new ASCIIEncoding();

            if (!string.IsNullOrEmpty(charSet))
            {
                try
                {
                    enc = System.Text.Encoding.GetEncoding(charSet);
                }
                catch
                {
                    // An unknown charset name makes GetEncoding throw; ASCII is used instead.
                    enc = new ASCIIEncoding();
                }
            }

            // Matches runs of hex bytes in either case, for example "=C3=A8", decoded together with enc
            // so that a multi-byte UTF-8 letter comes back as one character; only with a known charset.
            if (!string.IsNullOrEmpty(charSet))
            {
                Regex reg2 = new Regex("(=[0-9A-F]{2})+", RegexOptions.IgnoreCase);
                input = reg2.Replace(input, m =>
                {
                    byte[] b = new byte[m.Length / 3];
                    for (int i = 0; i < b.Length; i++)
                        b[i] = Convert.ToByte(m.Value.Substring(3 * i + 1, 2), 16);
                    return enc.GetString(b);
                });
            }

            Regex reg = new Regex("=\\?utf-8\\?B\\?(.*?)\\?=", RegexOptions.IgnoreCase);
            MatchCollection coll = reg.Matches(input);

            try
            {
                foreach (Match m in coll)
                {
                    // The group holds only the Base64 payload, without the markers; spaces are dropped.
                    byte[] b = Convert.FromBase64String(m.Groups[1].Value.Replace(" ", ""));
                    string convert = System.Text.Encoding.UTF8.GetString(b);
                    input = input.Replace(m.Groups[0].Value, convert);
                }
            }
            catch { }

            // Joins quoted-printable soft line breaks.
            input = input.Replace("=\r\n", "");
            input = input.Replace("�", "");
            return input;
        }
    }
}
