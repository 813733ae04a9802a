/*
 * Checks the Connector singleton against a local test server: per-kind totals and lists,
 * delivering and reclassifying messages, mapping failures to exceptions, and switching the service
 * address. It also checks how the AES REST client handles overlapping requests and failing ones.
 * Settings and the connector are process-wide, so every test starts a ServerFixture that resets
 * them. Any test that changes the password or URL calls UpdateParameters before the connector is
 * expected to use the new value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeDor.Exceptions;
using FendeDor.Helpers;
using FendeDor.Security.Controllers;
using FendeDor.Security.Crypto;
using RestSharp;
using Xunit;

namespace FendeDor.Tests
{
    public class ConnectorTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task TotalsAreTheDataCounts(bool encrypt)
        {
            using (new ServerFixture(encrypt))
            {
                // The theory runs with request encryption on and off and expects the same counts,
                // so encryption must change only the transport and not the answers.
                Assert.Equal(3, await Connector.Instance.GetSpamTotal());
                Assert.Equal(2, await Connector.Instance.GetBlockedTotal());
                Assert.Equal(1, await Connector.Instance.GetBrokenTotal());
                Assert.Equal(2, await Connector.Instance.GetInfectedTotal());
            }
        }

        [Fact]
        public async Task ListsHoldEachKindsMessages()
        {
            using (new ServerFixture())
            {
                // GetEmails takes a one-letter kind. Each letter returns that list's message ids
                // in the server's order, and the first spam message also carries a parsed received
                // time and score.
                var spam = await Connector.Instance.GetEmails('S');
                Assert.Equal(new[] { "S2001", "S2002", "S2003" }, spam.Select(m => m.MailId));
                Assert.Equal(new DateTime(2026, 12, 10, 8, 15, 2), spam[0].ReceivedDate);
                Assert.Equal(12.4, spam[0].Score);
                Assert.Equal(new[] { "F3001", "F3002" }, (await Connector.Instance.GetEmails('F')).Select(m => m.MailId));
                Assert.Equal(new[] { "B4001" }, (await Connector.Instance.GetEmails('B')).Select(m => m.MailId));
                Assert.Equal(new[] { "V5001", "V5002" }, (await Connector.Instance.GetEmails('V')).Select(m => m.MailId));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task DeliveredMessagesLeaveTheList(bool encrypt)
        {
            using (new ServerFixture(encrypt))
            {
                // D1001 is not in the spam list, so marking it leaves that list unchanged.
                // Delivering S2001 and marking S2002 as not spam each remove one message, so three
                // spam messages become one.
                await Connector.Instance.MarkAsSpam("D1001");
                await Connector.Instance.DeliverEmail("S2001");
                await Connector.Instance.MarkAsNotSpam("S2002");
                Assert.Equal(new[] { "S2003" }, (await Connector.Instance.GetEmails('S')).Select(m => m.MailId));
            }
        }

        [Fact]
        public async Task ActionsReportTheirErrors()
        {
            using (new ServerFixture())
            {
                // A blank id gives InvalidParametersException, and an id the server does not know
                // gives RequestException.
                await Assert.ThrowsAsync<InvalidParametersException>(() => Connector.Instance.MarkAsSpam(" "));
                await Assert.ThrowsAsync<RequestException>(() => Connector.Instance.MarkAsSpam("Z9999"));
                // A wrong password maps to InvalidCredentialsException. An empty one maps to
                // NotConfiguredException for both actions and list reads. UpdateParameters runs
                // after each change, so the connector works with the new password.
                Settings.Password = "sbagliata";
                Connector.Instance.UpdateParameters();
                await Assert.ThrowsAsync<InvalidCredentialsException>(() => Connector.Instance.DeliverEmail("S2001"));
                Settings.Password = "";
                Connector.Instance.UpdateParameters();
                await Assert.ThrowsAsync<NotConfiguredException>(() => Connector.Instance.MarkAsNotSpam("S2001"));
                await Assert.ThrowsAsync<NotConfiguredException>(() => Connector.Instance.GetEmails('S'));
            }
        }

        [Fact]
        public async Task ANewServiceAddressIsUsedAfterTheUpdate()
        {
            using (var old = new ServerFixture(false))
            using (var fixture = new ServerFixture(false))
            {
                Settings.ServiceUrl = old.Server.ServiceUrl;
                Connector.Instance.UpdateParameters();
                Assert.Equal(3, await Connector.Instance.GetSpamTotal());
                // The first server is stopped before the second call, so that total can only come
                // from the new address.
                old.Server.Stop();
                Settings.ServiceUrl = fixture.Server.ServiceUrl;
                Connector.Instance.UpdateParameters();
                Assert.Equal(3, await Connector.Instance.GetSpamTotal());
            }
        }

        /// <summary>
        /// Builds a raw spam-total GET with the fixture's credentials in the query, so the client
        /// can be driven directly without going through the Connector methods.
        /// </summary>
        private static RestRequest SpamTotal()
        {
            var request = new RestRequest("OutlookPlugin/l.php", Method.GET);
            request.AddQueryParameter("user", ServerFixture.User);
            request.AddQueryParameter("pwd", ServerFixture.Password);
            request.AddQueryParameter("Get", "Spam");
            return request;
        }

        [Fact]
        public void TwoEncryptedRequestsFromTheFormThreadBothAnswer()
        {
            using (new ServerFixture())
            {
                // ServerFixture turns encryption on by default, so the cast to the AES client
                // holds here.
                var client = (Aes256RestClient)Connector.Instance.ActiveClient;
                // Two requests started together on the form thread: the second waits for the first.
                var both = Task.Run(() => Ui.Run(async () =>
                {
                    var first = client.ExecuteTaskAsync(SpamTotal());
                    var second = client.ExecuteTaskAsync(SpamTotal());
                    return (await first).Content + (await second).Content;
                }));
                // The 20-second limit turns a deadlock on the form thread into a failed assertion
                // instead of a hung run. Each answer is the spam total 3, so together they read
                // 33.
                Assert.True(both.Wait(20000));
                Assert.Equal("33", both.Result);
            }
        }

        [Fact]
        public void AFailedEncryptedRequestLetsTheNextOneThrough()
        {
            using (var fixture = new ServerFixture())
            {
                var client = (Aes256RestClient)Connector.Instance.ActiveClient;
                // A first successful call shows the client works before the server is stopped.
                Assert.Equal("3", client.ExecuteTaskAsync(SpamTotal()).Result.Content);
                // The server goes away: each later request fails, none waits for the one before.
                fixture.Server.Stop();
                for (int i = 0; i < 2; i++)
                {
                    // Wait rethrows the request's failure wrapped in AggregateException. A hung
                    // request would instead make Wait return false after 20 seconds, and
                    // Assert.Throws would then fail.
                    var request = Task.Run(() => client.ExecuteTaskAsync(SpamTotal()));
                    Assert.Throws<AggregateException>(() => request.Wait(20000));
                }
            }
        }

        [Fact]
        public async Task CredentialsCheckTellsWrongFromRight()
        {
            using (new ServerFixture())
            {
                // The same empty Credentials object is passed both times. The result still flips
                // from false to true once Settings.Password is wrong and the connector is updated.
                Assert.False(await CalmeRiaOptionsPageAction.UsernameAndOrPasswordAreWrong(new Security.Helpers.Credentials()));
                Settings.Password = "sbagliata";
                Connector.Instance.UpdateParameters();
                Assert.True(await CalmeRiaOptionsPageAction.UsernameAndOrPasswordAreWrong(new Security.Helpers.Credentials()));
            }
        }
    }
}
