/*
 * Readability analysis of crawled pages: language detection from the shipped profile, the text
 * summary and the English score systems, the pages the analysis sets aside, and the path filter
 * in its four syntaxes.
 */
using System.Linq;
using BrameVel.BL.Readability;
using Xunit;

namespace BrameVel.Tests.BL
{
    /// <summary>
    /// Shares the DBBuilder collection because the fixture sets static project settings that other
    /// classes also set.
    /// </summary>
    [Collection("DBBuilder")]
    public class ReadabilityTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public ReadabilityTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void Compute_ScoresEnglishPages_AndDetectsEachPageLanguage()
        {
            // TextLanguage picks the English score systems, and the XPath //p selects which
            // elements' text is analysed.
            var rs = new ReadabilitySuggestions
            {
                Options = new ReadabilityAnalisysOptions { TextLanguage = "en", XPath = "//p" }
            };

            rs.Compute(site.Pages);

            var home = rs.OverallView.Single(i => i.Page.Path == "/");
            var it = rs.OverallView.Single(i => i.Page.Path == "/it");
            // Detection runs per page, so /it is expected to be "it" even though TextLanguage is
            // "en".
            Assert.Equal("en", home.DetectedLanguage);
            Assert.Equal("it", it.DetectedLanguage);
            // Four sentences are expected from the home page's paragraph text.
            Assert.Equal(4, home.Summary.Sentences);
            // A range rather than an exact score, so small changes to syllable or word counting do
            // not break the test.
            Assert.InRange(home.EN_FleschReadingEase, 50, 90);
            // robots.txt is set aside in BotPages, and the missing page is left out of OverallView
            // altogether.
            Assert.Contains(site.Page("/robots.txt"), rs.BotPages);
            Assert.DoesNotContain(rs.OverallView, i => i.Page.Path == "/missing");
        }

        /// <summary>
        /// Disallow "/it" drops only /it, and Allow "/it" keeps only /it. Regex "^/d" matches /dup
        /// but not /UPPER…, so the regex is expected to be case-sensitive. PlainText "up" is
        /// expected to match both /dup and /UPPER.html?a=&amp;b=1, so plain text is expected to
        /// match case-insensitively.
        /// </summary>
        [Theory]
        [InlineData(PathFilterSyntaxType.Disallow, "/it", new[] { "/", "/UPPER.html?a=&b=1", "/dup" })]
        [InlineData(PathFilterSyntaxType.Allow, "/it", new[] { "/it" })]
        [InlineData(PathFilterSyntaxType.Regex, "^/d", new[] { "/dup" })]
        [InlineData(PathFilterSyntaxType.PlainText, "up", new[] { "/UPPER.html?a=&b=1", "/dup" })]
        public void Compute_KeepsOnlyThePathsTheFilterLetsThrough(PathFilterSyntaxType syntax, string filter, string[] expected)
        {
            var rs = new ReadabilitySuggestions
            {
                Options = new ReadabilityAnalisysOptions { TextLanguage = "en", PathFilter = filter, PathFilterSyntax = syntax }
            };

            rs.Compute(site.Pages);

            // Both lists are sorted ordinally, so only the set of paths counts, not their order.
            Assert.Equal(expected.OrderBy(p => p, System.StringComparer.Ordinal), rs.OverallView.Select(i => i.Page.Path).OrderBy(p => p, System.StringComparer.Ordinal));
        }
    }
}
