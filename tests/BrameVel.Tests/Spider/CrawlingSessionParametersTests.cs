/*
 * A crawl's settings go into the session that stores them and come back from it for a new crawl:
 * the start URL and domain, the bot (found again from its user agent) and the extra disallow
 * paths kept one a line.
 */
using System;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using Xunit;

namespace BrameVel.Tests.Spider
{
    public class CrawlingSessionParametersTests
    {
        [Fact]
        public void SettingsStoredInASession_ComeBackForANewCrawl()
        {
            var crawlParams = CrawlingSessionParameters.CreateGeneric(new Uri("http://www.site.test/shop/"));
            crawlParams.BotIdentifier = BotIdentifier.Googlebot;
            crawlParams.AdditionalDisallowPaths = CrawlingSessionParameters.GetAdditionalDisallowPaths(" /cart \r\n\r\n/tmp*\n");
            crawlParams.MaximumCrawlDepth = 3;
            var session = new CrawlingSession();

            CrawlingSessionParameters.DecorateCrawlSessionWithCrawlParameters(session, crawlParams);
            var again = CrawlingSessionParameters.CreateFromCrawlSession(session);

            Assert.Equal("http://www.site.test/shop/", session.BaseUri);
            Assert.Equal("site.test", session.Domain);
            Assert.Equal(new[] { "/cart", "/tmp*" }, again.AdditionalDisallowPaths);
            Assert.Same(BotIdentifier.Googlebot, again.BotIdentifier);
            Assert.Same(BotIdentifier.Pigafetta, CrawlingSessionParameters.BotIdentifierFromUserAgent("unknown agent"));
            Assert.Equal(crawlParams.BaseUri, again.BaseUri);
            Assert.Equal(3, again.MaximumCrawlDepth);
        }
    }
}
