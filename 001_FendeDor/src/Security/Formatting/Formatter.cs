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
                // Greedy match: with several encoded words on one line it spans from the first
                // "=?" to the last "?Q?", so only the last charset name can be recovered.
                Regex charSetMatcher = new Regex("=\\?.*\\?Q\\?", RegexOptions.IgnoreCase);
                MatchCollection charSets = charSetMatcher.Matches(input);
                foreach (Match m in charSets)
                {
                    charSet = m.Groups[0].Value.Replace("=?", "").Replace("?Q?", "");
                    // Every "?=" in the text is removed, not only those closing an encoded word.
                    input = input.Replace(m.Groups[0].Value, "").Replace("?=", "");
                }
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

            // Matches uppercase hex only, for example "=C3", which becomes byte 0xC3 decoded with
            // enc. Each byte is decoded on its own, so a multi-byte UTF-8 sequence does not come
            // back as one character.
            Regex reg2 = new Regex("=[0-9A-Z]{2}", RegexOptions.Multiline);
            MatchCollection hexEncoding = reg2.Matches(input);

            foreach (Match m in hexEncoding)
            {
                try
                {
                    byte[] b = { Byte.Parse(m.Groups[0].Value.Substring(1), System.Globalization.NumberStyles.AllowHexSpecifier) };
                    char[] hexEncodingValue = enc.GetChars(b);

                    // Replace swaps every occurrence of the same sequence at once, so repeated
                    // matches later in the loop find nothing left to change.
                    input = input.Replace(m.Groups[0].Value, hexEncodingValue[0].ToString());
                }
                catch { }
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
