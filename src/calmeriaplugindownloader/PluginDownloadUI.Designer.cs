using System.ComponentModel;
using System.Windows.Forms;

namespace calmeriaplugindownloader
{
    partial class PluginDownloadUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PluginDownloadUI));
            this.btnCancelDownload = new System.Windows.Forms.Button();
            this.prgbarDownload = new System.Windows.Forms.ProgressBar();
            this.lblProgressInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancelDownload
            // 
            this.btnCancelDownload.Location = new System.Drawing.Point(15, 76);
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.Size = new System.Drawing.Size(114, 23);
            this.btnCancelDownload.TabIndex = 0;
            this.btnCancelDownload.Text = "Annulla download";
            this.btnCancelDownload.UseVisualStyleBackColor = true;
            this.btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);
            // 
            // prgbarDownload
            // 
            this.prgbarDownload.Location = new System.Drawing.Point(12, 30);
            this.prgbarDownload.Name = "prgbarDownload";
            this.prgbarDownload.Size = new System.Drawing.Size(335, 23);
            this.prgbarDownload.TabIndex = 1;
            // 
            // lblProgressInfo
            // 
            this.lblProgressInfo.AutoSize = true;
            this.lblProgressInfo.Location = new System.Drawing.Point(12, 9);
            this.lblProgressInfo.Name = "lblProgressInfo";
            this.lblProgressInfo.Size = new System.Drawing.Size(230, 13);
            this.lblProgressInfo.TabIndex = 2;
            this.lblProgressInfo.Text = "Scarico il pacchetto d\'installazione. Attendere...";
            // 
            // PluginDownloadUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 111);
            this.Controls.Add(this.lblProgressInfo);
            this.Controls.Add(this.prgbarDownload);
            this.Controls.Add(this.btnCancelDownload);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PluginDownloadUI";
            this.Text = "CalmeRia Download Manager";
            this.Load += new System.EventHandler(this.PluginDownloadUI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancelDownload;
        private System.Windows.Forms.ProgressBar prgbarDownload;
        private System.Windows.Forms.Label lblProgressInfo;
    }
}
