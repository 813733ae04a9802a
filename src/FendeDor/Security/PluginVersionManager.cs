/*
 * Checks the server for a newer plugin version and offers to install it. VersionOnServerIsNewer
 * fetches an integer from an endpoint that gets no credentials and turns it into a dotted version
 * string, which it stores for the downloader. It then compares that number with the assembly
 * version. Both entry points use that check and can end in LaunchPluginDownloader: one shows a
 * tray icon with a menu, the other shows message boxes and then kills Outlook. The persisted
 * disableNewVersionNotification flag is shared: the tray menu sets it, and a check that finds no
 * update clears it.
 */
using Microsoft.Win32;
using RestSharp;
using FendeDor.Exceptions;
using FendeDor.Helpers;
using FendeDor.Properties;
using FendeDor.Security.Exceptions;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FendeDor.Security
{
    internal class PluginVersionManager
    {
        private RestClient _restClient;
        private RestClient restClient
        {
            get
            {
                // Note: This client has no credentials
                if (_restClient == null)
                {
                    // _baseAddress is read from Settings.ServiceUrl when this instance is built,
                    // so the client uses that URL even if the setting changes later.
                    _restClient = new RestClient(_baseAddress);
                }

                return _restClient;
            }
        }

        private async Task<int?> getOnlineFileVersion()
        {
            var request = new RestRequest("OutlookPlugin/security/getpluginversion.php", Method.GET);
            
            var response = await restClient.ExecuteTaskAsync<string>(request);
            // Any exception from ValidateResponse propagates to the caller; VersionOnServerIsNewer
            // catches it.
            ExceptionCentral.ValidateResponse(response, true, "");

            if (string.IsNullOrWhiteSpace(response.Content))
                return null;

            // If the response can be parsed as an integer, that is the result
            // Otherwise something went wrong

            int responseInt;
            if (Int32.TryParse(response.Content.Trim(), out responseInt))
            {
                return responseInt;
            }
            // A body that is not a whole integer gives null, which the caller treats as no update.
            return null;

        }
        /*************************************************
        ROUTINE TO NOTIFY USER OF NEW PLUGIN VERSION
         ************************************************/
        public async void showVersionNotificationInSystemTray()
        {
            // Being async void, this returns to its caller at the first await, and the icon
            // appears only after the check completes.
            var versionOnServerIsNewer = await VersionOnServerIsNewer();
            if (!versionOnServerIsNewer) return;

            // Each call that finds a newer version builds a new container, menu and icon and
            // overwrites these fields.
            this.components = new System.ComponentModel.Container();
            this.versionNotifyIconCtxMenu = new System.Windows.Forms.ContextMenu();
            this.mnuItemDownload = new System.Windows.Forms.MenuItem();
            this.mnuItemDownload.Index = 0;
            this.mnuItemDownload.Text = "Installa nuova versione";
            this.mnuItemDownload.Click += new System.EventHandler(this.mnuItemDownload_Click);
            this.versionNotifyIconCtxMenu.MenuItems.Add(mnuItemDownload);

            // The do-not-disturb item is added at index 1 only while notifications are enabled;
            // mnuItemDoNotDisturb_Click removes index 1 and depends on this order.
            if (!Properties.Settings.Default.disableNewVersionNotification)
            {
                this.mnuItemDoNotDisturb = new System.Windows.Forms.MenuItem();
                this.mnuItemDoNotDisturb.Index = 1;
                this.mnuItemDoNotDisturb.Text = "Non mostrare più questa notifica";
                this.mnuItemDoNotDisturb.Click += new System.EventHandler(this.mnuItemDoNotDisturb_Click);
                this.versionNotifyIconCtxMenu.MenuItems.Add(mnuItemDoNotDisturb);
            }



            this.versionNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.versionNotifyIcon.Icon = global::System.Drawing.Icon.FromHandle(global::FendeDor.Properties.Resources.logo.GetHicon());
            this.versionNotifyIcon.ContextMenu = versionNotifyIconCtxMenu;
            this.versionNotifyIcon.Text = "Clicca quì col tasto destro del mouse per vedere le opzioni";
            // The icon is shown whatever the setting says; the setting only suppresses the balloon
            // and the do-not-disturb item.
            this.versionNotifyIcon.Visible = true;
            if (!Properties.Settings.Default.disableNewVersionNotification)
            {
                this.versionNotifyIcon.BalloonTipText = "Nuova versione di CalmeRia plugin disponibile. Clicca col tasto destro del mouse sull'icona di notifica per effettuare il download";
                this.versionNotifyIcon.ShowBalloonTip(1000);
            }
        }

        // Method to shut down microsoft outlook. 
        private void shutDownMicrosoftOutlook()
        {
            // Process.Kill ends every process named OUTLOOK at once, without asking it to close.
            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName("OUTLOOK");
            foreach (System.Diagnostics.Process closeP in p)
            {
                closeP.Kill();
            }
        }

        private System.Windows.Forms.NotifyIcon versionNotifyIcon;
        private System.Windows.Forms.ContextMenu versionNotifyIconCtxMenu;
        private System.Windows.Forms.MenuItem mnuItemDownload;
        private System.Windows.Forms.MenuItem mnuItemDoNotDisturb;
        private System.ComponentModel.Container components;

        public async void showVersionNotificationInDialog()
        {
            var versionOnServerIsNewer = await VersionOnServerIsNewer();
            if (!versionOnServerIsNewer) return;

            var userWantToInstallNewVersion = System.Windows.Forms.MessageBox.Show(
                "Nuova versione di CalmeRia plugin disponibile. Vuoi installarla ora?",
                "CalmeRia Plugin Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

            if (userWantToInstallNewVersion == DialogResult.Yes)
            {

                // The downloader starts only after two Yes answers: one to install, one to closing
                // Outlook.
                userWantToInstallNewVersion = System.Windows.Forms.MessageBox.Show(
                "Devo chiudere Outlook. Continuo?",
                "CalmeRia Plugin Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (userWantToInstallNewVersion == DialogResult.Yes)
                {
                    LaunchPluginDownloader();
                    // LaunchPluginDownloader catches and shows its own errors, so Outlook is
                    // killed even when the launch failed.
                    shutDownMicrosoftOutlook();
                }
            }
        }

        /// <summary>
        /// Field initializer: runs once per instance, before the constructor body.
        /// </summary>
        private string _baseAddress = FendeDor.Helpers.Settings.ServiceUrl;
        // does online VersionNumber represents a newer version comparing to 
        // current plugin version?

        public async Task<bool> VersionOnServerIsNewer()
        {
            int? onlineFileVersion = null;
            try
            {
                onlineFileVersion = await getOnlineFileVersion();
            }
            catch (Exception)
            {
                // No answer says nothing of the version: the user's choice on notifications stays.
                return false;
            }

            if (!onlineFileVersion.HasValue)
            {
                // An empty or non-numeric reply re-enables notifications and reports no update.
                Properties.Settings.Default.disableNewVersionNotification = false;
                Properties.Settings.Default.Save();
                return false;
            }

            // Server returns a single integer with number
            // number mapping to plugin version, for ex 915 maps to '9.1.5'.
            var versionWithoutDots = onlineFileVersion.ToString();
            string versionWithDots = "";
            for (int i = 0; i < versionWithoutDots.Length; i++)
            {
                var singleChar = versionWithoutDots[i];
                var spacer = (i == versionWithoutDots.Length - 1) ? "" : ".";
                versionWithDots += singleChar + spacer;
            }

            // LaunchPluginDownloader appends this string to OnlinePluginZipFileName to name the
            // package.
            Properties.Settings.Default.OnlinePluginZipFileVersion = versionWithDots;
            Properties.Settings.Default.Save();

            // Current plugin version number
            var versionNumber = typeof(PluginVersionManager).Assembly.GetName().Version.ToString();

            var tempVersion = versionNumber.Split('.');
            var currentVersion = int.Parse(String.Join("", tempVersion));
            // A digit for each part: the online number is read with as many digits as the local
            // version has parts, so 915 (9.1.5) compares as 9150 with 1000 (1.0.0.0).
            if (currentVersion >= int.Parse(versionWithoutDots.PadRight(tempVersion.Length, '0')))
            {
                // Clearing the flag while the plugin is current makes the next newer version
                // notify again.
                Properties.Settings.Default.disableNewVersionNotification = false;
                Properties.Settings.Default.Save();
                return false;
            }

            // New version available
            return true;
        }

        private void mnuItemDoNotDisturb_Click(object sender, EventArgs e)
        {
            // Persisting true stops the balloon and this menu item on later checks, until a check
            // finds no update and clears the flag.
            Properties.Settings.Default.disableNewVersionNotification = true;
            Properties.Settings.Default.Save();
            versionNotifyIconCtxMenu.MenuItems.RemoveAt(1);
        }

        private void mnuItemDownload_Click(object sender, EventArgs e)
        {
            LaunchPluginDownloader();
        }

        private void LaunchPluginDownloader()
        {
            try
            {
                // hard-coded the relative position of downloader
                var basePath = System.AppDomain.CurrentDomain.BaseDirectory;
                // The downloader is expected in this subfolder of the application's base
                // directory.
                var downloaderFolder = "calmeriaplugindownloader";
                var downloaderExecutable = "calmeriaplugindownloader.exe";
                // Read from settings at call time, unlike _baseAddress, so it reflects the current
                // URL.
                var rootUrl = Properties.Settings.Default.ServiceUrl + "/OutlookPlugin";
                var zipNameAndVersion = Properties.Settings.Default.OnlinePluginZipFileName + Properties.Settings.Default.OnlinePluginZipFileVersion;
                var executableFullPath = Path.Combine(basePath, downloaderFolder, downloaderExecutable);

                Debug.WriteLine(executableFullPath);
                var startInfo = new ProcessStartInfo();
                startInfo.FileName = executableFullPath;
                // Quotes are stripped from both values so neither can break its quoted argument,
                // and null becomes empty. For example, a file name "plugin" with version "9.1.5"
                // gives -f "plugin9.1.5".
                startInfo.Arguments = "-s \"" + (rootUrl ?? "").Replace("\"", "") + "\" -f \"" + (zipNameAndVersion ?? "").Replace("\"", "") + "\"";
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                // Launch failures, such as a missing executable, are shown in a message box
                // instead of being thrown to the caller.
                System.Windows.Forms.MessageBox.Show("Si è verificato il seguente errore durante l'installazione di CalmeRia plugin per Outlook: " + ex.Message, "Errore plugin Calmeria", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    }
}
