/*
 * Exercises the add-in's action controllers against a local test server that each test starts
 * through ServerFixture. The tests cover message details, blacklist answers, one-time portal
 * tokens and the stats chart. Calls that build forms or HTML go through Ui.Run. The chart test
 * pumps the message loop until the form's picture box has an image.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using FendeDor.Helpers;
using FendeDor.Security.Controllers;
using FendeDor.Security.Types;
using Xunit;

namespace FendeDor.Tests
{
    public class ActionTests
    {
        [Fact]
        public void DetailsShowTheMessage()
        {
            using (new ServerFixture())
            {
                // The assertions look only for text fragments, so the surrounding markup can
                // change. The second fragment stops before an accented character, so the check
                // does not depend on how the HTML encodes it.
                var html = Ui.Run(() => new CalmeRiaManagerAction().getEmailDetails("S2003", EmailType.Spam));
                Assert.Contains("Verifica il tuo conto", html);
                Assert.Contains("Il tuo conto verr", html);
            }
        }

        [Fact]
        public void BlacklistAddsThenChanges()
        {
            using (new ServerFixture())
            {
                // Each non-empty blacklist answer joins a text key, this separator and the added
                // address or domain. The expected strings are rebuilt here with the same
                // separator.
                const string marker = "^&!!auto#login#placeholder!!&^";
                var answers = Ui.Run(async () =>
                {
                    var manager = new CalmeRiaManagerAction();
                    // The four calls run one after another on one manager. The first adds the
                    // sender's address and the second repeats it, getting the changed key. The
                    // third adds only the domain, and the Spam type gives an empty answer.
                    return new[] {
                        await manager.AddToBlacklist("S2001", EmailType.EmailAddress),
                        await manager.AddToBlacklist("S2001", EmailType.EmailAddress),
                        await manager.AddToBlacklist("S2001", EmailType.DomainName),
                        await manager.AddToBlacklist("S2001", EmailType.Spam) };
                });
                Assert.Equal(new[] {
                    "text_wb_address_added" + marker + "offerte@vinci-subito.example",
                    "text_wb_address_changed" + marker + "offerte@vinci-subito.example",
                    "text_wb_address_added" + marker + "vinci-subito.example", "" }, answers);
            }
        }

        [Fact]
        public async Task PortalReadsBackTheTokenOnce()
        {
            using (var fixture = new ServerFixture())
            {
                var action = new CalmeRiaExplorerAction();
                var token = Guid.NewGuid();
                Assert.True(await action.CreateFileStoringCredentials(token));
                // The token goes into the URL only in the form EncryptToken produces, which is the
                // form the server's auto-login page accepts.
                var url = fixture.Server.ServiceUrl + "/OutlookPlugin/secureautologin.php?token=" + action.EncryptToken(token);
                using (var web = new WebClient())
                {
                    // The first download uses up the token. The same URL then gets an answer
                    // starting with KO:, so a token logs in only once.
                    Assert.Equal("Accesso al portale CalmeRia come mario", web.DownloadString(url));
                    Assert.StartsWith("KO:", web.DownloadString(url));
                }
            }
        }

        [Fact]
        public async Task StatsShowsTheServersChart()
        {
            using (new ServerFixture())
            {
                // The connector hands back the chart as a disposable image, so it is disposed
                // right after its 480 by 280 size is checked.
                using (var chart = await Connector.Instance.GetStatsChart())
                    Assert.Equal(new Size(480, 280), chart.Size);
                Image shown = null;
                Ui.Run(() =>
                {
                    using (var stats = new Stats())
                    {
                        stats.Show();
                        var picture = stats.Controls.OfType<PictureBox>().Single();
                        // The form fills its picture box after it is shown, so the loop is pumped
                        // until an image arrives and before the form is disposed.
                        Ui.PumpUntil(() => picture.Image != null);
                        shown = picture.Image;
                    }
                });
                Assert.NotNull(shown);
            }
        }
    }
}
