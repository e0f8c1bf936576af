/*
 * Crawls run from the program's menus as a user runs them, on one program that has crawled the test
 * site once from Crawl › New crawl session: the options of the dialog reach the crawl, the sitemap
 * of the crawl gives the start page the home priority, File › Manage sessions crawls again and
 * renames (refused while a tab holds the session), and Tools › Administered sites asks the checker
 * before it checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BrameVel.BL.Descriptors;
using BrameVel.Tests.BL;
using BrameVel.Spider.Links;
using BrameVel.BL.Sites;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    /// <summary>The program, after one crawl of the test site from Crawl › New crawl session.</summary>
    public sealed class CrawledProgram : IDisposable
    {
        /// <summary>
        /// The one host that every test of CrawlTests shares; it has already run the crawl from the
        /// menu when the first test starts.
        /// </summary>
        public ProgramHost Program { get; private set; }

        public CrawledProgram()
        {
            // xUnit builds this fixture once, before the class's first test, so the static first
            // session below is set before any test reads it.
            Program = new ProgramHost();
            Program.Run(CrawlTests.CrawlFromTheMenu);
        }

        public void Dispose()
        {
            // Runs after the class's last test; everything the tests opened or crawled stays in
            // this host until then.
            Program.Dispose();
        }
    }

    /// <summary>
    /// The four tests share one program, and xUnit does not fix their order. The rename test closes
    /// the first crawl's tab and renames its session, and no other test reads that tab or that
    /// name.
    /// </summary>
    public class CrawlTests : IClassFixture<CrawledProgram>
    {
        /// <summary>The session of the first crawl, in the program's domain.</summary>
        private static CrawlingSession first;

        private readonly ProgramHost program;

        /// <summary>
        /// xUnit passes in the fixture instance, so each test runs against the program that
        /// CrawledProgram started.
        /// </summary>
        public CrawlTests(CrawledProgram crawled)
        {
            program = crawled.Program;
        }

        /// <summary>Crawl › New crawl session with depth 1, an extra disallow path and no external links.</summary>
        public static void CrawlFromTheMenu(Uri site)
        {
            InApp.Command(CommandType.NewCrawl);
            var dialog = InApp.Form<NewCrawlForm>();
            InApp.Ui(() =>
            {
                // the Community caps
                Assert.Equal(500, dialog.Controls.Find("nudMaxUrlNumber", true).OfType<NumericPicker>().Single().Maximum);
                // The caps are read before any value is set: the crawl allows at most 500 URLs and
                // 2 threads.
                Assert.Equal(2, dialog.Controls.Find("nudMaxThreads", true).OfType<NumericPicker>().Single().Maximum);
                dialog.Controls.Find("cmbAddress", true)[0].Text = site.ToString();
                // Depth 1 with start page at depth 0, the extra disallow path and no external
                // links are the three options that NewCrawl_TheOptionsOfTheDialogReachTheCrawl
                // checks.
                dialog.Controls.Find("nudMaxCrawlDepth", true).OfType<NumericPicker>().Single().Value = 1;
                dialog.Controls.Find("txtAdditionalDisallowPaths", true)[0].Text = "/dup";
                ((CheckBox)dialog.Controls.Find("chkCrawlExternalLinks", true)[0]).Checked = false;
            });
            InApp.Post(() => ((Button)dialog.Controls.Find("btnFetch", true)[0]).PerformClick());
            var tab = InApp.Form<SiteFetcherDialog>();
            // Both conditions are needed: the tab must be able to close and the database builder
            // must have no unsaved items, so the session read next holds its stored pages.
            InApp.WaitUntil(() => tab.CanClose && DBBuilder.UnsavedItems == 0);
            // The field is static because the fixture calls this static method, not a test
            // instance.
            first = tab.CrawlSession;
        }

        [Fact]
        public void NewCrawl_TheOptionsOfTheDialogReachTheCrawl()
        {
            program.Run(site =>
            {
                // Pages are grouped by path and the first of each group is kept, so a path
                // recorded twice still yields one key. A missing path makes the indexer throw and
                // fails the test.
                var pages = first.CrawledPages.GroupBy(p => p.Path).ToDictionary(g => g.Key, g => g.First());
                Assert.Equal(1, first.MaximumCrawlDepth);
                Assert.Equal(0, pages["/"].CrawlingDepth);
                Assert.Equal(HttpStatusCode.OK, pages["/it"].StatusCode);
                // Pages the crawl did not explore carry a NonExploredReason cast to a status code.
                // Here /dup is refused by the extra disallow path set in the dialog.
                Assert.Equal((HttpStatusCode)NonExploredReason.BlockedByCustomDisallowCrawlOption, pages["/dup"].StatusCode);
                Assert.Equal((HttpStatusCode)NonExploredReason.BlockedByRobotsTxt, pages["/private"].StatusCode);
            });
        }

        [Fact]
        public void Sitemap_OfTheCrawl_GivesTheStartPageTheHomePriority()
        {
            program.Run(site =>
            {
                // The "N" format gives 32 hex digits without hyphens, so each run writes its own
                // file.
                string file = Path.Combine(Path.GetTempPath(), "bv-sitemap-" + Guid.NewGuid().ToString("N") + ".xml");
                var options = new XmlSitemapExportOptions { FilePath = file, Comment = "test", AddPriority = true, PriorityHomePage = 1.0M, PriorityLevel1st = 0.8M, PriorityLevel2nd = 0.6M };
                // Only the start page (depth 0) and /it (depth 1) are exported, one for each of
                // the home and first-level priorities.
                var pages = first.CrawledPages.Where(p => p.Path == "/" || p.Path == "/it").ToList();
                XmlSitemapManager.ExportPagesToXmlSitemap(pages, options, new Dictionary<Uri, List<ImgDescriptor>>(), new Dictionary<Uri, List<ImgDescriptor>>(),
                    new Dictionary<Uri, List<LinkDescriptor>>(), new Dictionary<Uri, List<LinkDescriptor>>());
                // Sitemap elements live in this namespace; without it Descendants would find no
                // url elements.
                XNamespace ns = "http://www.sitemaps.org/schemas/sitemap/0.9";
                // ToDictionary maps each loc to its priority text and throws if a loc appears
                // twice.
                var priorities = XDocument.Load(file).Descendants(ns + "url").ToDictionary(u => u.Element(ns + "loc").Value, u => u.Element(ns + "priority").Value);
                // The file is deleted before the asserts, so a failing assert leaves no file
                // behind.
                File.Delete(file);
                // The site address ends in a slash, so site + "it" is the /it page's loc. The
                // expected values 1.0 and 0.8 come from the options above.
                Assert.Equal("1.0", priorities[site.ToString()]);
                Assert.Equal("0.8", priorities[site + "it"]);
            });
        }

        [Fact]
        public void ManageSessions_CrawlsAgainIntoTheList_AndRenamesOnceNoTabHoldsTheSession()
        {
            program.Run(site =>
            {
                InApp.Command(CommandType.ManageSessions);
                var form = InApp.Form<ManageSessionsForm>();
                var grid = InApp.Control<DataGridView>(form, "grid");
                var tools = InApp.Control<ToolStrip>(form, "toolStrip");
                // Items are found by name among the strip's own items only; Single fails if none
                // or more than one matches.
                Action<string> click = name => InApp.Post(() => tools.Items.Find(name, false).Single().PerformClick());

                // The expected message is read from the program's resources, so the assert follows
                // the program's own wording.
                var strings = new System.Resources.ResourceManager("BrameVel.WinFormGui.Resources.Strings", typeof(MainForm).Assembly);
                // Closes the one dockable document that holds a SiteFetcherDialog on the given
                // session; Single throws if no document or several hold it.
                Action<CrawlingSession> closeTab = session => InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>()
                    .Single(d => d.Controls.Find("SiteFetcherDialog", true).Cast<SiteFetcherDialog>().Any(f => f.CrawlSession == session)).Close());

                // rename is refused while the crawl tab holds the session
                click("miRenameSession");
                Assert.Contains(strings.GetString("MessageBodyCannotRenameCrawlSession"), Answer(DialogResult.OK));

                // crawl again: the dialog comes filled in, and the new session shows in the list
                click("miCrawlAgain");
                InApp.WaitUntil(() => Application.OpenForms.OfType<NewCrawlForm>().Any(), true, 60);
                var dialog = InApp.Form<NewCrawlForm>();
                // Crawl again reopens the dialog with the first crawl's extra disallow path
                // already filled in.
                InApp.Ui(() => Assert.Equal("/dup", dialog.Controls.Find("txtAdditionalDisallowPaths", true)[0].Text));
                InApp.Post(() => ((Button)dialog.Controls.Find("btnFetch", true)[0]).PerformClick());
                // The new tab is the one whose session exists and differs from the first.
                var tab = InApp.Form<SiteFetcherDialog>(f => f.CrawlSession != null && f.CrawlSession != first);
                InApp.WaitUntil(() => tab.CanClose && DBBuilder.UnsavedItems == 0, true, 70);
                // Two rows means the list shows the fixture's crawl and this one.
                InApp.WaitUntil(() => grid.Rows.Count == 2, true, 40);

                // rename once the tabs are closed: the name is edited and stored
                var again = tab.CrawlSession;
                closeTab(first);
                // Both tabs are closed, because renaming is refused while any tab holds the
                // session.
                closeTab(again);
                // Rename acts on the current cell, so it is set to column 1 of the first session's
                // row.
                InApp.Ui(() => grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.DataBoundItem == first).Cells[1]);
                click("miRenameSession");
                InApp.WaitUntil(() => grid.IsCurrentCellInEditMode, true, 30);
                // EndEdit commits the typed name; the wait that follows covers the save to the
                // database.
                InApp.Ui(() => { grid.EditingControl.Text = "Renamed"; grid.EndEdit(); });
                InApp.WaitUntil(() => DBBuilder.UnsavedItems == 0, true, 50);
                // The name is checked in the database's sessions, not in the grid.
                Assert.Contains(TheApp.Instance.TheDbBuilder.GetAllCrawlingSessions(), s => s.SessionName == "Renamed");
            });
        }

        [Fact]
        public void AdministeredSites_CustomCheck_RefusesAnUnreadableAddress_AndAddsASiteServingTheVerificationFile()
        {
            program.Run(site =>
            {
                InApp.Command(CommandType.AdministeredSites);
                var form = InApp.Form<AdministeredSitesForm>();
                // it opens with its buttons, groups and grid within its client area
                Assert.True(InApp.Ui(() => form.Controls.Cast<Control>().All(c => form.ClientRectangle.Contains(c.Bounds))));
                InApp.Ui(() => ((RadioButton)form.Controls.Find("rbCustomAuth", true)[0]).Checked = true);
                var address = InApp.Control<TextBox>(form, "txtCustomAuthUri");
                var check = InApp.Control<Button>(form, "btnCheck");

                InApp.Ui(() => address.Text = "ht!tp:/bad url");
                InApp.Post(check.PerformClick);
                var strings = new System.Resources.ResourceManager("BrameVel.WinFormGui.Resources.Strings", typeof(MainForm).Assembly);
                Assert.Contains(strings.GetString("NoCustAuthUri"), Answer(DialogResult.OK));
                // After refusing the address, the check button is enabled again for another try.
                Assert.True(InApp.Ui(() => check.Enabled));

                // a loopback site that serves this machine's verification file
                byte[] file = System.Text.Encoding.UTF8.GetBytes(AdministeredSite.GetSiteAdmXml((string)typeof(MainForm).Assembly.GetType("BrameVel.WinFormGui.Helpers.HWHelper").GetMethod("GetHWSignature", Type.EmptyTypes).Invoke(null, null)).OuterXml);
                int requests = 0;
                Uri root;
                using (var verified = new TestSite(context =>
                {
                    // The handler runs on the server's thread, so the count is raised atomically.
                    Interlocked.Increment(ref requests);
                    // Only this path answers 200 with the file; any other path gets 404 and no
                    // body.
                    bool known = context.Request.Url.AbsolutePath == "/BrameVel.SiteAdm.xml";
                    context.Response.StatusCode = known ? 200 : 404;
                    context.Response.ContentType = "text/xml";
                    if (known)
                        context.Response.OutputStream.Write(file, 0, file.Length);
                    context.Response.Close();
                }))
                {
                    // The root is copied out because the assert after the using block needs it
                    // once the site is gone.
                    root = verified.Root;
                    InApp.Ui(() => address.Text = root.ToString());
                    InApp.Post(check.PerformClick);
                    Answer(DialogResult.OK);
                    // Exactly one request shows the check read the site once before its message.
                    Assert.Equal(1, requests);
                }
                // The site stays listed after the server stops, marked as verified with VSS.
                Assert.Contains(TheApp.Instance.AdministeredSites, s => s.BaseUrl == root.ToString() && s.LastVerifiedWith == VerifiedWith.VSS);
                InApp.Ui(form.Close);
            });
        }

        /// <summary>Answers the message box shown next and gives its texts.</summary>
        private static string[] Answer(DialogResult answer)
        {
            // The message box is matched by its type name, since its type is not referenced here.
            var box = InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm");
            return InApp.Ui(() =>
            {
                var texts = new List<string> { box.Text };
                // GetFields does not return a base class's private fields, so the loop walks each
                // type from the runtime type up to Form.
                for (var t = box.GetType(); t != typeof(Form); t = t.BaseType)
                    texts.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                // Setting DialogResult closes the modal box; its caption comes first in the
                // returned texts.
                box.DialogResult = answer;
                return texts.ToArray();
            });
        }
    }
}
