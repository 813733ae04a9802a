/*
 * Opens a window that fetches a chart image from the Connector when it loads and shows it zoomed.
 * A loading label covers the picture until the image arrives.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FendeDor.Helpers;
using FendeDor.Security.Exceptions;

namespace FendeDor
{
    /// <summary>
    /// Window showing the statistics chart the server draws from the cached totals.
    /// </summary>
    public class Stats : Form
    {
        private PictureBox ChartPicture;
        private Label LoadingLabel;
        private System.ComponentModel.IContainer components = null;

        public Stats()
        {
            InitializeComponent();
            this.Icon = Icon.FromHandle(Properties.Resources.logo.GetHicon());
        }

        /// <summary>
        /// The handler is async void, so it returns before the chart arrives and the form shows the
        /// label at once; failures must be caught here because none can reach a caller.
        /// </summary>
        private async void Stats_Load(object sender, EventArgs e)
        {
            try
            {
                ChartPicture.Image = await Connector.Instance.GetStatsChart();
                LoadingLabel.Visible = false;
            }
            catch (Exception Ex)
            {
                ExceptionCentral.HandleExceptions(Ex, "Impossibile caricare le statistiche", true);
                Close();
            }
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
        /// LoadingLabel is added before ChartPicture, which puts it on top of the z-order, so it
        /// hides the picture until Stats_Load hides the label.
        /// </summary>
        private void InitializeComponent()
        {
            this.ChartPicture = new PictureBox();
            this.LoadingLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.ChartPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // ChartPicture
            // 
            this.ChartPicture.Dock = DockStyle.Fill;
            this.ChartPicture.Name = "ChartPicture";
            this.ChartPicture.SizeMode = PictureBoxSizeMode.Zoom;
            this.ChartPicture.TabIndex = 0;
            this.ChartPicture.TabStop = false;
            // 
            // LoadingLabel
            // 
            this.LoadingLabel.Dock = DockStyle.Fill;
            this.LoadingLabel.Name = "LoadingLabel";
            this.LoadingLabel.TabIndex = 1;
            this.LoadingLabel.Text = "Caricamento...";
            this.LoadingLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Stats
            // 
            this.ClientSize = new Size(640, 400);
            this.Controls.Add(this.LoadingLabel);
            this.Controls.Add(this.ChartPicture);
            this.Name = "Stats";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CalmeRia Statistiche";
            this.Load += new EventHandler(this.Stats_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ChartPicture)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
