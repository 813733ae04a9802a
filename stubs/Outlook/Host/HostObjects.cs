// Part of the stand-in Outlook program (not Outlook): the application, store, explorer and
// inspector objects it hands to the add-in through the Outlook interop interfaces.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    /// <summary>The application, its MAPI namespace and its one store, with the Inbox read from .eml files.</summary>
    public class HostStore : Outlook._Application, Outlook.NameSpace, Outlook.Store
    {
        public HostStore(string displayName, string mailFolder)
        {
            DisplayName = displayName;
            Inbox = Directory.GetFiles(mailFolder, "*.eml").OrderBy(f => f).Select(f => new EmlMailItem(f)).ToList();
        }

        public string DisplayName { get; }
        public List<EmlMailItem> Inbox { get; }
        public Outlook.Store DefaultStore => this;

        public Outlook.NameSpace GetNamespace(string Type) => this;
    }

    public class HostExplorer : Outlook.Explorer, Outlook.Selection
    {
        public List<object> Items { get; } = new List<object>();

        public Outlook.Selection Selection => this;
        public int Count => Items.Count;
        public object this[int Index] => Items[Index - 1];
    }

    public class HostInspector : Outlook.Inspector
    {
        public HostInspector(object item)
        {
            CurrentItem = item;
        }

        public object CurrentItem { get; }
    }
}
