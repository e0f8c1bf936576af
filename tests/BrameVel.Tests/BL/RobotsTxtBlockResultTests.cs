/*
 * Robots.txt verdicts for URLs of the crawled site, read from the robots.txt page the crawl stored:
 * the blocking directive is kept with its line, and results are told apart by their URL alone.
 */
using System;
using System.Collections.Generic;
using System.Net;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.Spider;
using Xunit;

namespace BrameVel.Tests.BL
{
    [Collection("DBBuilder")]
    public class RobotsTxtBlockResultTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public RobotsTxtBlockResultTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void BlockResults_KeepTheBlockingDirective_AndOneResultPerUrl()
        {
            var robots = new RobotsTxt(BotIdentifier.Pigafetta) { StatusCode = HttpStatusCode.OK };
            robots.ParseContents(site.Page("/robots.txt").GetContentText());
            var results = new HashSet<RobotsTxtBlockResult>();

            foreach (string path in new[] { "/private/a", "/it", "/private/a" })
            {
                var url = new Uri(site.Root, path);
                RobotsTxt.PathDirectiveItem directive;
                bool allowed = robots.IsUrlAllowed(url, out directive);
                results.Add(new RobotsTxtBlockResult { AbsoluteUrl = url.ToString(), Allowed = allowed, BlockingDirective = directive });
            }

            Assert.Equal(2, results.Count);
            var blocked = Assert.Single(results, r => !r.Allowed);
            Assert.Equal("/private", blocked.BlockingDirective.PathDirective);
            Assert.Equal(2, blocked.BlockingDirective.LineNumber);
            Assert.Null(Assert.Single(results, r => r.Allowed).BlockingDirective);
        }
    }
}
