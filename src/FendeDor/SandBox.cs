/*
 * Fills a read-mail pane with the sandbox results of the open message. On Load it takes the
 * inspector's current item and asks Helpers.MailItem for the parsed X-Shark-SandBox entries. It
 * then adds one row per entry, or changes the title when there are none.
 */
using System;
using System.Windows.Forms;
using AddinExpress.OL;
using FendeDor.Models;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace FendeDor
{
    /// <summary>
    /// Read-mail subpane listing the attachments the gateway's sandbox scanned, with their verdict.
    /// </summary>
    public class SandBox : ADXOlForm
    {
        private ListView ItemsList;
        private ColumnHeader FileColumn;
        private ColumnHeader VerdictColumn;
        private Label TitleLabel;
        private System.ComponentModel.IContainer components = null;

        public SandBox()
        {
            InitializeComponent();
        }

        private void SandBox_Load(object sender, EventArgs e)
        {
            // Any current item that is not a MailItem gives null here, and so leads to the
            // empty-result title.
            var mail = (InspectorObj as Outlook.Inspector)?.CurrentItem as Outlook.MailItem;
            var items = mail == null ? null : Helpers.MailItem.GetSandBoxScannedItems(mail);
            // The helper returns null instead of an empty list, so this one check also covers a
            // message with no sandbox headers.
            if (items == null)
            {
                TitleLabel.Text = "Nessun allegato analizzato dalla sandbox";
                return;
            }
            foreach (SandBoxItem item in items)
                ItemsList.Items.Add(new ListViewItem(new[] { item.FileName, item.Verdict }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TitleLabel is added after ItemsList, so it sits lower in the z-order and is docked
        /// first, taking the top 24 pixels before the list fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.ItemsList = new ListView();
            this.FileColumn = new ColumnHeader();
            this.VerdictColumn = new ColumnHeader();
            this.TitleLabel = new Label();
            this.SuspendLayout();
            // 
            // ItemsList
            // 
            this.ItemsList.Columns.AddRange(new ColumnHeader[] { this.FileColumn, this.VerdictColumn });
            this.ItemsList.Dock = DockStyle.Fill;
            this.ItemsList.FullRowSelect = true;
            this.ItemsList.Name = "ItemsList";
            this.ItemsList.View = View.Details;
            this.FileColumn.Text = "Allegato";
            this.FileColumn.Width = 170;
            this.VerdictColumn.Text = "Esito";
            this.VerdictColumn.Width = 90;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Dock = DockStyle.Top;
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(280, 24);
            this.TitleLabel.Text = "Allegati analizzati dalla sandbox di CalmeRia";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SandBox
            // 
            this.ClientSize = new System.Drawing.Size(280, 300);
            this.Controls.Add(this.ItemsList);
            this.Controls.Add(this.TitleLabel);
            this.Name = "SandBox";
            this.Text = "SandBox";
            this.Load += new EventHandler(this.SandBox_Load);
            this.ResumeLayout(false);
        }
    }
}
