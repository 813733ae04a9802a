/*
 * Shows a download progress form: on load it gives a PluginDownloadManager the progress bar and
 * two command-line arguments and starts download and install, and the cancel button forwards to
 * that manager.
 */
using System;
using System.Windows.Forms;

namespace calmeriaplugindownloader
{

    public partial class PluginDownloadUI : Form
    {

        PluginDownloadManager _downloadManager;

        public String PluginZipFileNameAndVersion { get; set; }
        public string RootUrl { get; set; }

        public PluginDownloadUI()
        {
            InitializeComponent();
        }

        private void PluginDownloadUI_Load(object sender, EventArgs e)
        {
            // Index 0 is the program path, so these are the second and fourth arguments; fewer
            // than five elements throws.
            _downloadManager = new PluginDownloadManager(prgbarDownload, System.Environment.GetCommandLineArgs()[2], System.Environment.GetCommandLineArgs()[4]);
            _downloadManager.DownloadAndInstallLatest();
        }

        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            _downloadManager.CancelDownload();
        }

        public void disableUI()
        {
            // Only the form's direct child controls are visited.
            foreach(Control ctrl in this.Controls)
            {
                ctrl.Enabled = false;
            }
        }
    }
}
