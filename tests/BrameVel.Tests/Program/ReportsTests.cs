/*
 * The site analysis reports, through the program's own commands on a small site of their own
 * (crawled once through Crawl › New crawl): each report opens from its Site analysis menu item on
 * the crawled session and computes its figures from it (images stored, so their sizes are known),
 * and a real click on a link of the HTML suggestions' summary opens that report's tab;
 * readability and links inspection compute through their Compute link (a second Compute of the
 * links inspection leaves none of the first's anchor texts in its pie), data extraction applies an
 * XPath expression, a custom filter made in the editor opens the tabular view filtered, and GA
 * suggestions stay closed to the Community edition. Rep › View stored robots txt lists the
 * robots.txt of a linked host that does not resolve with its status. A page selected in the
 * international suggestions' grid shows in the plain text and HTML panes, brought forward by a
 * click on their tabs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.Images;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Tools;
using HtmlWindow = BrameVel.WinFormGui.Tools.HtmlWindow;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class ReportsTests : IClassFixture<ProgramHost>, IClassFixture<ReportsTests.ReportsSite>
    {
        private readonly ProgramHost program;

        /// <summary>
        /// xUnit builds this class again for every test while both fixtures live for the whole
        /// class, so the variable is set again each time to the same root. Crawled, Readability,
        /// LinksInspection and DataExtraction read that root back from it.
        /// </summary>
        public ReportsTests(ProgramHost program, ReportsSite site)
        {
            this.program = program;
            // the program's domain finds the site's address here
            Environment.SetEnvironmentVariable("BV_REPORTS_SITE", site.Root.ToString());
        }

        /// <summary>The reports' site on loopback: duplicate titles, a title too wide, parameters, view state, images, hreflang, a link to a host that does not resolve.</summary>
        public sealed class ReportsSite : IDisposable
        {
            /// <summary>
            /// Page reads Root through this field, so pages can only be built once the constructor
            /// has assigned it. Requests come only when a crawl runs, which is after that.
            /// </summary>
            private readonly TestSite site;

            public Uri Root { get { return site.Root; } }

            public ReportsSite()
            {
                site = new TestSite(Serve);
            }

            /// <summary>
            /// Wraps a head and a body in a UTF-8 document, e.g.
            /// Html("&lt;title&gt;p&lt;/title&gt;", "x") puts the title inside head and "x" inside
            /// body.
            /// </summary>
            private static string Html(string head, string body)
            {
                return "<!DOCTYPE html><html><head><meta charset=\"utf-8\">" + head + "</head><body>" + body + "</body></html>";
            }

            private string Page(string path)
            {
                // Only / and /it add these two alternates. That is why the international report's
                // WithHRefLang paths are exactly those two.
                string hreflang = "<link rel=\"alternate\" hreflang=\"en\" href=\"" + Root + "\"><link rel=\"alternate\" hreflang=\"it\" href=\"" + Root + "it\">";
                // Paths are matched on AbsolutePath, so a query string never changes which page is
                // served.
                switch (path)
                {
                    // The home page has a description, the English text, the only image with an
                    // alt and eight links. One of them, /missing, falls to the 404 default, and
                    // the &amp; in the query link decodes to the /p?a=1&b=2&c=3 that
                    // UrlSuggestions expects.
                    case "/":
                        return Html("<title>Home</title><meta name=\"description\" content=\"Our home page\">" + hreflang,
                            "<h1>Welcome</h1><p>" + BL.CrawledSite.EnglishText + "</p><img src=\"/img/a.png\" alt=\"a\">" +
                            "<a href=\"/about\">about</a> <a href=\"/UPPER.html\">u</a> <a href=\"/Products.html\">p</a> <a href=\"/p?a=1&amp;b=2&amp;c=3\">q</a> " +
                            "<a href=\"/vs\">vs</a> <a href=\"/it\">it</a> <a href=\"/team\">team</a> <a href=\"/missing\">m</a>");
                    // It reuses the title Home, so the duplicate-titles report pairs it with /. It
                    // has no description, and it links to the host that does not resolve, which
                    // gives the stored robots.txt its second row.
                    case "/about":
                        return Html("<title>Home</title>", "<h1>About</h1><a href=\"/\">home</a> <a href=\"http://nohost.invalid/x\">x</a>");
                    // The Italian page links back to /, which is why LinksInspection expects /it
                    // among the pages linking home.
                    case "/it":
                        return Html("<title>Casa</title><meta name=\"description\" content=\"Casa\">" + hreflang, "<h1>Casa</h1><p>" + BL.CrawledSite.ItalianText + "</p><a href=\"/\">home</a>");
                    // Base64 of 3000 bytes is 3000 / 3 × 4 = 4000 characters, a large view state
                    // field for the performance report.
                    case "/vs":
                        return Html("<title>View state</title>", "<form><input type=\"hidden\" name=\"__VIEWSTATE\" id=\"__VIEWSTATE\" value=\"" +
                            Convert.ToBase64String(new byte[3000]) + "\"></form><a href=\"/\">home</a>");
                    // The title is "Team" plus 9 × 13 characters of " and our team", 121
                    // characters in all. The six img tags have no alt, so with the home page's
                    // image the inspection finds 7 tags, and only / has an alt.
                    case "/team":
                        return Html("<title>Team" + string.Concat(Enumerable.Repeat(" and our team", 9)) + "</title>", string.Concat(Enumerable.Range(0, 6).Select(i => "<img src=\"/img/t" + i + ".png\">")) + "<a href=\"/\">home</a>");
                    case "/UPPER.html":
                    case "/Products.html":
                    case "/p":
                        // The title is the path without its slash, so "/UPPER.html" gives
                        // "UPPER.html". Each title here is unique, so none of them joins the
                        // duplicate titles. "/p" also serves the query link, since the query is
                        // not part of AbsolutePath.
                        return Html("<title>" + path.Substring(1) + "</title>", "<a href=\"/\">home</a>");
                    default:
                        // Null here becomes a 404 in Serve, which is what /missing gets.
                        return null;
                }
            }

            private void Serve(HttpListenerContext context)
            {
                var response = context.Response;
                string path = context.Request.Url.AbsolutePath;
                byte[] bytes;
                // Any path under /img/ gets the same eight bytes, whatever the file name. That is
                // why each stored image has size 8 in the images test.
                if (path.StartsWith("/img/", StringComparison.Ordinal))
                {
                    response.ContentType = "image/png";
                    bytes = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 };
                }
                else
                {
                    string html = Page(path);
                    // A page Page does not know gets status 404 with a short plain body instead of
                    // null.
                    response.StatusCode = html == null ? 404 : 200;
                    response.ContentType = "text/html; charset=utf-8";
                    bytes = Encoding.UTF8.GetBytes(html ?? "not here");
                }
                // The length is set before the body is written. Close then completes the response,
                // so the crawler does not wait for more data.
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.Close();
            }

            public void Dispose()
            {
                // xUnit disposes the fixture after the class's last test, which ends the loopback
                // site.
                site.Dispose();
            }
        }

        /// <summary>
        /// Static, so it is shared by every test in the process. It is set only after the crawl's
        /// session is stored, so the first test that opens a report does the crawl and later tests
        /// reuse that session.
        /// </summary>
        private static bool crawled;

        /// <summary>Crawls the reports' site once, through Crawl › New crawl, as a user does.</summary>
        private static void Crawled()
        {
            if (crawled)
                return;
            InApp.Command(CommandType.NewCrawl);
            var form = InApp.Form<NewCrawlForm>();
            var address = InApp.Control<ComboBox>(form, "cmbAddress");
            var fetch = InApp.Control<Button>(form, "btnFetch");
            // The address comes from the environment variable the constructor set, the fixture's
            // Root.
            InApp.Ui(() => address.Text = Environment.GetEnvironmentVariable("BV_REPORTS_SITE"));
            // images stored: the images inspection shows their sizes
            InApp.Ui(() => InApp.Control<CheckBox>(form, "chkStoreImages").Checked = true);
            // The click is queued with Post, so this thread can go on to wait for the fetcher
            // dialog it opens.
            InApp.Post(fetch.PerformClick);
            var crawl = InApp.Form<SiteFetcherDialog>();
            // CanClose on the dialog's controller is taken as the crawl having finished.
            InApp.WaitUntil(() => ((SiteFetcherDialogController)crawl.Controller).CanClose);
            // the session is listed once it is stored; the reports pick it from the list
            InApp.WaitUntil(() => TheApp.Instance.Sessions.Count == 1 && BrameVel.Spider.DB.DBBuilder.UnsavedItems == 0);
            // Reached only after both waits succeed, so a crawl that times out leaves the flag
            // false.
            crawled = true;
        }

        /// <summary>Opens the report from its Site analysis menu item on the crawled session.</summary>
        private static T Report<T>(string menuItem) where T : Form
        {
            // The crawl comes first, so the menu item finds a stored session to report on.
            Crawled();
            InApp.Menu(menuItem);
            return InApp.Form<T>();
        }

        /// <summary>The paths of a report's pages, once the report has computed.</summary>
        private static string[] Paths<TEnum>(Func<List<RepDescr<TEnum>>> reports, TEnum which) where TEnum : struct, IComparable, IConvertible, IFormattable
        {
            RepDescr<TEnum> report = null;
            // This polls until the report with that enum exists. A Reports list that is still null
            // counts as empty rather than throwing, since reports fill in after the form opens.
            InApp.WaitUntil(() => (report = (reports() ?? new List<RepDescr<TEnum>>()).FirstOrDefault(r => r.SuggEnum.Equals(which))) != null);
            return InApp.Ui(() =>
            {
                // A report holds its pages either in List or, when List is null, in the values of
                // Dic, which are flattened into one sequence.
                IEnumerable pages = report.List ?? (IEnumerable)report.Dic.Values.SelectMany(x => x);
                // Items are either CrawledPage or CrawledPageCounter (through its Page); any other
                // type would fail the cast. Distinct and ordinal order make the result comparable
                // to a literal array, with "/" sorting before "/about".
                return pages.Cast<object>().Select(p => p is CrawledPage ? ((CrawledPage)p).Path : ((CrawledPageCounter)p).Page.Path).Distinct().OrderBy(p => p, StringComparer.Ordinal).ToArray();
            });
        }

        /// <summary>Clicks the link a report shows in its empty grid, as a user does.</summary>
        private static void ClickComputeLink(Control form)
        {
            var link = InApp.Control<LinkLabel>(form, "lnkAddFirstItem");
            // Calls the protected OnLinkClicked through reflection with the link's first Link.
            // This raises LinkClicked as a click would, without moving the pointer.
            InApp.Post(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) }));
        }

        private static string[][] Rows(DataGridView grid)
        {
            // Each cell's FormattedValue becomes a string, read on the UI thread. Convert.ToString
            // turns a null value into an empty string.
            return InApp.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToArray()).ToArray());
        }

        [Fact]
        public void HtmlSuggestions_ReportTheSharedTitle_AndThePageWithoutDescription()
        {
            program.Run(() =>
            {
                var controller = (HtmlSuggestionsFormController)Report<HtmlSuggestionsForm>("miHtmlSuggestions").Controller;

                // Both pages share the title Home; no other title repeats.
                Assert.Equal(new[] { "/", "/about" }, Paths(() => controller.Reports, HtmlSuggEnum.TitleDupes));
                Assert.Contains("/about", Paths(() => controller.Reports, HtmlSuggEnum.MissingDescr));
                // The home page has a description, so it must not be listed as missing one.
                Assert.DoesNotContain("/", Paths(() => controller.Reports, HtmlSuggEnum.MissingDescr));
                // Only /team's 121-character title is reported as truncated.
                Assert.Equal(new[] { "/team" }, Paths(() => controller.Reports, HtmlSuggEnum.TruncatedTitles));
            });
        }

        [Fact]
        public void HtmlSuggestions_AClickOnASummaryLink_OpensItsReportsTab()
        {
            program.Run(() =>
            {
                // a main window large enough to show the summary grid's rows
                InApp.Ui(() => InApp.Window.Bounds = new System.Drawing.Rectangle(0, 0, 1280, 1000));
                var form = Report<HtmlSuggestionsForm>("miHtmlSuggestions");
                var grid = InApp.Control<DataGridView>(form, "gridSummary");
                var tabs = InApp.Control<TabControl>(form, "tabControlTitle");
                // Waits until the first summary row is on screen and the controller has stopped
                // loading, so the click lands on a drawn link.
                InApp.WaitUntil(() => grid.Rows.Count > 0 && grid.Rows[0].Displayed && !((HtmlSuggestionsFormController)form.Controller).LoadingData);
                var row = InApp.Ui(() => grid.Rows[0]);
                // The summary item bound to the row names the tab page its link should bring
                // forward.
                var tab = InApp.Ui(() => ((SuggestionSummaryItem)row.DataBoundItem).TabPage);

                SessionScreenTests.Click(grid, InApp.Ui(() =>
                {
                    // ContentBounds is relative to the cell, so the cell's display origin is
                    // added. For example, a cell at X 100 with the link at X 4 and width 60 gives
                    // grid X 134, which is then turned into screen coordinates.
                    int column = grid.Columns["colSummaryDescription"].Index;
                    var cell = grid.GetCellDisplayRectangle(column, row.Index, false);
                    var link = row.Cells[column].ContentBounds;
                    return grid.PointToScreen(new System.Drawing.Point(cell.X + link.X + link.Width / 2, cell.Y + link.Y + link.Height / 2));
                }));
                // Success is the tab control selecting the summary item's tab page.
                InApp.WaitUntil(() => tabs.SelectedTab == tab);
            });
        }

        [Fact]
        public void UrlSuggestions_ReportTheParameters_AndOnlyAnAllUpperCaseFileName()
        {
            program.Run(() =>
            {
                var controller = (UrlSuggestionsFormController)Report<UrlSuggestionsForm>("miUrlSuggestions").Controller;

                // Only the query link carries parameters; three of them are enough for the report
                // here.
                Assert.Equal(new[] { "/p?a=1&b=2&c=3" }, Paths(() => controller.Reports, UrlSuggEnum.QsTooManyParams));
                // Products.html has lower-case letters, so only UPPER.html is reported.
                Assert.Equal(new[] { "/UPPER.html" }, Paths(() => controller.Reports, UrlSuggEnum.UpperCaseFileName));
            });
        }

        [Fact]
        public void PerfSuggestions_ReportTheViewStateAndTheImagesOverTheThresholds()
        {
            program.Run(() =>
            {
                var controller = (PerfSuggestionsFormController)Report<PerfSuggestionsForm>("miPerformanceSuggestions").Controller;

                // The 4000-character view state is on /vs alone.
                Assert.Equal(new[] { "/vs" }, Paths(() => controller.Reports, PerfSuggEnum.ViewStateSize));
                // /team's six images make it the only page reported for its number of unique
                // images.
                Assert.Equal(new[] { "/team" }, Paths(() => controller.Reports, PerfSuggEnum.UniqueImgsNr));
            });
        }

        [Fact]
        public void InternationalSuggestions_SplitThePagesWithAndWithoutHRefLang()
        {
            program.Run(() =>
            {
                var controller = (InternationalSuggestionsFormController)Report<InternationalSuggestionsForm>("miInternationalSuggestions").Controller;

                Assert.Equal(new[] { "/", "/it" }, Paths(() => controller.Reports, InterSuggEnum.WithHRefLang));
                // Contains, not Equal, since several pages lack hreflang and only /about's
                // presence is checked.
                Assert.Contains("/about", Paths(() => controller.Reports, InterSuggEnum.WithoutHRefLang));
            });
        }

        [Fact]
        public void ImagesInspection_ListsEachImageTag_WithItsPageAltAndStoredSize()
        {
            program.Run(() =>
            {
                var form = Report<ImagesInspectorForm>("miImagesInspection");
                ImageFinder finder = null;
                // the finder is made as the load begins and has computed once the load ends
                InApp.WaitUntil(() => (finder = (ImageFinder)InApp.Field(form.Controller, "imgFinder")) != null && !((ImagesInspectorFormController)form.Controller).LoadingData);

                // 7 is one image on / plus six on /team.
                Assert.Equal(7, InApp.Ui(() => finder.ImagesFound.Count));
                // DicImagesByAltPresence[true] holds the images that have an alt: only home's
                // a.png.
                Assert.Equal(new[] { "/" }, InApp.Ui(() => finder.DicImagesByAltPresence[true].Select(i => i.SourcePage.Path).ToArray()));
                // Each stored image has the eight bytes Serve sends for every /img/ path.
                Assert.All(InApp.Ui(() => finder.UniqueImages.Select(i => i.ImgBytes).ToArray()), size => Assert.Equal(8, size));
            });
        }

        [Fact]
        public void Readability_ComputeLink_ScoresTheEnglishHomePage()
        {
            program.Run(() =>
            {
                var form = Report<ReadabilityForm>("miReadability");
                var grid = InApp.Control<DataGridView>(form, "grid");
                // as a user sees it: the session's pages are loaded before Compute is clicked
                InApp.WaitUntil(() => InApp.Field(form.Controller, "pagesList") != null && !((ReadabilityFormController)form.Controller).LoadingData);
                ClickComputeLink(form);
                InApp.WaitUntil(() => grid.Rows.Count > 0);

                // The home row is the one whose first cell is the site's root address.
                string[] home = Rows(grid).First(r => r[0] == Environment.GetEnvironmentVariable("BV_REPORTS_SITE"));
                // The home page carries the English text, so its row names English.
                Assert.Contains("English", home);
            });
        }

        [Fact]
        public void LinksInspection_ComputeLink_FindsThePagesLinkingToTheUrl()
        {
            program.Run(() =>
            {
                var form = Report<LinksInspectorForm>("miLinksInspection");
                var controller = (LinksInspectorFormController)form.Controller;
                // as a user sees it: the session's pages are loaded before Compute is clicked (a
                // compute before the load finds no pages and fails)
                InApp.WaitUntil(() => InApp.Field(controller, "pagesList") != null && !controller.LoadingData);
                var types = InApp.Control<ComboBox>(form, "cmbUrlMatchType");
                // The match types, in this order. Index 2, URL exact, is the one the
                // second-compute test selects.
                Assert.Equal(new[] { "Domain exact", "Domain", "URL exact", "URL partial", "Exclude domain", "Exclude domain exact", "All links" }, InApp.Ui(() => types.Items.Cast<object>().Select(types.GetItemText).ToArray()));
                // The root is matched with the combo box's default type, and the text box is
                // filled before the Compute link is clicked.
                InApp.Ui(() => InApp.Control<TextBox>(form, "txtUrlToMatch").Text = Environment.GetEnvironmentVariable("BV_REPORTS_SITE"));
                ClickComputeLink(form);
                InApp.WaitUntil(() => controller.LinkFinder != null && controller.LinkFinder.LinksFound != null && controller.LinkFinder.LinksFound.Count > 0);

                // Links whose target path is "/" are reduced to the paths of their source pages.
                string[] toHome = InApp.Ui(() => controller.LinkFinder.LinksFound.Where(l => l.Url.AbsolutePath == "/").Select(l => l.SourcePage.Path).ToArray());
                Assert.Contains("/about", toHome);
                Assert.Contains("/it", toHome);
                // The home page has no link to itself.
                Assert.DoesNotContain("/", toHome);
            });
        }

        [Fact]
        public void LinksInspection_ASecondCompute_LeavesNoSliceOfTheFirstInTheAnchorTextPie()
        {
            program.Run(() =>
            {
                var form = Report<LinksInspectorForm>("miLinksInspection");
                var controller = (LinksInspectorFormController)form.Controller;
                InApp.WaitUntil(() => InApp.Field(controller, "pagesList") != null && !controller.LoadingData);
                // The pie control is a private field of the form, read through InApp.Field.
                var pie = (Control)InApp.Field(form, "pieAnchorText");
                var compute = InApp.Control<Button>(form, "btnCompute");
                string site = Environment.GetEnvironmentVariable("BV_REPORTS_SITE");
                var slices = new List<int>();
                // the site's links, many anchor texts; then, by URL exact, the one link to /about
                foreach (string url in new[] { site, site + "about" })
                {
                    // The current breakdown object is kept, so the wait below can tell when a
                    // compute has replaced it.
                    object before = InApp.Ui(() => InApp.Field(pie, "breakDown"));
                    InApp.Ui(() => InApp.Control<TextBox>(form, "txtUrlToMatch").Text = url);
                    InApp.Post(compute.PerformClick);
                    // A new breakdown and an enabled Compute button together mark that compute as
                    // finished.
                    InApp.WaitUntil(() => InApp.Field(pie, "breakDown") != before && compute.Enabled);
                    // Slices are counted through the chart's private fields: the length of the pie
                    // chart's texts list.
                    slices.Add(InApp.Ui(() => ((IList)InApp.Field(InApp.Field(InApp.Field(pie, "zgc"), "pieChart"), "texts")).Count));
                    // After the first compute, URL exact is chosen, so the second compute matches
                    // only root + "about".
                    InApp.Ui(() => InApp.Control<ComboBox>(form, "cmbUrlMatchType").SelectedIndex = 2);
                }

                // The first compute sees many anchor texts (about, u, p, q, home and more), so it
                // gives more than one slice.
                Assert.True(slices[0] > 1, "the first compute shows " + slices[0] + " slices");
                // Only the home page links to /about, with the text "about", so only one slice may
                // remain.
                Assert.Equal(1, slices[1]);
            });
        }

        /// <summary>Clicks the tool strip item of that name on the form.</summary>
        private static void ClickItem(Control form, string name)
        {
            var item = InApp.Item(form, name);
            // The tool strip item's click is queued on the UI thread rather than run from the test
            // thread.
            InApp.Post(item.PerformClick);
        }

        [Fact]
        public void DataExtraction_AnXPathExpression_GivesItsColumnForEachPage()
        {
            program.Run(() =>
            {
                var form = Report<DataExtractionForm>("miDataExtraction");
                // A new expression must exist before its value box becomes enabled.
                ClickItem(form, "tsmiNew");
                var value = InApp.Control<TextBox>(form, "txtExpressionValue");
                InApp.WaitUntil(() => value.Enabled);
                InApp.Ui(() => value.Text = "//h1");
                // Applying the expression fills dgResults with one row per page.
                ClickItem(form, "tsApplyExpression");
                var grid = InApp.Control<DataGridView>(form, "dgResults");
                InApp.WaitUntil(() => grid.Rows.Count > 0);

                string root = Environment.GetEnvironmentVariable("BV_REPORTS_SITE");
                // Columns are URL, title and the XPath result. Single also checks that the home
                // page appears exactly once.
                Assert.Equal(new[] { root, "Home", "Welcome" }, Rows(grid).Single(r => r[0] == root));
                // /about also has the title Home, and its h1 gives About.
                Assert.Equal(new[] { root + "about", "Home", "About" }, Rows(grid).Single(r => r[0] == root + "about"));
            });
        }

        [Fact]
        public void CustomFilter_MadeInTheEditor_OpensTheTabularViewFiltered()
        {
            program.Run(() =>
            {
                var form = Report<FilterCustomForm>("miCustomFilter");
                ClickItem(form, "newFilterToolStripMenuItem");
                // A condition is added to the new filter; its value is typed once the value box is
                // enabled.
                ClickItem(form, "btnAddNew");
                var value = InApp.Control<TextBox>(form, "txtValue");
                InApp.WaitUntil(() => value.Enabled);
                InApp.Ui(() => value.Text = "Home");
                ClickItem(form, "btnUpdate");
                // Applying the filter opens the tabular view, whose grid rows are bound to
                // CrawledPage items.
                ClickItem(form, "tsApplyFilterButton");
                var tabular = InApp.Form<ViewTabularForm>();
                var grid = InApp.Control<DataGridView>(tabular, "dataGrid");
                InApp.WaitUntil(() => grid.Rows.Count > 0);

                // The expected rows are exactly the two pages titled Home.
                Assert.Equal(new[] { "/", "/about" }, InApp.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => ((CrawledPage)r.DataBoundItem).Path).OrderBy(p => p, StringComparer.Ordinal).ToArray()));
            });
        }

        [Fact]
        public void StoredRobotsTxt_ListsTheUnresolvedHostsFile_WithItsStatus()
        {
            program.Run(() =>
            {
                var grid = InApp.Control<DataGridView>(Report<ViewRobotsTxtForm>("miViewStoredRobotsTxt"), "grid");
                // Two rows are expected: the loopback site's robots.txt and the one of the host
                // that does not resolve.
                InApp.WaitUntil(() => grid.Rows.Count == 2);
                string[] failed = Rows(grid)[1];
                Assert.Equal("http://nohost.invalid", failed[0]);
                // The third column holds the status the program stored for the failed fetch.
                Assert.Equal("-11", failed[2]);
            });
        }

        [Fact]
        public void InternationalSuggestions_APageSelectedInAGrid_ShowsInThePlainTextAndHtmlPanes()
        {
            program.Run(() =>
            {
                var form = Report<InternationalSuggestionsForm>("miInternationalSuggestions");
                var tabs = InApp.Control<TabControl>(form, "tabControl");
                var tab = InApp.Control<TabPage>(form, "tabWithHRefLang");
                var grid = InApp.Control<DataGridView>(tab, "grid");
                InApp.WaitUntil(() => grid.Rows.Count > 0);
                // The tab holding the grid is brought forward before a cell is made current.
                InApp.Ui(() => tabs.SelectedTab = tab);
                // Making a cell of /it's row current selects that page for the panes.
                InApp.Ui(() => grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((CrawledPage)r.DataBoundItem).Path == "/it").Cells[2]);

                var text = PanesTests.Pane<PlainTextWindow>(form);
                // The pane's tab is clicked as a user would, so the pane becomes visible and loads
                // the page.
                SessionScreenTests.ClickTab(text);
                InApp.WaitUntil(() => text.Visible && InApp.Control<TextBox>(text, "textBox").Text.Contains("Casa"), true, 60);
                // the text shows in lines, in a box that fills the pane under the search panel
                var box = InApp.Control<TextBox>(text, "textBox");
                var search = InApp.Control<SearchPanel>(text, "searchPanel");
                // The text must span more than one line with a vertical scroll bar, sit below the
                // search panel and reach to within 20 pixels of the pane's bottom.
                Assert.True(InApp.Ui(() => box.Multiline && box.ScrollBars == ScrollBars.Vertical && box.GetLineFromCharIndex(box.TextLength - 1) > 0
                    && box.Top > search.Bottom && box.Bottom <= text.ClientSize.Height && box.Bottom > text.ClientSize.Height - 20));
                var html = PanesTests.Pane<HtmlWindow>(form);
                SessionScreenTests.ClickTab(html);
                // The HTML pane's editor must show /it's markup, including its h1.
                InApp.WaitUntil(() => html.Visible && InApp.Control<Control>(html, "textEditor").Text.Contains("<h1>Casa</h1>"), true, 60);
            });
        }

        [Fact]
        public void GASuggestions_AreClosedToTheCommunityEdition()
        {
            // Only the main window's menu item is checked: it must be disabled in this edition.
            program.Run(() => Assert.False(InApp.Ui(() => InApp.Item(InApp.Window, "miGASuggestions").Enabled)));
        }
    }
}
