/*
 * Reads a message's id and its sandbox scan results from sample .eml files through the add-in's
 * MailItem helpers. A message without the id header gives null. A message without sandbox headers
 * also gives null, not an empty list. Each sandbox header becomes one item with a file name and a
 * verdict.
 */
using System.Linq;
using OutlookHost;
using Xunit;

namespace FendeDor.Tests
{
    public class MailItemTests
    {
        [Fact]
        public void SharkIdIsReadFromTheTransportHeaders()
        {
            Assert.Equal("D1001", Helpers.MailItem.GetSharkId(new EmlMailItem(TestPaths.Mail("01-consegnata.eml"))));
            Assert.Null(Helpers.MailItem.GetSharkId(new EmlMailItem(TestPaths.Mail("03-interna.eml"))));
            Assert.Null(Helpers.MailItem.GetSandBoxScannedItems(new EmlMailItem(TestPaths.Mail("01-consegnata.eml"))));
        }

        [Fact]
        public void SandBoxHeadersGiveOneItemEach()
        {
            var items = Helpers.MailItem.GetSandBoxScannedItems(new EmlMailItem(TestPaths.Mail("04-allegati.eml")));

            Assert.Equal(new[] { "fattura_dicembre.pdf", "aggiornamento.docm" }, items.Select(i => i.FileName));
            Assert.Equal(new[] { "pulito", "malevolo" }, items.Select(i => i.Verdict));
        }
    }
}
