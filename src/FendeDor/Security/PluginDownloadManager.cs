/*
 * Downloads the plugin zip from the service and launches the installer inside it, showing progress
 * on a bar owned by a PluginDownloadUI. The constructor fixes the temp folder, URL and file name,
 * which all later steps share. DownloadAndInstallLatest creates the folder and starts an
 * asynchronous download. The WebClient's events then move the bar and, on completion, either
 * report cancellation or an error, or close the UI and call UnzipAndInstallPluginUpdate.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using FendeDor.Properties;

namespace FendeDor.Security
{
    internal class PluginDownloadManager
    {
        private ProgressBar _progressBarRef;
        private PluginDownloadUI pluginDownloadUI;
        private WebClient wc;
        private string TempFolder;
        public string PluginZipFileNameAndVersion { get; set; }
        public string RootUrl { get; set; }
        public PluginDownloadManager(ProgressBar progressBar)
        {
            // Set the directory to save temporary files while downloading plugin update
            var randomDirName = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
            // The folder name takes the first 8 hex digits of a GUID with its dashes removed, e.g.
            // temp_calmeria_3f2a9c1b, under the roaming application-data folder.
            TempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "temp_calmeria_" + randomDirName);

            _progressBarRef = progressBar;
            // The bar must sit directly on a PluginDownloadUI: any other parent makes this cast
            // throw, and a bar with no parent leaves the field null.
            pluginDownloadUI = (PluginDownloadUI)_progressBarRef.Parent;

            RootUrl = Properties.Settings.Default.ServiceUrl + "/OutlookPlugin";
            PluginZipFileNameAndVersion = Properties.Settings.Default.OnlinePluginZipFileName + Properties.Settings.Default.OnlinePluginZipFileVersion;
        }
        void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            _progressBarRef.Value = e.ProgressPercentage;
        }
        public void DownloadAndInstallLatest()
        {
            // Download online file using webclient to temp folder

            // Create tempfolder
            try
            {
                // Because the folder name is random this is rarely true; when it is, the user sees
                // the error and nothing is downloaded.
                if (Directory.Exists(TempFolder))
                {
                    MessageBox.Show("Errore durante l'installazione di CalmeRia plugin per Outlook", "Errore plugin Calmeria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Creates tempfolder using its path property
                Directory.CreateDirectory(TempFolder);
            }
            catch (Exception)
            {
                throw;
            }

            // With the shipped defaults (an empty version and the name CalmeRiaOutlookPlugin), the
            // URL ends in /OutlookPlugin/CalmeRiaOutlookPlugin.zip, and the file is saved under
            // that name in TempFolder.
            string url = RootUrl + "/" + PluginZipFileNameAndVersion + ".zip";
            using (wc = new WebClient())
            {
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
                wc.DownloadFileCompleted += Wc_DownloadFileCompleted;
                // DownloadFileAsync returns at once; the rest of the flow runs in the two handlers
                // wired above.
                wc.DownloadFileAsync(new Uri(url), Path.Combine(TempFolder, PluginZipFileNameAndVersion + ".zip"));
            }
        }

        private void Wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                pluginDownloadUI.disableUI();
                _progressBarRef.Value = 0;
                if (MessageBox.Show("Il download e' stato annullato") == DialogResult.OK)
                {
                    pluginDownloadUI.Close();
                    return;
                }
            }

            if (e.Error != null)
            {
                /* Errors could vary depending on connectivity/url related responses
                File missing on server or lost connectivity are examples*/
                pluginDownloadUI.disableUI();
                _progressBarRef.Value = 0;
                // Errors of other types leave the UI disabled with the bar at zero, and show no
                // message.
                if (e.Error is WebException)
                {
                    WebException we = (WebException)e.Error;
                    // Response is null when no HTTP reply arrived; the null-conditional switch
                    // then sends that case to the default message.
                    HttpWebResponse httpResponse = (HttpWebResponse)we.Response;

                    switch (httpResponse?.StatusCode)
                    {
                        case HttpStatusCode.NotFound:
                            if (MessageBox.Show("Non è stato possibile effetturare il download, il file non esiste sul server") == DialogResult.OK)
                            {
                                pluginDownloadUI.Close();
                            }
                            break;
                        default:
                            if (MessageBox.Show("Si è verificato un errore durante il download del file") == DialogResult.OK)
                            {
                                pluginDownloadUI.Close();
                            }
                            break;
                    }

                }
            }

            else
            {
                // If got here then everything went good
                _progressBarRef.Value = 99;
                // The UI closes before extraction starts, so any error box from the install step
                // appears on its own.
                pluginDownloadUI.Close();
                UnzipAndInstallPluginUpdate();

            }
        }

        public void CancelDownload()
        {
            // wc stays null until DownloadAndInstallLatest has run, so a cancel before then does
            // nothing.
            if (wc != null)
            {
                wc.CancelAsync();
            }
        }
        public void UnzipAndInstallPluginUpdate()
        {
            var zipNameAndPath = Path.Combine(TempFolder, PluginZipFileNameAndVersion + ".zip");

            // If there is no zip, as after a download that never finished, the method returns
            // silently.
            if (!File.Exists(zipNameAndPath))
            {
                return;
            }

            using (ZipArchive archive = ZipFile.OpenRead(zipNameAndPath))
            {
                // We search for filename matching .msi extension
                var filenameOfZipMsiFile = "";
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Only the first entry whose full name ends in .msi is used, and the
                    // comparison is case-sensitive: an entry named SETUP.MSI would not match.
                    if (entry.FullName.EndsWith(".msi"))
                    {
                        filenameOfZipMsiFile = entry.FullName;
                        break;
                    }
                }
                if (String.IsNullOrEmpty(filenameOfZipMsiFile))
                {
                    // if we got here then the msi inside the downloaded zip wasn't found
                    MessageBox.Show("Errore durante l'installazione di CalmeRia plugin per Outlook", "Errore plugin Calmeria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The whole archive is extracted with its folder layout, so the entry's full name,
                // including any subfolder, resolves under TempFolder.
                ZipFile.ExtractToDirectory(zipNameAndPath, TempFolder);
                // We start the msi setup here
                Process.Start(Path.Combine(TempFolder, filenameOfZipMsiFile));
            }

        }
    }
}
