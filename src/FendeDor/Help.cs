using System.Windows.Forms;

namespace FendeDor
{
    /// <summary>
    /// Form with only designer set-up; it has a title and an owned component container.
    /// </summary>
    public class Help : Form
    {
        private System.ComponentModel.IContainer components = null;

        public Help()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Frees the designer component container only on an explicit dispose, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Help";
        }
        #endregion
    }
}
