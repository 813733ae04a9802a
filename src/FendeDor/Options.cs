using System;
using System.Windows.Forms;
using AddinExpress.MSO;
using FendeDor.Security.Forms;

namespace FendeDor
{
    /// <summary>
    /// The add-in's page among Outlook's options: it shows the OptionsPage inside the page, and
    /// closes the two together.
    /// </summary>
    public class Options : ADXOlPropertyPage
    {
        private OptionsPage optionsPage;

        public Options()
        {
            optionsPage = new OptionsPage();
            optionsPage.TopLevel = false;
            optionsPage.FormBorderStyle = FormBorderStyle.None;
            optionsPage.Dock = DockStyle.Fill;
            this.Size = optionsPage.Size;
            this.Controls.Add(optionsPage);
            // OK and Annulla close the page, and with it the window showing it.
            optionsPage.FormClosed += (sender, e) => FindForm()?.Close();
            ((Control)optionsPage.CancelButton).Click += (sender, e) => FindForm()?.Close();
            optionsPage.Show();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The window showing the page is closing: the page closes too, as it does on its own.
            if (!optionsPage.IsDisposed) optionsPage.Close();
            base.OnHandleDestroyed(e);
        }
    }
}
