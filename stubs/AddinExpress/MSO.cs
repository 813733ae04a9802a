// Stand-in for Add-in Express (AddinExpress.MSO), a commercial library that is not on NuGet: only
// the members FendeDor calls, plus the few entry points through which the stand-in Outlook
// program (stubs/Outlook/Host) plays the part of Office. Components made with new X(container)
// add themselves to that container, so the host finds them in GetContainer().
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXOlExplorer_EventHandler(object sender, object explorer);
    public delegate void ADXOlInspector_EventHandler(object sender, object inspector, string folderName);

    public enum ADXOfficeHostApp { ohaOutlook }

    [Flags]
    public enum ADXRibbons { msrOutlookExplorer = 1, msrOutlookMailRead = 2 }

    public enum ADXRibbonXControlSize { Regular, Large }

    public interface IRibbonControl
    {
    }

    public class ADXAddinModule : Component
    {
        private static ADXAddinModule current;

        public ADXAddinModule()
        {
            current = this;
        }

        public static ADXAddinModule CurrentInstance => current;

        public object HostApplication { get; private set; }
        public string AddinName { get; set; }
        public string PageTitle { get; set; }
        /// <summary>Full name of the ADXOlPropertyPage the host shows among its options.</summary>
        public string PageType { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;

        public virtual IContainer GetContainer() => null;

        public virtual void UninstallControls()
        {
        }

        // There is no COM registry here: the host loads the add-in by its ProgId attribute.
        public static void ADXRegister(Type t)
        {
        }

        public static void ADXUnregister(Type t)
        {
        }

        /// <summary>Called by the host when it loads the add-in.</summary>
        public void OnConnection(object application)
        {
            HostApplication = application;
            AddinInitialize?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Called by the host once its startup is complete.</summary>
        public void OnStartupComplete()
        {
            AddinStartupComplete?.Invoke(this, EventArgs.Empty);
        }
    }

    public abstract class ADXContainedComponent : Component
    {
        protected ADXContainedComponent(IContainer container)
        {
            container?.Add(this);
        }
    }

    public abstract class ADXRibbonControl : ADXContainedComponent
    {
        protected ADXRibbonControl(IContainer container) : base(container) { }

        public List<ADXRibbonControl> Controls { get; } = new List<ADXRibbonControl>();
        public string Id { get; set; }
        public string Caption { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }

        public string IdMso { get; set; }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton(IContainer container) : base(container) { }

        public bool Enabled { get; set; } = true;
        public string ImageMso { get; set; }
        public string ScreenTip { get; set; }
        public ADXRibbonXControlSize Size { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        /// <summary>Called by the host when the user clicks the button.</summary>
        public void Click()
        {
            OnClick?.Invoke(this, null, false);
        }
    }

    public class ADXBuiltInControl : ADXContainedComponent
    {
        public ADXBuiltInControl(IContainer container) : base(container) { }

        public object CommandBar { get; set; }
        public string ControlTag { get; set; }
    }

    public class ADXOutlookAppEvents : ADXContainedComponent
    {
        public ADXOutlookAppEvents(IContainer container) : base(container) { }

        public event ADXOlInspector_EventHandler InspectorActivate;
        public event ADXOlExplorer_EventHandler ExplorerActivate;
        public event ADXOlExplorer_EventHandler ExplorerSelectionChange;

        // Called by the host as Outlook's own events happen.
        public void RaiseInspectorActivate(object inspector, string folderName) => InspectorActivate?.Invoke(this, inspector, folderName);
        public void RaiseExplorerActivate(object explorer) => ExplorerActivate?.Invoke(this, explorer);
        public void RaiseExplorerSelectionChange(object explorer) => ExplorerSelectionChange?.Invoke(this, explorer);
    }

    public class ADXOLSolutionModule : ADXContainedComponent
    {
        public ADXOLSolutionModule(IContainer container) : base(container) { }

        public List<ADXOLSolutionFolder> Folders { get; } = new List<ADXOLSolutionFolder>();
        public int NavigationPanePosition { get; set; }
    }

    public class ADXOLSolutionFolder : ADXContainedComponent
    {
        public ADXOLSolutionFolder(IContainer container) : base(container) { }

        public string FolderName { get; set; }
        public List<ADXOLSolutionFolder> Folders { get; } = new List<ADXOLSolutionFolder>();
    }

    /// <summary>A page the host shows in its options dialog, titled by the module's PageTitle.</summary>
    public class ADXOlPropertyPage : UserControl
    {
    }
}
