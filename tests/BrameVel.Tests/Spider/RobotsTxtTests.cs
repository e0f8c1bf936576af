/*
 * robots.txt rules: the bot's own group before '*', a longer Allow lifting a Disallow, '$' and '*'
 * patterns, the crawl delay's 0-2 s range, the sitemaps listed, and how the file's status decides
 * when there are no rules to read.
 */
using System;
using System.Net;
using BrameVel.Spider;
using Xunit;

namespace BrameVel.Tests.Spider
{
    public class RobotsTxtTests
    {
        /// <summary>
        /// The status is set to OK so that the parsed rules, not the file's status, decide every
        /// verdict.
        /// </summary>
        private static RobotsTxt Parse(string text)
        {
            var robots = new RobotsTxt(BotIdentifier.Pigafetta) { StatusCode = HttpStatusCode.OK };
            robots.ParseContents(text);
            return robots;
        }

        [Fact]
        public void IsUrlAllowed_FollowsTheBotsGroupAndItsPatterns()
        {
            // The Pigafetta group applies instead of '*', so "Disallow: /" does not block /page. A
            // Crawl-delay of 9 is capped at maxCrawlDelay.
            var robots = Parse("User-agent: *\nDisallow: /\n\nUser-agent: Pigafetta\nDisallow: /private\nAllow: /private/open\nDisallow: /*.pdf$\nCrawl-delay: 9\nSitemap: http://site.test/sitemap.xml\n");

            Assert.True(robots.IsUrlAllowed(new Uri("http://site.test/page")));
            Assert.False(robots.IsUrlAllowed(new Uri("http://site.test/private/x")));
            // "Allow: /private/open" is longer than "Disallow: /private", so the Allow wins for
            // paths beneath it.
            Assert.True(robots.IsUrlAllowed(new Uri("http://site.test/private/open/y")));
            Assert.False(robots.IsUrlAllowed(new Uri("http://site.test/doc/a.pdf")));
            Assert.True(robots.IsUrlAllowed(new Uri("http://site.test/doc/a.pdf?v=1")));
            Assert.Equal(RobotsTxt.maxCrawlDelay, robots.CrawlDelay);
            Assert.Equal(new Uri("http://site.test/sitemap.xml"), Assert.Single(robots.GetSitemaps()));
        }

        [Fact]
        public void IsUrlAllowed_WithoutRules_DependsOnTheFilesStatus()
        {
            var url = new Uri("http://site.test/page");
            // With no rules read, the status alone decides: 404 allows everything, while 500 and
            // 403 block everything.
            var notFound = new RobotsTxt(BotIdentifier.Pigafetta) { StatusCode = HttpStatusCode.NotFound };
            var serverError = new RobotsTxt(BotIdentifier.Pigafetta) { StatusCode = HttpStatusCode.InternalServerError };
            var forbidden = new RobotsTxt(BotIdentifier.Pigafetta) { StatusCode = HttpStatusCode.Forbidden };

            Assert.True(notFound.IsUrlAllowed(url));
            Assert.False(serverError.IsUrlAllowed(url));
            Assert.False(forbidden.IsUrlAllowed(url));
            // TreatRobotsTxt4xxAs404 makes the 403 count as a 404, so the URL is allowed.
            Assert.True(forbidden.IsUrlAllowed(url, new CrawlingSessionParameters { TreatRobotsTxt4xxAs404 = true }));
        }

        [Fact]
        public void IsUrlAllowed_RobotsTxtRedirectedToAnotherPageOfTheSite_CountsAsNotFound()
        {
            // The robots.txt redirects to a page on the same host. With
            // TreatRobotsTxtRedCrossAs404 set, this counts as a missing file and the URL is
            // allowed.
            var robots = new RobotsTxt(BotIdentifier.Pigafetta)
            {
                StatusCode = HttpStatusCode.MovedPermanently,
                Uri = new Uri("http://site.test/robots.txt"),
                Location = "/home.html"
            };

            Assert.True(robots.IsUrlAllowed(new Uri("http://site.test/page"), new CrawlingSessionParameters { TreatRobotsTxtRedCrossAs404 = true }));
        }

        [Fact]
        public void IsUrlAllowed_StarThenEndMarker_BlocksThePathEndingRightAfterThePrefix()
        {
            // '*' can match nothing, so "/private*$" blocks /private itself.
            var robots = Parse("User-agent: *\nDisallow: /private*$\n");

            Assert.False(robots.IsUrlAllowed(new Uri("http://site.test/private")));
        }
    }
}
