// Part of the stand-in Outlook program (not Outlook): the window of an opened message, with the
// add-in's read-message buttons and the forms it registers as the inspector's right subpane.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;

namespace OutlookHost
{
    /// <summary>
    /// Shows an .eml message with read-message ribbon buttons and a right panel embedding each Read
    /// right-subpane form, ADXOlForms given the inspector; showing or activating reports folder
    /// "Posta in arrivo".
    /// </summary>
    public class InspectorWindow : Form
    {
        public InspectorWindow(ADXAddinModule module, EmlMailItem mail)
        {
            var inspector = new HostInspector(mail);
            Text = mail.Subject + " - Messaggio";
            Size = new Size(900, 520);
            var text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = "Da: " + mail.From + "\r\nOggetto: " + mail.Subject + "\r\n\r\n" + mail.Body.Replace("\n", "\r\n") };
            var subpane = new Panel { Dock = DockStyle.Right, Width = 300 };
            var ribbon = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            Controls.Add(text);
            Controls.Add(subpane);
            Controls.Add(ribbon);
            MainWindow.AddRibbonButtons(ribbon, MainWindow.Components<ADXRibbonButton>(module), ADXRibbons.msrOutlookMailRead);

            foreach (var item in MainWindow.FormItems(module)
                .Where(i => i.InspectorLayout == ADXOlInspectorLayout.RightSubpane && i.InspectorMode == ADXOlInspectorMode.Read))
            {
                var form = MainWindow.Create<Form>(module, item.FormClassName);
                if (form is ADXOlForm olForm) olForm.InspectorObj = inspector;
                MainWindow.Embed(form, subpane);
            }
            EventHandler activate = (s, e) => MainWindow.Components<ADXOutlookAppEvents>(module).FirstOrDefault()?.RaiseInspectorActivate(inspector, "Posta in arrivo");
            Shown += activate;
            Activated += activate;
        }
    }
}
