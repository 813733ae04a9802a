/*
 * Checks that mail subjects written as RFC 2047 encoded words come out as plain text. The cases
 * cover Q and B encodings, two charsets, lowercase markers, plain subjects left as they are, and
 * encoded words mixed with plain text.
 */
using FendeDor.Security.Formatting;
using Xunit;

namespace FendeDor.Tests
{
    public class FormatterTests
    {
        /// <summary>
        /// In Q encoding an underscore stands for a space and =XX for one byte in the named
        /// charset. The expected results keep the space between two adjacent encoded words.
        /// </summary>
        [Theory]
        [InlineData("=?iso-8859-1?Q?Offerta=3A sconto=21?=", "Offerta: sconto!")]
        [InlineData("=?utf-8?B?U2NvbnRpIGRlbCA1MCUgc3UgdHV0dG8h?=", "Sconti del 50% su tutto!")]
        [InlineData("Riunione di domani", "Riunione di domani")]
        [InlineData("=?UTF-8?Q?Perch=C3=A9_no=3F?=", "Perché no?")]
        [InlineData("=?iso-8859-1?Q?Curriculum_allegato=3A?=", "Curriculum allegato:")]
        [InlineData("=?UTF-8?Q?Caff=C3=A8?= =?UTF-8?Q?pronto?=", "Caffè pronto")]
        [InlineData("Re: =?utf-8?B?Q2FmZsOo?= e =?iso-8859-1?Q?t=E8?=", "Re: Caffè e tè")]
        [InlineData("=?iso-8859-1?Q?t=E8?= e =?utf-8?B?Q2FmZsOo?=", "tè e Caffè")]
        [InlineData("=?utf-8?q?caff=c3=a8?=", "caffè")]
        public void SubjectsAreDecoded(string subject, string expected)
        {
            // A new Formatter is made for each case, so no state carries over from one subject to
            // the next.
            Assert.Equal(expected, new Formatter().DecodeMultiEncodedUTF8String(subject));
        }
    }
}
