// Stand-in for Add-in Express (AddinExpress.OL): the Outlook forms manager and its forms, only the
// members FendeDor calls. The stand-in Outlook program creates each form by FormClassName and
// shows it where ExplorerLayout or InspectorLayout says.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace AddinExpress.OL
{
    public enum ADXOlExplorerLayout { Unknown, FolderView, DockRight }
    public enum ADXOlCachingStrategy { None, NewInstanceForEachFolder }
    public enum ADXOlExplorerAllowedDropRegions { None, DockRight }
    public enum ADXOlExplorerItemTypes { None, olMailItem }
    public enum ADXOlInspectorItemTypes { None, olMail }
    public enum ADXOlInspectorLayout { Unknown, RightSubpane }
    public enum ADXOlInspectorMode { Unknown, Read }

    /// <summary>A form Outlook embeds; the host sets where it stands before showing it.</summary>
    public class ADXOlForm : Form
    {
        /// <summary>Full path of the folder shown, e.g. "Posta\CalmeRia\Email di Spam".</summary>
        public string FolderName { get; set; }

        /// <summary>The inspector a subpane form is shown in, or null.</summary>
        public object InspectorObj { get; set; }
    }

    public class ADXOlFormsManager : ADXContainedComponent
    {
        public ADXOlFormsManager(IContainer container) : base(container) { }

        public List<ADXOlFormsCollectionItem> Items { get; } = new List<ADXOlFormsCollectionItem>();
        public ADXAddinModule Owner { get; private set; }

        public void SetOwner(ADXAddinModule owner)
        {
            Owner = owner;
        }
    }

    public class ADXOlFormsCollectionItem : ADXContainedComponent
    {
        public ADXOlFormsCollectionItem() : base(null) { }
        public ADXOlFormsCollectionItem(IContainer container) : base(container) { }

        public string FormClassName { get; set; }
        /// <summary>Path of the folder whose view the form replaces, "store\folder\...".</summary>
        public string FolderName { get; set; }
        public ADXOlExplorerLayout ExplorerLayout { get; set; }
        public ADXOlCachingStrategy Cached { get; set; }
        public ADXOlExplorerAllowedDropRegions ExplorerAllowedDropRegions { get; set; }
        public ADXOlExplorerItemTypes ExplorerItemTypes { get; set; }
        public bool IsHiddenStateAllowed { get; set; }
        public bool IsMinimizedStateAllowed { get; set; }
        public ADXOlInspectorItemTypes InspectorItemTypes { get; set; }
        public ADXOlInspectorLayout InspectorLayout { get; set; }
        public List<string> InspectorMessageClasses { get; } = new List<string>();
        public ADXOlInspectorMode InspectorMode { get; set; }
    }
}
