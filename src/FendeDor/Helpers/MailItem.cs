using System;
using System.Collections.Generic;
using System.Linq;
using FendeDor.Models;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace FendeDor.Helpers
{
    /// <summary>Reads what the CalmeRia gateway stamped on a message's transport headers.</summary>
    public static class MailItem
    {
        private const string TransportHeadersProperty = "http://schemas.microsoft.com/mapi/proptag/0x007D001E";

        /// <summary>The value of the X-Shark-ID header, or null.</summary>
        public static string GetSharkId(Outlook.MailItem mailItem)
        {
            var id = GetHeaderValues(mailItem, "X-Shark-ID").FirstOrDefault();
            return string.IsNullOrWhiteSpace(id) ? null : id;
        }

        /// <summary>One item per "X-Shark-SandBox: file name; verdict" header, or null.</summary>
        public static List<SandBoxItem> GetSandBoxScannedItems(Outlook.MailItem mailItem)
        {
            var items = new List<SandBoxItem>();
            foreach (var value in GetHeaderValues(mailItem, "X-Shark-SandBox"))
            {
                int separator = value.LastIndexOf(';');
                if (separator <= 0) continue;
                items.Add(new SandBoxItem
                {
                    FileName = value.Substring(0, separator).Trim(),
                    Verdict = value.Substring(separator + 1).Trim()
                });
            }
            return items.Count > 0 ? items : null;
        }

        private static IEnumerable<string> GetHeaderValues(Outlook.MailItem mailItem, string name)
        {
            var headers = mailItem?.PropertyAccessor?.GetProperty(TransportHeadersProperty) as string;
            if (string.IsNullOrEmpty(headers)) yield break;

            // Folded header lines go on with a space or a tab; the blank line ends the headers.
            var unfolded = headers.Replace("\r\n", "\n").Replace("\n ", " ").Replace("\n\t", " ");
            foreach (var line in unfolded.Split('\n'))
            {
                if (line.Length == 0) yield break;
                int colon = line.IndexOf(':');
                if (colon > 0 && string.Equals(line.Substring(0, colon).Trim(), name, StringComparison.OrdinalIgnoreCase))
                    yield return line.Substring(colon + 1).Trim();
            }
        }
    }
}
