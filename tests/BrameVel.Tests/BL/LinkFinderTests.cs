/*
 * The links report over the crawled site: every link found on the pages, followed through the
 * crawled redirects to its destination and filed under the filters it meets.
 */
using System.Collections.Generic;
using System.Net;
using BrameVel.BL.Links;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using Xunit;

namespace BrameVel.Tests.BL
{
    /// <summary>
    /// Shares the DBBuilder collection so that it never runs alongside other classes that reset the
    /// static project settings.
    /// </summary>
    [Collection("DBBuilder")]
    public class LinkFinderTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public LinkFinderTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void Compute_FollowsLinksThroughRedirects_AndFilesThemByFilter()
        {
            // AllLinks with the site root as UrlToMatch gathers every link on every crawled page.
            var finder = new LinkFinder { Options = new LinkFinderParams { MatchType = EnumMatchType.AllLinks, UrlToMatch = site.Root } };

            finder.Compute(site.Pages);

            // Exactly one link lands in RedirectChains. Its hops are expected to loop, and their
            // status codes are joined in hop order with "; ", giving "302; 301".
            var moved = Assert.Single(finder.DicByFilterOption[LinksFilterEnum.RedirectChains]);
            Assert.Equal("/moved", moved.HRef);
            Assert.True(moved.RedirectLoop);
            Assert.Equal("302; 301", moved.DestinationHopsText);
            // /missing must be reported broken while /it must not, so BrokenLinks is not simply
            // every link.
            Assert.Contains(finder.DicByFilterOption[LinksFilterEnum.BrokenLinks], l => l.HRef == "/missing");
            Assert.DoesNotContain(finder.DicByFilterOption[LinksFilterEnum.BrokenLinks], l => l.HRef == "/it");
            // The All bucket must hold every found link, no more and no fewer.
            Assert.Equal(finder.LinksFound.Count, finder.DicByFilterOption[LinksFilterEnum.All].Count);
        }

        [Fact]
        public void IsBroken_ReadsTheFinalDestination_SoAPermanentRedirectToAnOkPageIsNotBroken()
        {
            // Hops run 301 then 200. IsBroken is expected to judge the last hop, so a 200 at the
            // end means not broken despite the 3xx before it.
            var link = new LinkDescriptor
            {
                DestinationHops = new List<CrawledPage>
                {
                    new CrawledPage { StatusCode = HttpStatusCode.MovedPermanently },
                    new CrawledPage { StatusCode = HttpStatusCode.OK }
                }
            };

            Assert.False(link.IsBroken);
        }
    }
}
