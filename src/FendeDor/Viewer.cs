using System;
using System.Windows.Forms;
using AddinExpress.OL;

namespace FendeDor
{
    /// <summary>
    /// Folder view of the CalmeRia folders: shows the cached messages of the folder's category
    /// through the Manager it hosts.
    /// </summary>
    public class Viewer : ADXOlForm
    {
        private System.ComponentModel.IContainer components = null;

        public Viewer()
        {
            InitializeComponent();
        }

        /// <summary>The category code Manager loads for a folder: Spam S, bloccate F, corrotte B, infette V.</summary>
        public static char MailTypeOfFolder(string folderName)
        {
            if (folderName == null) return 'S';
            if (folderName.EndsWith(@"\Email bloccate")) return 'F';
            if (folderName.EndsWith(@"\Email corrotte")) return 'B';
            if (folderName.EndsWith(@"\Email infette")) return 'V';
            return 'S';
        }

        private void Viewer_Load(object sender, EventArgs e)
        {
            var manager = new Manager(MailTypeOfFolder(FolderName));
            manager.TopLevel = false;
            manager.FormBorderStyle = FormBorderStyle.None;
            manager.Dock = DockStyle.Fill;
            this.Controls.Add(manager);
            manager.Show();
        }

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
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(703, 357);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Viewer";
            this.Text = "Viewer";
            this.Load += new EventHandler(this.Viewer_Load);
            this.ResumeLayout(false);
        }
    }
}
