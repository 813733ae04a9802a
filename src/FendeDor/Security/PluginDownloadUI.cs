/*
 * Shows a small form with a progress bar. When the form loads, it creates a PluginDownloadManager
 * bound to that bar and starts downloading and installing the latest package. The cancel button
 * forwards to the same manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeDor.Properties;

namespace FendeDor.Security
{
    public class PluginDownloadUI : Form
    {
        private PluginDownloadManager _downloadManager;
        private System.Windows.Forms.Button btnCancelDownload;
        private System.Windows.Forms.ProgressBar prgbarDownload;
        private System.Windows.Forms.Label lblProgressInfo;

        private System.ComponentModel.IContainer components = null;
        public PluginDownloadUI()
        {
            InitializeComponent();
            this.Icon = Icon.FromHandle(Resources.logo.GetHicon());
        }
        private void PluginDownloadUI_Load(object sender, EventArgs e)
        {
            // The manager is created in Load, not in the constructor, so _downloadManager stays
            // null until the form has loaded.
            _downloadManager = new PluginDownloadManager(prgbarDownload);
            _downloadManager.DownloadAndInstallLatest();
        }

        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            // Relies on PluginDownloadUI_Load having already set _downloadManager.
            _downloadManager.CancelDownload();
        }
        public void disableUI()
        {
            // Only the form's top-level controls are disabled: the label, the progress bar and the
            // cancel button.
            foreach (Control control in this.Controls)
            {
                control.Enabled = false;
            }
        }

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancelDownload = new System.Windows.Forms.Button();
            this.prgbarDownload = new System.Windows.Forms.ProgressBar();
            this.lblProgressInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.btnCancelDownload.Location = new System.Drawing.Point(15, 76);
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.Size = new System.Drawing.Size(114, 23);
            this.btnCancelDownload.TabIndex = 0;
            this.btnCancelDownload.Text = "Annulla download";
            this.btnCancelDownload.UseVisualStyleBackColor = true;
            this.btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);

            this.prgbarDownload.Location = new System.Drawing.Point(12, 30);
            this.prgbarDownload.Name = "prgbarDownload";
            this.prgbarDownload.Size = new System.Drawing.Size(292, 23);
            this.prgbarDownload.TabIndex = 1;

            this.lblProgressInfo.AutoSize = true;
            this.lblProgressInfo.Location = new System.Drawing.Point(12, 9);
            this.lblProgressInfo.Name = "lblProgressInfo";
            this.lblProgressInfo.Size = new System.Drawing.Size(230, 13);
            this.lblProgressInfo.TabIndex = 2;
            this.lblProgressInfo.Text = "Scarico il pacchetto d\'installazione. Attendere...";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 111);
            this.Controls.Add(this.lblProgressInfo);
            this.Controls.Add(this.prgbarDownload);
            this.Controls.Add(this.btnCancelDownload);
            this.Name = "PluginDownloadUI";
            this.Text = "CalmeRia Download Manager";
            this.Load += new System.EventHandler(this.PluginDownloadUI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
