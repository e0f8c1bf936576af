/*
 * XML sitemaps: the crawled pages exported as a sitemap, and sitemaps validated against the
 * shipped schemas and the per-URL rules.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using Xunit;

namespace BrameVel.Tests.BL
{
    /// <summary>
    /// Classes in the same xUnit collection do not run in parallel with each other, so this class's
    /// use of the crawled site and the database waits for the other DBBuilder tests.
    /// </summary>
    [Collection("DBBuilder")]
    public class XmlSitemapsTests : IClassFixture<CrawledSite>
    {
        /// <summary>
        /// The crawled site is made once for the whole class through IClassFixture, and every test
        /// here reads the same pages.
        /// </summary>
        private readonly CrawledSite site;

        public XmlSitemapsTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void ExportPagesToXmlSitemap_WritesPagesWithPriorities_AndTheFileValidates()
        {
            // A GUID in the name keeps concurrent or repeated runs from sharing a file, and the
            // finally block deletes it.
            string file = Path.Combine(Path.GetTempPath(), "bv-sitemap-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // Home page 1.0, first level 0.8, second level 0.6: the assertion below only needs
                // home to rank above the other two pages.
                var options = new XmlSitemapExportOptions { FilePath = file, Comment = "test", AddPriority = true, PriorityHomePage = 1.0M, PriorityLevel1st = 0.8M, PriorityLevel2nd = 0.6M };
                var pages = site.Pages.Where(p => p.Path == "/it" || p.Path == "/" || p.Path == "/dup").ToList();
                // The pages are ordered in place before export, and the expected loc order below
                // is root, /dup, /it.
                XmlSitemapExportOptions.OrderPagesToExport(false, false, pages);
                // Empty dictionaries for images and links, so each url entry holds only its loc
                // and priority.
                XmlSitemapManager.ExportPagesToXmlSitemap(pages, options, new Dictionary<Uri, List<ImgDescriptor>>(), new Dictionary<Uri, List<ImgDescriptor>>(),
                    new Dictionary<Uri, List<LinkDescriptor>>(), new Dictionary<Uri, List<LinkDescriptor>>());

                string xml = File.ReadAllText(file);
                XNamespace ns = "http://www.sitemaps.org/schemas/sitemap/0.9";
                var urls = XDocument.Parse(xml).Descendants(ns + "url").ToList();
                Assert.Equal(new[] { site.Root.ToString(), site.Root + "dup", site.Root + "it" }, urls.Select(u => u.Element(ns + "loc").Value));
                var priorities = urls.Select(u => decimal.Parse(u.Element(ns + "priority").Value, System.Globalization.CultureInfo.InvariantCulture)).ToList();
                // /dup and /it are both linked from the home page and sit one level below it, so
                // they share a priority lower than home's. On failure, the message lists the
                // priorities found.
                Assert.True(priorities[0] > priorities[1] && priorities[1] == priorities[2], string.Join(" ", priorities));

                var validator = new XmlValidatorHelper();
                // The XML text is passed together with a CrawledPage that describes it and with
                // its own address under the site root, so locs are checked against the site's
                // authority.
                validator.Validate(xml, SitemapPage(xml), new Uri(site.Root, "/sitemap.xml"));
                Assert.Equal(0, validator.CntErrors);
                // Three url entries were exported, so three locs are counted and none fail
                // validation.
                Assert.Equal(3, validator.CntLocs);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Validate_ReportsSchemaErrorsAndLocsOutOfTheSitemapAuthority()
        {
            // Two faults: a priority of 2 lies outside the sitemap schema's 0.0 to 1.0 range, and
            // the second loc is on a host other than the sitemap's.
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">" +
                         "<url><loc>" + site.Root + "a</loc><priority>2</priority></url>" +
                         "<url><loc>http://elsewhere.test/b</loc></url></urlset>";

            // Issue handlers run as the validator finds each issue; the test waits for both kinds.
            var issues = new ConcurrentQueue<SitemapValidationDescriptor.EnumIssueType>();
            var validator = new XmlValidatorHelper();
            // A thread-safe queue gathers the issue types, because the handler may run while the
            // test thread is reading the queue.
            validator.ValidationIssue += (s, e) => issues.Enqueue(((SitemapValidationDescriptor)e.Item).IssueType);
            validator.Validate(xml, SitemapPage(xml), new Uri(site.Root, "/sitemap.xml"));

            // SpinUntil returns false if 180 seconds pass without both issue kinds, and the
            // failure message then lists the issues seen.
            Assert.True(SpinWait.SpinUntil(() => issues.Contains(SitemapValidationDescriptor.EnumIssueType.SchemaValidation)
                && issues.Contains(SitemapValidationDescriptor.EnumIssueType.OutOfDomainAuth), TimeSpan.FromSeconds(180)), string.Join(" ", issues));
            // At least one error is counted for each of the two faults.
            Assert.True(validator.CntErrors >= 2);
        }

        /// <summary>
        /// This is an unsaved page in the fixture's session that stands for the sitemap file; Bytes
        /// is the string's character count.
        /// </summary>
        private CrawledPage SitemapPage(string xml)
        {
            return new CrawledPage { Session = site.Session, Path = "/sitemap.xml", ContentType = "application/xml", CharacterSet = "utf-8", StatusCode = System.Net.HttpStatusCode.OK, PageType = EnumPageType.XmlSitemap, Bytes = xml.Length };
        }
    }
}
