/*
 * Adds spam-report buttons to the Outlook ribbon and sets up custom forms for a CalmeRia folder
 * tree in the default store. The selection and inspector handlers read an id from the shown mail
 * with GetSharkId and store it in the button's ScreenTip. The ScreenTip therefore carries the id
 * to the click handler, and the button's Enabled state shows whether one exists. A click runs
 * MarkAsSpam on a pool thread, which asks for confirmation, calls Connector.Instance.MarkAsSpam
 * and reports the outcome in a message box. InitializeComponent builds the controls at
 * construction, and AddinStartupComplete later adds the folder form rules and sets the shared
 * ExceptionCentral, Global and Settings flags.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using AddinExpress.OL;
using Microsoft.Office.Interop.Outlook;
using RestSharp;
using FendeDor.Helpers;
using System.Windows.Forms;
using FendeDor.Exceptions;
using _Explorer = Microsoft.Office.Interop.Outlook._Explorer;
using _Inspector = Microsoft.Office.Interop.Outlook._Inspector;
using FendeDor.Security.Exceptions;
using FendeDor.Security.Helpers;
using FendeDor.Security;
using FendeDor.Security.Controllers;
using System.Security.Authentication;

namespace FendeDor
{
    [Guid("6483CC0B-9C96-4E57-9E02-B48A134A0757")]
    [ProgId("FendeDor.AddinModule")]
    // Developer: if you copy & paste this class to another class 
    // you need to change the Guid and ProgId attributes! 
    public class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Owns every component created in InitializeComponent and is disposed with the module in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ADXRibbonTab ExplorerRibbonTab;
        private ADXRibbonGroup ExplorerRibbonGroup;
        private ADXRibbonButton ExplorerRibbonButton;
        private ADXRibbonTab ReadMessageRibbonTab;
        private ADXRibbonGroup ReadMessageRibbonGroup;
        private ADXRibbonButton ReadMessageRibbonButton;
        private ADXOutlookAppEvents OutlookEvents;
        private ADXOlFormsManager FormsManager;
        private ADXOlFormsCollectionItem ExplorerForm;
        private ADXOlFormsCollectionItem SandBoxForm;
        private ADXOLSolutionModule CalmeRiaSolutionModule;
        private ADXOLSolutionFolder CalmeRiaFolder;
        private ADXOLSolutionFolder SpamFolder;
        private ADXOLSolutionFolder BlockedFolder;
        private ADXOLSolutionFolder BrokenFolder;
        private ADXOLSolutionFolder InfectedFolder;
        private ADXBuiltInControl adxBuiltInControl1;

        public AddinModule()
        {
            // Runs before InitializeComponent, so the WinForms forms the add-in creates later draw
            // with visual styles.
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeComponent();
        }

        // Required by Add-in Express - do not modify
        // the methods within this region

        public override System.ComponentModel.IContainer GetContainer()
        {
            // The constructor normally assigns the container through InitializeComponent; this
            // only creates one if it is still missing.
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }

        /// <summary>
        /// COM registration passes the class type here, and Add-in Express writes the Office add-in
        /// registration for it.
        /// </summary>
        [ComRegisterFunction]
        public static void AddinRegister(Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
        }

        [ComUnregisterFunction]
        public static void AddinUnregister(Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        public static new AddinModule CurrentInstance
        {
            get
            {
                // The `as` cast yields null when the running module is not an AddinModule.
                return ADXAddinModule.CurrentInstance as AddinModule;
            }
        }

        /// <summary>
        /// Null when the host is not an Outlook _Application.
        /// </summary>
        public new _Application OutlookApp => HostApplication as _Application;
        
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {

        }

        private void OutlookEvents_ExplorerSelectionChange(object sender, object explorer)
        {
            try
            {
                
                // If this cast throws, the empty catch skips the reset below, so the button keeps
                // its state from the previous selection.
                var exp = (Microsoft.Office.Interop.Outlook.Explorer)explorer;
                // Outlook collections are 1-based, so Selection[1] is the single selected item.
                // Any other selection, an item that is no mail, or a mail without id leaves the
                // button disabled and without the id of a previously selected message.
                ExplorerRibbonButton.Enabled = false;
                ExplorerRibbonButton.ScreenTip = null;
                if (exp.Selection.Count == 1)
                {
                    if (exp.Selection[1] is Microsoft.Office.Interop.Outlook.MailItem)
                    {
                        
                        var sharkId = FendeDor.Helpers.MailItem.GetSharkId((Microsoft.Office.Interop.Outlook.MailItem)exp.Selection[1]);
                        // A mail without an id leaves the button disabled by the reset above.
                        if (sharkId != null)
                        {
                            ExplorerRibbonButton.Enabled = true;
                            ExplorerRibbonButton.ScreenTip = sharkId;
                        }
                    }

                }
            }

            catch {}
        }

        private void OutlookEvents_InspectorActivate(object sender, object inspector, string folderName)
        {
            try
            {
                // Unlike the explorer handler, nothing is reset first, so a non-mail item or a
                // failed cast leaves the read-window button as it was.
                var insp = (Inspector)inspector;
                if (insp.CurrentItem is Microsoft.Office.Interop.Outlook.MailItem)
                {
                    var sharkId = FendeDor.Helpers.MailItem.GetSharkId((Microsoft.Office.Interop.Outlook.MailItem)insp.CurrentItem);
                    if (sharkId != null)
                    {
                        ReadMessageRibbonButton.Enabled = true;
                        ReadMessageRibbonButton.ScreenTip = sharkId;
                    }
                    else
                    {
                        ReadMessageRibbonButton.Enabled = false;
                        ReadMessageRibbonButton.ScreenTip = null;
                    }
                }
            }
            catch
            {
            }
        }

        private void ExplorerRibbonButton_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            var button = sender as ADXRibbonButton;
            // The id is the ScreenTip set by the inspector or selection handler. A null or blank
            // value means nothing is reported.
            string mailId = button.ScreenTip;
            // Task.Run is not awaited, so the ribbon callback returns at once while the
            // confirmation and network call run on a pool thread.
            if(!string.IsNullOrWhiteSpace(mailId))
                Task.Run(async () => { await MarkAsSpam(mailId); });
        }

        private void ReadMessageRibbonButton_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            var button = sender as ADXRibbonButton;
            string mailId = button.ScreenTip;
            if (!string.IsNullOrWhiteSpace(mailId))
                Task.Run(async () => { await MarkAsSpam(mailId); });
        }

        /// <summary>
        /// Choosing No returns before any request. The success box appears only after the awaited
        /// call completes without throwing. InvalidParametersException and NotConfiguredException
        /// get their own messages, and any other exception gets the message about an old email.
        /// </summary>
        private async Task MarkAsSpam(string mailId)
        {
            DialogResult dr = MessageBox.Show("Attenzione, sei sicuro di voler segnalare questa email come Spam?", "Attenzione", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if ( dr == DialogResult.No ) return; 
            try
            {
                await Connector.Instance.MarkAsSpam(mailId);
                MessageBox.Show("CalmeRia ha appreso il proprio errore.", "Ok", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (InvalidParametersException)
            {
                MessageBox.Show("ID Messaggio mancante", "Attenzione", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (NotConfiguredException)
            {
                MessageBox.Show("Connessione a CalmeRia fallita: completa i parametri mancanti nelle impostazioni", "Attenzione", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            catch
            {
                MessageBox.Show("CalmeRia non può elaborare questa email. Probabilmente è troppo vecchia.", "Attenzione", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

        }

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            // The default store's display name is the root of every folder path built below.
            var nSpace = OutlookApp.GetNamespace("MAPI");
            var defaultStore = nSpace.DefaultStore;
            string storeDisplayName = defaultStore.DisplayName;
            // The display name has already been copied into a string, so both objects can be
            // released here rather than left for the finalizer; only COM objects can be released.
            if (Marshal.IsComObject(defaultStore)) Marshal.ReleaseComObject(defaultStore);
            if (Marshal.IsComObject(nSpace)) Marshal.ReleaseComObject(nSpace);
            // Create form folder rules
            var CalmeRiaFolderFormRule = new ADXOlFormsCollectionItem();
            var SpamFolderFormRule = new ADXOlFormsCollectionItem();
            var BlockedFolderFormRule = new ADXOlFormsCollectionItem();
            var BrokenFolderFormRule = new ADXOlFormsCollectionItem();
            var InfectedFolderFormRule = new ADXOlFormsCollectionItem();
            // The root folder shows the Home form and the four subfolders share the Viewer form.
            CalmeRiaFolderFormRule.FormClassName = "FendeDor.Home";
            SpamFolderFormRule.FormClassName = "FendeDor.Viewer";
            BlockedFolderFormRule.FormClassName = "FendeDor.Viewer";
            BrokenFolderFormRule.FormClassName = "FendeDor.Viewer";
            InfectedFolderFormRule.FormClassName = "FendeDor.Viewer";
            // These paths must match the solution folder names set in InitializeComponent. For a
            // store shown as MyStore, the spam rule targets MyStore\CalmeRia\Email di Spam.
            CalmeRiaFolderFormRule.FolderName = storeDisplayName + @"\CalmeRia";
            SpamFolderFormRule.FolderName = storeDisplayName + @"\CalmeRia\Email di Spam";
            BlockedFolderFormRule.FolderName = storeDisplayName + @"\CalmeRia\Email bloccate";
            BrokenFolderFormRule.FolderName = storeDisplayName + @"\CalmeRia\Email corrotte";
            InfectedFolderFormRule.FolderName = storeDisplayName + @"\CalmeRia\Email infette";

            CalmeRiaFolderFormRule.ExplorerLayout = ADXOlExplorerLayout.FolderView;
            SpamFolderFormRule.ExplorerLayout = ADXOlExplorerLayout.FolderView;
            BlockedFolderFormRule.ExplorerLayout = ADXOlExplorerLayout.FolderView;
            BrokenFolderFormRule.ExplorerLayout = ADXOlExplorerLayout.FolderView;
            InfectedFolderFormRule.ExplorerLayout = ADXOlExplorerLayout.FolderView;

            // The rules are added at startup and not in InitializeComponent, because the store
            // name is only known once Outlook is running.
            FormsManager.Items.Add(CalmeRiaFolderFormRule);
            FormsManager.Items.Add(SpamFolderFormRule);
            FormsManager.Items.Add(BlockedFolderFormRule);
            FormsManager.Items.Add(BrokenFolderFormRule);
            FormsManager.Items.Add(InfectedFolderFormRule);

            // Credential errors may be shown repeatedly and open the options page. Connection and
            // configuration errors are shown once, and credential errors are delayed at startup.
            ExceptionCentral.ShowInvalidCredentialsExceptionOnce = false;
            ExceptionCentral.OpenOptionsPageOnWrongCredentials = true;
            ExceptionCentral.ShowSecureConnectionFailedExceptionOnce = true;
            ExceptionCentral.ShowNotConfiguredExceptionOnce = true;
            ExceptionCentral.DelayCredentialsExceptionOnStartup = true; 

            // The value is multiplied, not assigned: with AuthReTries at 2 and
            // NumberOfRequestsForEachUiUpdate at 3, it becomes 6. Each further call of this
            // handler would multiply it again.
            Global.AuthReTries *= ExceptionCentral.NumberOfRequestsForEachUiUpdate;  // Re-try authentication x times if some request used an expired token and should now be corrected

            // Sets the Settings flags ShowBroken and ShowInfected to false at each startup.
            Settings.ShowBroken = false; 

            Settings.ShowInfected = false; 

            // Shows the plugin version notification in a dialog during startup.
            PluginVersionManager pluginVersionManager = new PluginVersionManager();
            pluginVersionManager.showVersionNotificationInDialog(); 

            CalmeRiaSystemManager.EnablePowerModeDetection(); // Start monitoring power state transitions (i.e. sleep for laptops)
        }

        private void OutlookEvents_ExplorerActivate(object sender, object explorer)
        {
            // Reset open OptionsPage
            if (Global.OptionsPageIsOpen)
            {
                // Clears the flag whenever any explorer gains focus, whether or not the page was
                // closed through its own code.
                Global.OptionsPageIsOpen = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose and not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every component is created with the shared container so Dispose releases it. IdMso
        /// places each ribbon group on the built-in TabMail or TabReadMessage tab instead of a new
        /// tab. Both buttons start disabled until a handler finds an id. The solution module nests
        /// the four subfolders under CalmeRia, and their names must match the paths in
        /// AddinStartupComplete.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ExplorerRibbonTab = new ADXRibbonTab(components);
            ExplorerRibbonGroup = new ADXRibbonGroup(components);
            ExplorerRibbonButton = new ADXRibbonButton(components);
            ReadMessageRibbonTab = new ADXRibbonTab(components);
            ReadMessageRibbonGroup = new ADXRibbonGroup(components);
            ReadMessageRibbonButton = new ADXRibbonButton(components);
            OutlookEvents = new ADXOutlookAppEvents(components);
            FormsManager = new ADXOlFormsManager(components);
            ExplorerForm = new ADXOlFormsCollectionItem(components);
            SandBoxForm = new ADXOlFormsCollectionItem(components);
            CalmeRiaSolutionModule = new ADXOLSolutionModule(components);
            CalmeRiaFolder = new ADXOLSolutionFolder(components);
            SpamFolder = new ADXOLSolutionFolder(components);
            BlockedFolder = new ADXOLSolutionFolder(components);
            BrokenFolder = new ADXOLSolutionFolder(components);
            InfectedFolder = new ADXOLSolutionFolder(components);
            adxBuiltInControl1 = new ADXBuiltInControl(components);

            // ExplorerRibbonTab
            ExplorerRibbonTab.Controls.Add(ExplorerRibbonGroup);
            ExplorerRibbonTab.Id = "adxRibbonTab_9622753f92d64d689142292c112994fd";
            ExplorerRibbonTab.IdMso = "TabMail";
            ExplorerRibbonTab.Ribbons = ADXRibbons.msrOutlookExplorer;

            // ExplorerRibbonGroup
            ExplorerRibbonGroup.Caption = "CalmeRia";
            ExplorerRibbonGroup.Controls.Add(ExplorerRibbonButton);
            ExplorerRibbonGroup.Id = "adxRibbonGroup_331fa352e98242ff9e97acb6cc35b2b5";
            ExplorerRibbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
            ExplorerRibbonGroup.Ribbons = ADXRibbons.msrOutlookExplorer;

            // ExplorerRibbonButton
            ExplorerRibbonButton.Caption = "Segnala Spam";
            ExplorerRibbonButton.Enabled = false;
            ExplorerRibbonButton.Id = "adxRibbonButton_2f0511c9d0794fc588d084d53dda1de1";
            ExplorerRibbonButton.ImageMso = "CancelRequest";
            ExplorerRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            ExplorerRibbonButton.Ribbons = ADXRibbons.msrOutlookExplorer;
            ExplorerRibbonButton.Size = ADXRibbonXControlSize.Large;
            ExplorerRibbonButton.OnClick += new ADXRibbonOnAction_EventHandler(ExplorerRibbonButton_OnClick);

            // ReadMessageRibbonTab
            ReadMessageRibbonTab.Controls.Add(ReadMessageRibbonGroup);
            ReadMessageRibbonTab.Id = "adxRibbonTab_e914dd24b62446199801e590ecae7a5c";
            ReadMessageRibbonTab.IdMso = "TabReadMessage";
            ReadMessageRibbonTab.Ribbons = ADXRibbons.msrOutlookMailRead;

            // ReadMessageRibbonGroup
            ReadMessageRibbonGroup.Caption = "CalmeRia";
            ReadMessageRibbonGroup.Controls.Add(ReadMessageRibbonButton);
            ReadMessageRibbonGroup.Id = "adxRibbonGroup_926ab2ae3a994a1c86ea542293e4cda1";
            ReadMessageRibbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
            ReadMessageRibbonGroup.Ribbons = ADXRibbons.msrOutlookMailRead;

            // ReadMessageRibbonButton
            ReadMessageRibbonButton.Caption = "Segnala Spam";
            ReadMessageRibbonButton.Enabled = false;
            ReadMessageRibbonButton.Id = "adxRibbonButton_9daae616377448f5a4338530b3724608";
            ReadMessageRibbonButton.ImageMso = "CancelRequest";
            ReadMessageRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            ReadMessageRibbonButton.Ribbons = ADXRibbons.msrOutlookMailRead;
            ReadMessageRibbonButton.Size = ADXRibbonXControlSize.Large;
            ReadMessageRibbonButton.OnClick += new ADXRibbonOnAction_EventHandler(ReadMessageRibbonButton_OnClick);

            // OutlookEvents
            OutlookEvents.InspectorActivate += new ADXOlInspector_EventHandler(OutlookEvents_InspectorActivate);
            OutlookEvents.ExplorerActivate += new ADXOlExplorer_EventHandler(OutlookEvents_ExplorerActivate);
            OutlookEvents.ExplorerSelectionChange += new ADXOlExplorer_EventHandler(OutlookEvents_ExplorerSelectionChange);

            // FormsManager
            FormsManager.Items.Add(ExplorerForm);
            FormsManager.Items.Add(SandBoxForm);
            FormsManager.SetOwner(this);

            // ExplorerForm
            ExplorerForm.Cached = ADXOlCachingStrategy.NewInstanceForEachFolder;
            ExplorerForm.ExplorerAllowedDropRegions = ADXOlExplorerAllowedDropRegions.DockRight;
            ExplorerForm.ExplorerItemTypes = ADXOlExplorerItemTypes.olMailItem;
            ExplorerForm.ExplorerLayout = ADXOlExplorerLayout.DockRight;
            ExplorerForm.FormClassName = "FendeDor.Explorer";
            ExplorerForm.IsHiddenStateAllowed = false;
            ExplorerForm.IsMinimizedStateAllowed = false;

            // SandBoxForm
            SandBoxForm.ExplorerItemTypes = ADXOlExplorerItemTypes.olMailItem;
            SandBoxForm.FormClassName = "FendeDor.SandBox";
            SandBoxForm.InspectorItemTypes = ADXOlInspectorItemTypes.olMail;
            SandBoxForm.InspectorLayout = ADXOlInspectorLayout.RightSubpane;
            SandBoxForm.InspectorMessageClasses.AddRange(new string[] { "MailItem" });
            SandBoxForm.InspectorMode = ADXOlInspectorMode.Read;

            // CalmeRiaSolutionModule
            CalmeRiaSolutionModule.Folders.Add(CalmeRiaFolder);
            CalmeRiaSolutionModule.NavigationPanePosition = 2;

            // CalmeRiaFolder
            CalmeRiaFolder.FolderName = "CalmeRia";
            CalmeRiaFolder.Folders.Add(SpamFolder);
            CalmeRiaFolder.Folders.Add(BlockedFolder);
            CalmeRiaFolder.Folders.Add(BrokenFolder);
            CalmeRiaFolder.Folders.Add(InfectedFolder);

            SpamFolder.FolderName = "Email di Spam";
            BlockedFolder.FolderName = "Email bloccate";
            BrokenFolder.FolderName = "Email corrotte";
            InfectedFolder.FolderName = "Email infette";

            // adxBuiltInControl1
            adxBuiltInControl1.CommandBar = null;
            adxBuiltInControl1.ControlTag = "6b089370-2563-4ddf-88d3-b161fe605fbb";

            // AddinModule
            AddinName = "FendeDor";
            PageTitle = "CalmeRia";
            PageType = "FendeDor.Options";
            SupportedApps = ADXOfficeHostApp.ohaOutlook;
            AddinInitialize += new ADXEvents_EventHandler(AddinModule_AddinInitialize);
            AddinStartupComplete += new ADXEvents_EventHandler(AddinModule_AddinStartupComplete);
        }
    }
}
