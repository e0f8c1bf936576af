/*
 * Crawls of a small site served by the test on 127.0.0.1: pages, statuses, depths, referrers,
 * the robots.txt verdict, a redirect, a missing page, an image and an external link; a crawl of
 * the sitemap robots.txt names; a crawl cut off by its URL limit; and a crawl stopped by the user.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using Xunit;

namespace BrameVel.Tests.Spider
{
    public sealed class SiteCrawlerTests : IDisposable
    {
        private readonly TestSite site;
        /// <summary>
        /// Every path the server is asked for is recorded here, so tests can prove that a URL was
        /// never fetched. A ConcurrentBag is used because the handler adds to it while the crawl
        /// runs.
        /// </summary>
        private readonly ConcurrentBag<string> requested = new ConcurrentBag<string>();
        private readonly Uri root;

        public SiteCrawlerTests()
        {
            site = new TestSite(Serve);
            root = site.Root;
        }

        public void Dispose()
        {
            site.Dispose();
        }

        /// <summary>
        /// Requests are routed by path alone, so query strings make no difference to the answer.
        /// </summary>
        private void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            requested.Add(path);
            var response = context.Response;
            string type = "text/html; charset=utf-8", body = null;
            byte[] bytes = null;
            switch (path)
            {
                // robots.txt blocks /private for every bot and names the sitemap by an absolute
                // URL built from root.
                case "/robots.txt": type = "text/plain"; body = "User-agent: *\nDisallow: /private\nSitemap: " + root + "sitemap.xml\n"; break;
                case "/sitemap.xml":
                    type = "application/xml";
                    // The sitemap lists /a and the blocked /private.
                    body = "<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\"><url><loc>" + root + "a</loc></url><url><loc>" + root + "private</loc></url></urlset>";
                    break;
                case "/":
                    // The "ext" link uses the host name localhost for this same server. Because
                    // that host differs from root's, the crawler treats it as external, and it is
                    // never requested while CrawlExternalLinks is off.
                    body = "<html><head><title>Home</title></head><body><a href=\"/a\">a</a> <a href=\"/private\">p</a> " +
                           "<a href=\"/old\">old</a> <a href=\"/missing\">m</a> <a href=\"http://localhost:" + root.Port + "/ext\">ext</a> " +
                           "<img src=\"/img.png\"></body></html>";
                    break;
                case "/a": body = "<html><body><a href=\"/b\">b</a> <a href=\"/\">home</a></body></html>"; break;
                case "/b": case "/new": body = "<html><body>leaf</body></html>"; break;
                // The redirect has a relative Location and no body, so it is sent with zero bytes.
                case "/old": response.StatusCode = 301; response.RedirectLocation = "/new"; break;
                // A few bytes are served as image/png so that the crawler classifies the file as
                // an image.
                case "/img.png": type = "image/png"; bytes = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }; break;
                default:
                    // Each /n/k page links to k+1 and k+1000, so the chain never ends; for
                    // example, /n/1 links to /n/2 and /n/1001. Only a limit or a stop can end such
                    // a crawl. The 50 ms sleep slows each page.
                    if (path.StartsWith("/n/", StringComparison.Ordinal))
                    {
                        int n = int.Parse(path.Substring(3));
                        Thread.Sleep(50);
                        body = "<html><body><a href=\"/n/" + (n + 1) + "\">next</a> <a href=\"/n/" + (n + 1000) + "\">other</a></body></html>";
                    }
                    else { response.StatusCode = 404; body = "<html><body>not here</body></html>"; }
                    break;
            }
            // Bytes set explicitly come first, then the UTF-8 body, and otherwise an empty array
            // when there is no body, as with the redirect.
            bytes = bytes ?? (body != null ? Encoding.UTF8.GetBytes(body) : new byte[0]);
            response.ContentType = type;
            // HttpListener needs the length set before the first write; otherwise it would chunk
            // the response.
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>
        /// The start path is resolved against root. External links and compression are turned off
        /// for every crawl in these tests.
        /// </summary>
        private CrawlingSessionParameters Params(string start)
        {
            var p = CrawlingSessionParameters.CreateGeneric(new Uri(root, start));
            p.CrawlExternalLinks = false;
            p.UseCompression = false;
            return p;
        }

        [Fact]
        public void CrawlSite_RecordsPagesStatusesDepthsAndTheRobotsVerdict()
        {
            var crawler = IocContainer.GetSiteCrawler();
            CrawlSessionSummary summary = null;
            crawler.Completed += (s, e) => summary = e.Item;

            crawler.CrawlSite(Params("/"));

            // ToDictionary throws on a repeated path, so this also checks that each page is
            // recorded only once.
            var pages = crawler.CrawlingSession.CrawledPages.ToDictionary(p => p.Path);
            // All nine paths are recorded, including the blocked /private and the 404 page. /ext
            // and the sitemap are not among them.
            Assert.Equal(new[] { "/", "/a", "/b", "/img.png", "/missing", "/new", "/old", "/private", "/robots.txt" }, pages.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal(HttpStatusCode.OK, pages["/"].StatusCode);
            Assert.Equal("Home", pages["/"].Title);
            // Depth grows by one along each link: home to /a, then /a to /b.
            Assert.Equal(new[] { 0, 1, 2 }, new[] { "/", "/a", "/b" }.Select(p => pages[p].CrawlingDepth));
            Assert.Equal("/a", pages["/b"].ReferrerPath);
            // A page blocked by robots.txt is still recorded, with the NonExploredReason stored as
            // its status code, and the server never sees a request for it.
            Assert.Equal((HttpStatusCode)NonExploredReason.BlockedByRobotsTxt, pages["/private"].StatusCode);
            Assert.DoesNotContain("/private", requested);
            Assert.Equal(EnumPageType.RobotsTxt, pages["/robots.txt"].PageType);
            Assert.Equal(HttpStatusCode.MovedPermanently, pages["/old"].StatusCode);
            Assert.Equal("/new", pages["/old"].Location);
            Assert.Equal(HttpStatusCode.OK, pages["/new"].StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, pages["/missing"].StatusCode);
            Assert.Equal(EnumPageType.Image, pages["/img.png"].PageType);
            Assert.DoesNotContain("/ext", requested);
            Assert.Equal(CompletionReason.QueueCompleted, summary.CompletionReason);
            // The summary counts pages and images separately, and it ends with QueueCompleted once
            // nothing is left to crawl.
            Assert.Equal(5, summary.CrawledPages);
            Assert.Equal(1, summary.CrawledImages);
            Assert.Equal(CompletionReason.QueueCompleted, crawler.CrawlingSession.CompletionReason);
        }

        [Fact]
        public void CrawlSite_ByRobotsTxt_CrawlsTheSitemapsUrlsWithoutFollowingLinks()
        {
            var crawler = IocContainer.GetSiteCrawler();
            var p = Params("/");
            // This crawl starts from the sitemap that robots.txt names and does not follow page
            // links, so /b and the home page are absent.
            p.CrawlType = EnumCrawlType.ByRobotsTxt;

            crawler.CrawlSite(p);

            var pages = crawler.CrawlingSession.CrawledPages.ToDictionary(x => x.Path);
            Assert.Equal(new[] { "/a", "/private", "/robots.txt", "/sitemap.xml" }, pages.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal(EnumPageType.XmlSitemap, pages["/sitemap.xml"].PageType);
            // /a is reached through robots.txt and then the sitemap, which gives it depth 2.
            Assert.Equal(2, pages["/a"].CrawlingDepth);
            Assert.Equal((HttpStatusCode)NonExploredReason.BlockedByRobotsTxt, pages["/private"].StatusCode);
        }

        [Fact]
        public void CrawlSite_EndsAtTheUrlLimit()
        {
            var crawler = IocContainer.GetSiteCrawler();
            var p = Params("/n/1");
            // The URL limit is the only thing that ends this crawl of the endless /n/ chain.
            p.MaximumNumberOfUrls = 3;

            crawler.CrawlSite(p);

            Assert.Equal(3, crawler.FetchedItemsConsumingLimit);
            // robots.txt is excluded from the count, so exactly three pages are counted against
            // the limit.
            Assert.Equal(3, crawler.CrawlingSession.CrawledPages.Count(x => x.PageType != EnumPageType.RobotsTxt));
            Assert.Equal(CompletionReason.MaximumPagesLimitReached, crawler.CrawlingSession.CompletionReason);
        }

        [Fact]
        public void Stop_EndsTheCrawlAsStoppedByTheUser()
        {
            var crawler = IocContainer.GetSiteCrawler();
            bool stopped = false;
            crawler.Stopped += (s, e) => stopped = true;
            // The crawl is stopped from inside the FetchedList event as soon as a fetched batch
            // holds any page other than robots.txt. CrawlSite then returns with exactly one page
            // fetched.
            crawler.FetchedList += (s, e) => { if (e.Item.Any(f => f.CrawledPage.PageType != EnumPageType.RobotsTxt)) crawler.Stop(); };

            crawler.CrawlSite(Params("/n/1"));

            Assert.True(stopped);
            Assert.Equal(CrawlerStatusEnum.Stopped, crawler.CrawlerStatus);
            Assert.Equal(1, crawler.FetchedPages);
            Assert.Equal(CompletionReason.StoppedByUser, crawler.CrawlingSession.CompletionReason);
        }
    }
}
