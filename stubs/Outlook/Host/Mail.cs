// Part of the stand-in Outlook program (not Outlook): a message read from an .eml file, handed to
// the add-in as an Outlook MailItem whose transport headers are the file's header block.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    public class EmlMailItem : Outlook.MailItem, Outlook.PropertyAccessor
    {
        public const string TransportHeadersProperty = "http://schemas.microsoft.com/mapi/proptag/0x007D001E";

        public string Headers { get; }
        public string Body { get; }

        public EmlMailItem(string path)
        {
            var text = File.ReadAllText(path).Replace("\r\n", "\n");
            int end = text.IndexOf("\n\n", StringComparison.Ordinal);
            Headers = (end < 0 ? text : text.Substring(0, end + 1)).Replace("\n", "\r\n");
            Body = end < 0 ? "" : text.Substring(end + 2);
        }

        public string Subject => Header("Subject");
        public string From => Header("From");

        public Outlook.PropertyAccessor PropertyAccessor => this;

        public object GetProperty(string SchemaName)
        {
            if (SchemaName != TransportHeadersProperty)
                throw new ArgumentException("Proprietà non supportata: " + SchemaName);
            return Headers;
        }

        private string Header(string name)
        {
            var match = Regex.Match(Headers, "^" + name + @":[ \t]*(.*)$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return match.Success ? match.Groups[1].Value.Trim() : "";
        }
    }
}
