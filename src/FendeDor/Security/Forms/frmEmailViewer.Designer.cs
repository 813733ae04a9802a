using System.Windows.Forms;
using System.Net;
using System.Linq;
using FendeDor.Properties;

namespace FendeDor.Security.Forms
{
    public class frmEmailViewer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmailViewer));
            this.pnlButtonArea = new System.Windows.Forms.Panel();
            this.btnDeliverAndMarkAsError = new System.Windows.Forms.Button();
            this.btnAddDomainToBlacklist = new System.Windows.Forms.Button();
            this.btnAddAddressToBlacklist = new System.Windows.Forms.Button();
            this.btnDeliver = new System.Windows.Forms.Button();
            this.pnlWebBrowser = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.tblLayoutPnlFormLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtonArea.SuspendLayout();
            this.pnlWebBrowser.SuspendLayout();
            this.tblLayoutPnlFormLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonArea
            // 
            this.pnlButtonArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlButtonArea.Controls.Add(this.btnDeliverAndMarkAsError);
            this.pnlButtonArea.Controls.Add(this.btnAddDomainToBlacklist);
            this.pnlButtonArea.Controls.Add(this.btnAddAddressToBlacklist);
            this.pnlButtonArea.Controls.Add(this.btnDeliver);
            this.pnlButtonArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtonArea.Location = new System.Drawing.Point(3, 3);
            this.pnlButtonArea.Name = "pnlButtonArea";
            this.pnlButtonArea.Size = new System.Drawing.Size(758, 90);
            this.pnlButtonArea.TabIndex = 1;
            // 
            // btnDeliverAndMarkAsError
            // 
            this.btnDeliverAndMarkAsError.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDeliverAndMarkAsError.BackColor = System.Drawing.Color.Transparent;
            this.btnDeliverAndMarkAsError.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDeliverAndMarkAsError.FlatAppearance.BorderSize = 0;
            this.btnDeliverAndMarkAsError.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnDeliverAndMarkAsError.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnDeliverAndMarkAsError.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnDeliverAndMarkAsError.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliverAndMarkAsError.Image = global::FendeDor.Properties.Resources.resend_and_mark_as_error_button;
            this.btnDeliverAndMarkAsError.Location = new System.Drawing.Point(155, 10);
            this.btnDeliverAndMarkAsError.Margin = new System.Windows.Forms.Padding(1);
            this.btnDeliverAndMarkAsError.Name = "btnDeliverAndMarkAsError";
            this.btnDeliverAndMarkAsError.Padding = new System.Windows.Forms.Padding(2);
            this.btnDeliverAndMarkAsError.Size = new System.Drawing.Size(135, 71);
            this.btnDeliverAndMarkAsError.TabIndex = 0;
            this.btnDeliverAndMarkAsError.Text = "Consegna e segnala errore";
            this.btnDeliverAndMarkAsError.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliverAndMarkAsError.UseVisualStyleBackColor = false;
            // 
            // btnAddDomainToBlacklist
            // 
            this.btnAddDomainToBlacklist.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAddDomainToBlacklist.BackColor = System.Drawing.Color.Transparent;
            this.btnAddDomainToBlacklist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAddDomainToBlacklist.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAddDomainToBlacklist.FlatAppearance.BorderSize = 0;
            this.btnAddDomainToBlacklist.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnAddDomainToBlacklist.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnAddDomainToBlacklist.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnAddDomainToBlacklist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddDomainToBlacklist.Image = global::FendeDor.Properties.Resources.block_domain_button;
            this.btnAddDomainToBlacklist.Location = new System.Drawing.Point(435, 9);
            this.btnAddDomainToBlacklist.Margin = new System.Windows.Forms.Padding(1);
            this.btnAddDomainToBlacklist.Name = "btnAddDomainToBlacklist";
            this.btnAddDomainToBlacklist.Padding = new System.Windows.Forms.Padding(2);
            this.btnAddDomainToBlacklist.Size = new System.Drawing.Size(135, 71);
            this.btnAddDomainToBlacklist.TabIndex = 0;
            this.btnAddDomainToBlacklist.Text = "Aggiungi dominio alla blacklist";
            this.btnAddDomainToBlacklist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddDomainToBlacklist.UseVisualStyleBackColor = false;
            // 
            // btnAddAddressToBlacklist
            // 
            this.btnAddAddressToBlacklist.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAddAddressToBlacklist.BackColor = System.Drawing.Color.Transparent;
            this.btnAddAddressToBlacklist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAddAddressToBlacklist.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAddAddressToBlacklist.FlatAppearance.BorderSize = 0;
            this.btnAddAddressToBlacklist.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnAddAddressToBlacklist.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnAddAddressToBlacklist.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnAddAddressToBlacklist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddAddressToBlacklist.Image = global::FendeDor.Properties.Resources.block_address_button;
            this.btnAddAddressToBlacklist.Location = new System.Drawing.Point(294, 9);
            this.btnAddAddressToBlacklist.Margin = new System.Windows.Forms.Padding(1);
            this.btnAddAddressToBlacklist.Name = "btnAddAddressToBlacklist";
            this.btnAddAddressToBlacklist.Padding = new System.Windows.Forms.Padding(2);
            this.btnAddAddressToBlacklist.Size = new System.Drawing.Size(135, 71);
            this.btnAddAddressToBlacklist.TabIndex = 0;
            this.btnAddAddressToBlacklist.Text = "Aggiungi indirizzo email alla blacklist";
            this.btnAddAddressToBlacklist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddAddressToBlacklist.UseVisualStyleBackColor = false;
            // 
            // btnDeliver
            // 
            this.btnDeliver.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDeliver.BackColor = System.Drawing.Color.Transparent;
            this.btnDeliver.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDeliver.FlatAppearance.BorderSize = 0;
            this.btnDeliver.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnDeliver.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnDeliver.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.btnDeliver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliver.Image = global::FendeDor.Properties.Resources.resend_button;
            this.btnDeliver.Location = new System.Drawing.Point(16, 10);
            this.btnDeliver.Margin = new System.Windows.Forms.Padding(1);
            this.btnDeliver.Name = "btnDeliver";
            this.btnDeliver.Padding = new System.Windows.Forms.Padding(2);
            this.btnDeliver.Size = new System.Drawing.Size(135, 71);
            this.btnDeliver.TabIndex = 0;
            this.btnDeliver.Text = "Consegna";
            this.btnDeliver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeliver.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliver.UseVisualStyleBackColor = false;
            // 
            // pnlWebBrowser
            // 
            this.pnlWebBrowser.Controls.Add(this.webBrowser1);
            this.pnlWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWebBrowser.Location = new System.Drawing.Point(3, 99);
            this.pnlWebBrowser.Name = "pnlWebBrowser";
            this.pnlWebBrowser.Size = new System.Drawing.Size(758, 239);
            this.pnlWebBrowser.TabIndex = 0;
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowNavigation = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(758, 239);
            this.webBrowser1.TabIndex = 5;
            // 
            // tblLayoutPnlFormLayout
            // 
            this.tblLayoutPnlFormLayout.BackColor = System.Drawing.Color.White;
            this.tblLayoutPnlFormLayout.ColumnCount = 1;
            this.tblLayoutPnlFormLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlFormLayout.Controls.Add(this.pnlWebBrowser, 0, 1);
            this.tblLayoutPnlFormLayout.Controls.Add(this.pnlButtonArea, 0, 0);
            this.tblLayoutPnlFormLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPnlFormLayout.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPnlFormLayout.Name = "tblLayoutPnlFormLayout";
            this.tblLayoutPnlFormLayout.RowCount = 2;
            this.tblLayoutPnlFormLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tblLayoutPnlFormLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlFormLayout.Size = new System.Drawing.Size(764, 341);
            this.tblLayoutPnlFormLayout.TabIndex = 2;
            // 
            // frmEmailViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(764, 341);
            this.Controls.Add(this.tblLayoutPnlFormLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmEmailViewer";
            this.Text = "Visualizzatore eMail";
            this.Load += new System.EventHandler(this.frmEmailViewer_Load);
            this.pnlButtonArea.ResumeLayout(false);
            this.pnlWebBrowser.ResumeLayout(false);
            this.tblLayoutPnlFormLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel pnlButtonArea;
        private System.Windows.Forms.Button btnDeliverAndMarkAsError;
        private System.Windows.Forms.Button btnAddDomainToBlacklist;
        private System.Windows.Forms.Button btnAddAddressToBlacklist;
        private System.Windows.Forms.Button btnDeliver;
        private System.Windows.Forms.Panel pnlWebBrowser;
        private WebBrowser webBrowser1;
        private TableLayoutPanel tblLayoutPnlFormLayout;
        private CookieContainer cookies = new CookieContainer();

        public frmEmailViewer()
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.logo.GetHicon());
        }

        public WebBrowser WebPage
        {
            get
            {
                return this.pnlWebBrowser.Controls.OfType<WebBrowser>().FirstOrDefault(item => item.Name == "webBrowser1");
            }
        }

        public Button buttonDeliver
        {
            get
            {
                return this.pnlButtonArea.Controls.OfType<Button>().FirstOrDefault(item => item.Name == "btnDeliver");
            }
        }
        public Button buttonDeliverAndMarkAsError
        {
            get
            {
                return this.pnlButtonArea.Controls.OfType<Button>().FirstOrDefault(item => item.Name == "btnDeliverAndMarkAsError");
            }
        }
        public Button buttonAddAddressToBlacklist
        {
            get
            {
                return this.pnlButtonArea.Controls.OfType<Button>().FirstOrDefault(item => item.Name == "btnAddAddressToBlacklist");
            }
        }
        public Button buttonAddDomainToBlacklist
        {
            get
            {
                return this.pnlButtonArea.Controls.OfType<Button>().FirstOrDefault(item => item.Name == "btnAddDomainToBlacklist");
            }
        }
        private void frmEmailViewer_Load(object sender, System.EventArgs e)
        {
            ToolTip tooltip = new ToolTip(this.components);
            tooltip.SetToolTip(btnDeliver, "Consegna");
            tooltip.SetToolTip(btnDeliverAndMarkAsError, "Consegna e segnala errore");
            tooltip.SetToolTip(btnAddAddressToBlacklist, "Aggiungi indirizzo email alla blacklist");
            tooltip.SetToolTip(btnAddDomainToBlacklist, "Aggiungi dominio alla blacklist");
        }
    }
}
