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
    public class InspectorWindow : Form
    {
        public InspectorWindow(ADXAddinModule module, EmlMailItem mail)
        {
            var inspector = new HostInspector(mail);
            var container = module.GetContainer();
            Text = mail.Subject + " - Messaggio";
            Size = new Size(900, 520);
            var text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = "Da: " + mail.From + "\r\nOggetto: " + mail.Subject + "\r\n\r\n" + mail.Body.Replace("\n", "\r\n") };
            var subpane = new Panel { Dock = DockStyle.Right, Width = 300 };
            var ribbon = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            Controls.Add(text);
            Controls.Add(subpane);
            Controls.Add(ribbon);
            MainWindow.AddRibbonButtons(ribbon, container.Components.OfType<ADXRibbonButton>(), ADXRibbons.msrOutlookMailRead);
            var refresh = new Timer { Interval = 300 };
            refresh.Tick += (s, e) => MainWindow.RefreshRibbon(ribbon);
            refresh.Start();
            FormClosed += (s, e) => refresh.Dispose();

            foreach (var item in container.Components.OfType<ADXOlFormsManager>().SelectMany(m => m.Items)
                .Where(i => i.InspectorLayout == ADXOlInspectorLayout.RightSubpane && i.InspectorMode == ADXOlInspectorMode.Read))
            {
                var type = module.GetType().Assembly.GetType(item.FormClassName);
                var form = (Form)System.Activator.CreateInstance(type);
                if (form is ADXOlForm olForm) olForm.InspectorObj = inspector;
                MainWindow.Embed(form, subpane);
            }
            EventHandler activate = (s, e) => container.Components.OfType<ADXOutlookAppEvents>().FirstOrDefault()?.RaiseInspectorActivate(inspector, "Posta in arrivo");
            Shown += activate;
            Activated += activate;
        }
    }
}
