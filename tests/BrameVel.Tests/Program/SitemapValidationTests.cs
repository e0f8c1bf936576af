/*
 * The validation pane for an XML sitemap, through the program's own commands: a new crawl whose
 * start address is a sitemap puts it in the crawl tab's tree, and the validation pane lists the
 * sitemap's issue with its line, position and count as the grid formats them (Mono's binding read
 * the rows, which are SitemapValidationDescriptor, with the columns of the empty list's type), in a
 * row that lies within the pane, below its toolbar. The Community edition's crawl keeps no body of
 * a non-HTML page, so the rows with a place in the text are checked on the validator the pane runs:
 * each one's position is the 1-based one of the '<' that Show in code highlights from.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui.Tools;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class SitemapValidationTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public SitemapValidationTests(ProgramHost program)
        {
            this.program = program;
        }

        /// <summary>Two urls, the first with a priority out of range, the second on another host.</summary>
        private static string Sitemap(Uri root)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">\n" +
                   "  <url>\n    <loc>" + root + "a.html</loc>\n    <priority>7</priority>\n  </url>\n" +
                   "  <url>\n    <loc>http://elsewhere.test/b.html</loc>\n  </url>\n</urlset>\n";
        }

        private static Uri site;

        /// <summary>The site, served in the program's domain from the first call on.</summary>
        private static Uri Site()
        {
            if (site != null)
                return site;
            return site = new TestSite(context =>
            {
                string path = context.Request.Url.AbsolutePath;
                string body = path == "/sitemap.xml" ? Sitemap(new Uri(context.Request.Url, "/")) : "";
                if (path != "/sitemap.xml")
                    context.Response.StatusCode = 404;
                context.Response.ContentType = path == "/sitemap.xml" ? "application/xml" : "text/plain";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }).Root;
        }

        [Fact]
        public void ValidationPane_ListsTheSitemapsIssueWithItsLinePositionAndCount()
        {
            program.Run(() =>
            {
                var crawl = PanesTests.Crawl(new Uri(Site(), "/sitemap.xml"));
                var pane = PanesTests.Pane<ValidationWindow>(crawl);
                var rows = InApp.Control<DataGridView>(pane, "dataGrid");
                PanesTests.SelectPage(crawl, "/sitemap.xml");
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                InApp.WaitUntil(() => rows.Rows.Count == 1);

                // the row as the grid shows it: the crawl keeps no body of an XML page, so the
                // sitemap has one error, of the whole file, with no line or position and count 1
                var cells = InApp.Ui(() => new[] { "colFirstOccurrenceLineNumber", "colFirstOccurrenceLinePosition", "colCount", "colMessage" }
                    .Select(c => Convert.ToString(rows.Rows[0].Cells[c].FormattedValue)).ToArray());
                var item = InApp.Ui(() => (SitemapValidationDescriptor)rows.Rows[0].DataBoundItem);
                Assert.Equal(new[] { "", "", "1", item.Message }, cells);
                Assert.Equal(SitemapValidationDescriptor.EnumIssueType.XmlValidationException, item.IssueType);
                // the row lies in the pane, below its toolbar
                Assert.True(InApp.Ui(() => pane.RectangleToScreen(pane.ClientRectangle).Contains(rows.RectangleToScreen(rows.GetRowDisplayRectangle(0, true)))), "the row lies outside the pane");
            });
        }

        [Fact]
        public void Validator_PlacesTheRowsOfTheSitemapsElementsAtTheirOpeningBracket()
        {
            Uri root = new Uri("http://127.0.0.1:8/");
            string xml = Sitemap(root);
            var page = new CrawledPage { Path = "/sitemap.xml", ContentType = "application/xml", CharacterSet = "utf-8", StatusCode = System.Net.HttpStatusCode.OK, PageType = EnumPageType.XmlSitemap, Bytes = xml.Length };
            var issues = new ConcurrentQueue<SitemapValidationDescriptor>();
            var validator = new XmlValidatorHelper();
            validator.ValidationIssue += (s, e) => issues.Enqueue((SitemapValidationDescriptor)e.Item);
            validator.Validate(xml, page, new Uri(root, "/sitemap.xml"));
            // issue handlers run on pool threads
            Assert.True(SpinWait.SpinUntil(() => issues.Any(i => i.IssueType == SitemapValidationDescriptor.EnumIssueType.InfoValidationCompleted), TimeSpan.FromSeconds(60)));

            // Show in code starts at the position less 1: the '<' of the loc, and of the end tag
            // where the wrong priority is found
            string[] lines = xml.Split('\n');
            Func<SitemapValidationDescriptor.EnumIssueType, string> at = type =>
            {
                var row = issues.Single(i => i.IssueType == type);
                return lines[row.FirstOccurrenceLineNumber - 1].Substring(row.FirstOccurrenceLinePosition - 1);
            };
            Assert.StartsWith("<loc>http://elsewhere.test/", at(SitemapValidationDescriptor.EnumIssueType.OutOfDomainAuth));
            Assert.StartsWith("</priority>", at(SitemapValidationDescriptor.EnumIssueType.SchemaValidation));
        }
    }
}
