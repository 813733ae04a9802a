/*
 * Declares an empty Outlook add-in form based on Add-in Express's ADXOlForm; it has no controls
 * and only sets its name, caption and a 703 by 357 client size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;
using FendeDor.Helpers;
using FendeDor.Models;
using FendeDor.Exceptions;

namespace FendeDor
{
    public class Home : ADXOlForm
    {
        private System.ComponentModel.IContainer components = null;

        #region default
        public Home()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Frees the designer's component container before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(703, 357);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Home";
            this.Text = "Home";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
