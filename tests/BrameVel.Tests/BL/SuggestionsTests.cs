/*
 * The SEO reports over the crawled site: titles, descriptions and headings; URLs and canonicals;
 * page weight and images per page; and hreflang alternates.
 */
using System.Linq;
using BrameVel.BL;
using Xunit;

namespace BrameVel.Tests.BL
{
    /// <summary>
    /// Shares the DBBuilder collection so its fixture's static project settings are not changed by
    /// other classes mid-test.
    /// </summary>
    [Collection("DBBuilder")]
    public class SuggestionsTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public SuggestionsTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void HtmlSuggestions_FindDuplicateTitlesAndMissingDescriptions()
        {
            // Fixed measurers make results independent of fonts: width is 8 pixels a character,
            // and lines are 1 + length / 80 in integer division. For example, 100 characters give
            // 800 pixels and 2 lines.
            var hs = new HtmlSuggestions { PixelMeasurer = t => t.Length * 8, FittingLinesMeasurer = t => 1 + t.Length / 80 };

            hs.Compute(site.Pages);

            // Duplicates are keyed by title text. / and /dup share "Home", so both are listed
            // under it.
            Assert.Equal(new[] { "/", "/dup" }, hs.DicTitleDupes["Home"].Select(p => p.Path).OrderBy(p => p));
            Assert.Contains(site.Page("/it"), hs.PagesMissingDescr);
            Assert.DoesNotContain(site.Page("/"), hs.PagesMissingDescr);
        }

        [Fact]
        public void PerfSuggestions_CountImagesPerPageOverTheLimit()
        {
            // With a limit of 1, a page is reported once it has 2 or more unique images. Only /
            // does, with a count of 2.
            var ps = new PerfSuggestions { CriteriaImgNrLimit = 1 };

            ps.Compute(site.Pages);

            var counter = Assert.Single(ps.MoreUniqueImgsThan);
            Assert.Equal("/", counter.Page.Path);
            Assert.Equal(2, counter.Count);
        }

        [Fact]
        public void IntSuggestions_ReadHrefLangAlternates()
        {
            var ints = new IntSuggestions();

            ints.Compute(site.Pages);

            // / and /it carry hreflang links, and both lack an x-default entry. No alternate is
            // missing its return tag, so that list stays empty.
            Assert.Equal(new[] { "/", "/it" }, ints.WithHRefLang.Select(p => p.Path).OrderBy(p => p));
            Assert.Contains(site.Page("/dup"), ints.WithoutHRefLang);
            Assert.Equal(new[] { "/", "/it" }, ints.MissingXDefaultHRefLang.Select(p => p.Path).OrderBy(p => p));
            Assert.Empty(ints.HRefLangToNoReturnTag);
        }

        [Fact]
        public void HtmlSuggestions_ComputedTwice_ListEachPageWithManyH1sOnce()
        {
            var hs = new HtmlSuggestions { PixelMeasurer = t => t.Length * 8, FittingLinesMeasurer = t => 1 + t.Length / 80 };

            // The second Compute on the same instance must not add the page again; Single fails if
            // /dup is listed twice.
            hs.Compute(site.Pages);
            hs.Compute(site.Pages);

            Assert.Equal("/dup", Assert.Single(hs.PagesWithMultipleH1).Page.Path);
        }
    }
}
