/*
 * Downloads a plugin zip from a given root URL into a fresh temp folder and runs msiexec on the
 * installer inside it, moving a progress bar on its PluginDownloadUI. DownloadAndInstallLatest
 * starts the asynchronous download. The completion handler either reports cancellation or errors
 * and closes the UI, or closes the UI and calls UnzipAndInstallPluginUpdate. CancelDownload stops
 * a running download.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;

namespace calmeriaplugindownloader
{
    class PluginDownloadManager
    {
        string TempFolder;
        ProgressBar _progressBarRef;
        PluginDownloadUI pluginDownloadUI;
        WebClient wc;
        public string PluginZipFileNameAndVersion { get; set; }
        public string RootUrl { get; set; }


        public PluginDownloadManager(ProgressBar progressBar, string serviceUrl, string pluginZipFileNameAndVersion)
        {
            string randomDirName = Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 8);
            // The folder sits under roaming application data and is named from the first 8 hex
            // digits of a dashless GUID, e.g. temp_calmeria_3f2a9c1b.
            TempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "temp_calmeria_" + randomDirName);
            _progressBarRef = progressBar;
            // The bar's parent must be the PluginDownloadUI; any other parent type makes this cast
            // throw.
            pluginDownloadUI = (PluginDownloadUI)_progressBarRef.Parent;
            RootUrl = serviceUrl;
            PluginZipFileNameAndVersion = pluginZipFileNameAndVersion;
        }

        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            _progressBarRef.Value = e.ProgressPercentage;
        }

        

        public void DownloadAndInstallLatest()
        {
            try
            {
                // If the folder already exists, the user sees an error and nothing is downloaded.
                if(Directory.Exists(TempFolder))
                {
                    MessageBox.Show("Errore durante l'installazione di CalmeRia plugin per Outlook", "Errore plugin Calmeria",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Directory.CreateDirectory(TempFolder);
            }
            catch (Exception)
            {
                throw;
            }

            // A root R and a name N give the URL R/N.zip, and the file is saved as N.zip in
            // TempFolder.
            var fileAndPath = RootUrl + "/" + PluginZipFileNameAndVersion + ".zip";

            using (wc = new WebClient())
            {
                wc.DownloadProgressChanged += wc_DownloadProgressChanged;
                wc.DownloadFileCompleted += Wc_DownloadFileCompleted;
                // DownloadFileAsync returns at once; progress and completion arrive through the
                // handlers wired above.
                wc.DownloadFileAsync(new Uri(fileAndPath), Path.Combine(TempFolder, PluginZipFileNameAndVersion + ".zip"));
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
                pluginDownloadUI.disableUI();
                _progressBarRef.Value = 0;
                // Errors that are not WebExceptions leave the UI disabled with the bar at zero,
                // and show no message.
                if (e.Error is WebException)
                {
                    WebException ex = (WebException)e.Error;
                    // The 'as' cast gives null for a non-HTTP response, and resp is also null when
                    // no reply came; both cases fall to the default message.
                    HttpWebResponse resp = ex.Response as HttpWebResponse;
                    switch (resp?.StatusCode)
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
                _progressBarRef.Value = 99;
                pluginDownloadUI.Close();
                UnzipAndInstallPluginUpdate();
            }
        }

        public void CancelDownload()
        {
            // wc stays null until a download has started, so an early cancel does nothing.
            if (wc != null)
            {
                wc.CancelAsync();
            }
        }

        public void UnzipAndInstallPluginUpdate()
        {
            var zipFile = Path.Combine(TempFolder, PluginZipFileNameAndVersion + ".zip");
            if(!File.Exists(zipFile))
            {
                return;
            }

            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
            {
                var msiName = "";
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.FullName.EndsWith(".msi"))
                    {
                        // Zip entry names use forward slashes; replacing them with backslashes
                        // gives a Windows path, e.g. setup/x.msi becomes setup\x.msi.
                        msiName = entry.FullName.Replace("/", @"\");
                        break;
                    }
                }

                if(string.IsNullOrEmpty(msiName))
                {
                    MessageBox.Show("Errore durante l'installazione di CalmeRia plugin per Outlook", "Errore plugin Calmeria",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Extraction keeps the folder layout, so the converted entry name points at the
                // extracted file inside TempFolder.
                ZipFile.ExtractToDirectory(zipFile, TempFolder);

                try
                {
                    // The path is quoted so that a name with spaces reaches msiexec as one
                    // argument; /i asks msiexec to install the package.
                    ProcessStartInfo psi = new ProcessStartInfo("msiexec.exe", "/i \"" + Path.Combine(TempFolder, msiName) + "\"");
                    Process.Start(psi);
                }
                catch (Exception ex)
                {
                    // A start failure is shown with its message, and the extracted files stay in
                    // TempFolder.
                    MessageBox.Show("Si è verificato il seguente errore durante l'installazione di CalmeRia plugin per Outlook: " + ex.Message, "Errore plugin Calmeria",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            }
        }
    }
}
