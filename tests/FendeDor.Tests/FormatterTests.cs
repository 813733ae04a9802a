using FendeDor.Security.Formatting;
using Xunit;

namespace FendeDor.Tests
{
    public class FormatterTests
    {
        [Theory]
        [InlineData("=?iso-8859-1?Q?Offerta=3A sconto=21?=", "Offerta: sconto!")]
        [InlineData("=?utf-8?B?U2NvbnRpIGRlbCA1MCUgc3UgdHV0dG8h?=", "Sconti del 50% su tutto!")]
        [InlineData("Riunione di domani", "Riunione di domani")]
        public void SubjectsAreDecoded(string subject, string expected)
        {
            Assert.Equal(expected, new Formatter().DecodeMultiEncodedUTF8String(subject));
        }
    }
}
