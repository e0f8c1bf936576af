/*
 * The image audit over the crawled site: image tags found on pages, grouped by the status of the
 * image URL and by the filters (no alt text, pointing to an HTTP issue).
 */
using System.Linq;
using BrameVel.BL.Images;
using BrameVel.Spider.DB;
using Xunit;

namespace BrameVel.Tests.BL
{
    [Collection("DBBuilder")]
    public class ImageFinderTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public ImageFinderTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void Compute_GroupsImageTagsByStatusAndFilter()
        {
            var finder = new ImageFinder();

            finder.Compute(site.Pages);

            Assert.Equal(2, finder.ImagesFound.Count);
            var missing = Assert.Single(finder.DicByFilterOption[ImgsFilterEnum.NoAlt]);
            Assert.EndsWith("/missing.png", missing.Url.ToString());
            Assert.Same(missing, Assert.Single(finder.DicByFilterOption[ImgsFilterEnum.PointingToHttpIssue]));
            Assert.Same(missing, Assert.Single(finder.DicImagesByStatusCode[PageStatusCounters.StatusCodeEnum.Status4xx]));
            Assert.Single(finder.DicImagesByStatusCode[PageStatusCounters.StatusCodeEnum.Status2xx]);
        }
    }
}
