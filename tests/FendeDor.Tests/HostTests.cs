/*
 * Runs the add-in end to end inside a host application. The test loads the add-in module, connects
 * it to a mail store built from sample files, and drives the explorer pane, ribbon button, folder
 * viewers, inspector and options page against the local test server. Everything runs through
 * Ui.Run, and Ui.PumpUntil waits for the parts that load asynchronously. The add-in keeps static
 * flags in Global and ExceptionCentral, so they are reset in the finally block.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FendeDor.Security.Exceptions;
using FendeDor.Security.Helpers;
using OutlookHost;
using Xunit;

namespace FendeDor.Tests
{
    public class HostTests
    {
        /// <summary>
        /// Searches the whole control tree under parent by name. Single throws if no control or
        /// more than one control has that name.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        private static int Rows(string folder, TreeView tree)
        {
            // Selecting a folder node under the root's second child opens a viewer whose
            // FolderName ends with the folder text. The grid fills later, so Rows returns the row
            // count found when pumping stops.
            tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == folder);
            var viewer = Application.OpenForms.OfType<Viewer>().Single(v => v.FolderName.EndsWith(folder));
            var grid = Find<DataGridView>(viewer, "EmailsGridView");
            Ui.PumpUntil(() => grid.Rows.Count > 0);
            return grid.Rows.Count;
        }

        [Fact]
        public void AddinRunsInTheHostWithItsFormsAndPane()
        {
            using (new ServerFixture())
            {
                try
                {
                    Ui.Run(() =>
                    {
                        var module = OutlookHost.Program.LoadAddin(AppDomain.CurrentDomain.BaseDirectory);
                        var store = new HostStore("Posta", TestPaths.Mail(""));
                        using (var window = new MainWindow(module, store))
                        {
                            module.OnConnection(store);
                            module.OnStartupComplete();
                            window.LoadAddin();
                            window.Show();

                            var explorer = (Explorer)Application.OpenForms["Explorer"];
                            var spam = Find<Label>(explorer, "SpamQty");
                            // The pane's spam count arrives from the server after the window is
                            // shown. It must reach the server's total of 3.
                            Assert.True(Ui.PumpUntil(() => spam.Text == "3"));

                            // Segnala Spam carries the selected message's id, and none once the selection is gone.
                            var inbox = window.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<ListView>()).Single();
                            // The report button is the one ribbon button, of those the module
                            // holds, that is placed on the explorer ribbon.
                            var report = MainWindow.Components<AddinExpress.MSO.ADXRibbonButton>(module).Single(b => b.Ribbons == AddinExpress.MSO.ADXRibbons.msrOutlookExplorer);
                            inbox.Items[0].Selected = true;
                            Assert.Equal("D1001", report.ScreenTip);
                            inbox.Items[0].Selected = false;
                            Assert.False(report.Enabled);
                            Assert.Null(report.ScreenTip);

                            var tree = window.Controls.OfType<TreeView>().Single();
                            // Typing in the search box before the list has arrived filters an empty list, then the list comes.
                            tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "Email bloccate");
                            // Only one viewer is open at a time. The blocked-mail viewer is gone
                            // once Rows opens the spam folder, which is why each lookup can use
                            // Single.
                            var blocked = Application.OpenForms.OfType<Viewer>().Single();
                            ((ToolStripTextBox)Find<ToolStrip>(blocked, "ToolStrip").Items["SearchInput"]).Text = "fattura";
                            Assert.True(Ui.PumpUntil(() => Find<DataGridView>(blocked, "EmailsGridView").Rows.Count > 0));
                            // The spam folder shows all three spam messages. The search text then
                            // leaves only S2001, read from the grid's Mail ID column.
                            Assert.Equal(3, Rows("Email di Spam", tree));
                            var viewer = Application.OpenForms.OfType<Viewer>().Single();
                            ((ToolStripTextBox)Find<ToolStrip>(viewer, "ToolStrip").Items["SearchInput"]).Text = "vinci";
                            Assert.Equal(new[] { "S2001" }, Find<DataGridView>(viewer, "EmailsGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Mail ID"].Value));
                            Assert.Equal(2, Rows("Email infette", tree));

                            using (var inspector = new InspectorWindow(module, store.Inbox.Single(m => m.Subject == "Fattura di dicembre")))
                            {
                                inspector.Show();
                                Assert.Equal(2, Find<ListView>(inspector, "ItemsList").Items.Count);
                            }

                            // The options page, shown in the host's dialog, pauses the pane's reload
                            // timer, and closing the dialog resumes it.
                            var dialog = new Form();
                            // The options page type is looked up by name in the add-in's own
                            // assembly and placed in a plain form. Showing and closing that form
                            // must switch Global.OptionsPageIsOpen and the reload timer.
                            dialog.Controls.Add((Control)Activator.CreateInstance(module.GetType().Assembly.GetType(module.PageType)));
                            dialog.Show();
                            Assert.True(Global.OptionsPageIsOpen);
                            Assert.False(explorer.ExplorerReloadTimer.Enabled);
                            dialog.Close();
                            Assert.False(Global.OptionsPageIsOpen);
                            Assert.True(explorer.ExplorerReloadTimer.Enabled);
                            // However often the pane reloads or its timer resumes, a tick reloads once.
                            explorer.ReloadExplorerForm();
                            // The reload is treated as finished once the Reload button is enabled
                            // again.
                            Assert.True(Ui.PumpUntil(() => Find<ToolStrip>(explorer, "ToolStrip").Items["ReloadButton"].Enabled));
                            new Security.Controllers.CalmeRiaExplorerAction().ResumeReloadTimer();
                            // The Timer's private EventHandler field holds the Tick handlers, so
                            // its invocation list shows how many are attached. Exactly one must
                            // remain after the reload and the extra resume.
                            var tick = typeof(Timer).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Single(f => f.FieldType == typeof(EventHandler));
                            Assert.Single(((EventHandler)tick.GetValue(explorer.ExplorerReloadTimer)).GetInvocationList());
                        }
                    });
                }
                finally
                {
                    // These flags are static and set while the host ran. Clearing them even when
                    // an assertion fails keeps later tests in the same process from starting with
                    // the pane marked as loaded or the options page marked as open.
                    Global.ExplorerLoaded = false;
                    Global.OptionsPageIsOpen = false;
                    ExceptionCentral.DelayCredentialsExceptionOnStartup = false;
                }
            }
        }
    }
}
