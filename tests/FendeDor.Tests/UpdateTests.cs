/*
 * Tests the add-in's update path against a local server fixture. The version check compares the
 * server's version with the add-in's own and saves the newer one in settings. The downloader runs
 * on the Ui form thread and unpacks the package into its temp folder. Download closes any message
 * box with a timer and keeps its text, so tests can assert on errors without a box blocking. The
 * download test runs the version check first, because the package name comes from the settings
 * that check saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using FendeDor.Security;
using Xunit;
using Downloader = calmeriaplugindownloader;

namespace FendeDor.Tests
{
    public class UpdateTests
    {
        [Fact]
        public async Task OnlyANewerServerVersionIsOffered()
        {
            // A digit for each part, three or four of them: 100 is 1.0.0, the add-in's own 1.0.0.0.
            using (var fixture = new ServerFixture(version: 100))
            {
                Assert.False(await new PluginVersionManager().VersionOnServerIsNewer());
                // Equal to the add-in's own version counts as not newer.
                fixture.Server.Version = 1000;
                Assert.False(await new PluginVersionManager().VersionOnServerIsNewer());
                fixture.Server.Version = 101;
                Assert.True(await new PluginVersionManager().VersionOnServerIsNewer());
                fixture.Server.Version = 1001;
                Assert.True(await new PluginVersionManager().VersionOnServerIsNewer());
                // A newer result saves the server's version in dotted form, so 1001 is stored as
                // 1.0.0.1.
                Assert.Equal("1.0.0.1", Properties.Settings.Default.OnlinePluginZipFileVersion);
                fixture.Server.Stop();
                // An unreachable server gives false rather than an exception.
                Assert.False(await new PluginVersionManager().VersionOnServerIsNewer());
            }
        }

        /// <summary>Starts a download on the form thread; message boxes it shows are closed and their text kept.</summary>
        private static (Downloader.PluginDownloadUI ui, string folder) Download(string url, string zip, List<string> messages)
        {
            Downloader.PluginDownloadUI ui = null;
            string folder = null;
            Ui.Run(() =>
            {
                // A WinForms timer ticks on the form thread's message loop, so it fires while
                // PumpUntil calls DoEvents and can close boxes that would otherwise wait for a
                // click.
                var closer = new Timer { Interval = 100 };
                closer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        // A box's text is read from its private string fields by reflection, and
                        // empty ones are dropped.
                        messages.AddRange(box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).Where(t => !string.IsNullOrEmpty(t)));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                closer.Start();
                ui = new Downloader.PluginDownloadUI();
                // Single throws unless the download form holds exactly one progress bar.
                var manager = new Downloader.PluginDownloadManager(ui.Controls.OfType<ProgressBar>().Single(), url, zip);
                // The temp folder is private, so reflection reads it to let the test look for the
                // unpacked file.
                folder = (string)typeof(Downloader.PluginDownloadManager).GetField("TempFolder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                manager.DownloadAndInstallLatest();
            });
            return (ui, folder);
        }

        [Fact]
        public async Task DownloaderUnpacksTheServersPackage()
        {
            var bin = Path.Combine(TestPaths.Root, "stubs", "bin");
            // Putting the stubs folder first on PATH makes programs started by name resolve there
            // before any installed copy.
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            using (var fixture = new ServerFixture(version: 1001))
            {
                Assert.True(await new PluginVersionManager().VersionOnServerIsNewer());
                // The package name as the add-in builds it at its next start, from the saved settings.
                Properties.Settings.Default.Reload();
                var name = Properties.Settings.Default.OnlinePluginZipFileName + Properties.Settings.Default.OnlinePluginZipFileVersion;
                var messages = new List<string>();
                var (ui, folder) = Download(fixture.Server.ServiceUrl + "/OutlookPlugin", name, messages);
                // Success means the .msi shows up within 30 seconds, no box appears within a
                // further second, and the form has disposed itself.
                Assert.True(Ui.PumpUntil(() => File.Exists(Path.Combine(folder, name + ".msi")), 30000));
                Assert.False(Ui.PumpUntil(() => messages.Any(), 1000));
                Assert.True(ui.IsDisposed);

                (ui, folder) = Download(fixture.Server.ServiceUrl + "/OutlookPlugin", "CalmeRiaOutlookPlugin9.9.9.9", messages);
                // A version the server lacks still ends with the form disposed, the not-found
                // message kept, and no .msi written.
                Assert.True(Ui.PumpUntil(() => ui.IsDisposed, 30000));
                Assert.Contains("Non è stato possibile effetturare il download, il file non esiste sul server", messages);
                Assert.False(File.Exists(Path.Combine(folder, "CalmeRiaOutlookPlugin9.9.9.9.msi")));
            }
        }
    }
}
