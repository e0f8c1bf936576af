/*
 * The forms over their controllers, joined as the program joins them: the new-crawl dialog turns
 * its settings into crawl parameters within the edition's limits, and the readability report
 * colours its cells by the detected language and by each score's range; a long task aborted while
 * it reports its end ends aborted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrameVel.BL.Links;
using BrameVel.BL.Readability;
using BrameVel.BL.SearchStuff;
using EnumCrawlType = BrameVel.Spider.EnumCrawlType;
using HttpAuthenticationUsage = BrameVel.Spider.HttpAuthenticationUsage;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Forms
{
    /// <summary>
    /// The DBBuilder collection keeps xUnit from running these tests alongside other classes of
    /// that collection. IClassFixture makes xUnit build one CrawledSite for the whole class and
    /// pass that same instance to each constructor call.
    /// </summary>
    [Collection("DBBuilder")]
    public class FormsTests : IClassFixture<CrawledSite>
    {
        /// <summary>
        /// The shared crawl. Its Session, Pages and Root are what every tab and dialog below is
        /// loaded on and checked against.
        /// </summary>
        private readonly CrawledSite site;

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs again before every test.
        /// That means both container bootstraps and the pool update below, all on the tests' UI
        /// thread, where the forms run later.
        /// </summary>
        public FormsTests(CrawledSite site)
        {
            this.site = site;
            UiThread.Run(() =>
            {
                BrameVel.Spider.IocContainer.Bootstrap();
                IocContainer.Bootstrap();
                // Adds the fixture's session and pages to the application's session data pool,
                // with this test instance as the last argument, before any form in the test is
                // built.
                TheApp.Instance.SessionDataPool.AddNewSessionPages(site.Session, site.Pages, this);
            });
        }

        /// <summary>
        /// Loads a report tab on the crawled session as the tabs helper does (titled: the tabs that
        /// it titles before loading), and pumps the UI thread until the tab has shown its data.
        /// </summary>
        private static TController Load<TController>(IView form, object startingData, bool titled = false) where TController : TabFormController
        {
            var controller = (TController)form.Controller;
            bool shown = false;
            // The handler is attached before any loading step, so a DataLoadedInUI raised during
            // PrepareDataMain is not missed. The flag is set and read on this one UI thread.
            controller.DataLoadedInUI += (s, e) => shown = true;
            controller.SetStartingData(startingData);
            if (titled)
                controller.SetSpecializedLocalText();
            controller.PrepareDataMain();
            UiThread.WaitUntil(() => shown);
            return controller;
        }

        [Fact]
        public void SitemapCreate_OffersOnlyTheCrawledIndexableHtmlPages()
        {
            UiThread.Run(() =>
            {
                using (var form = new SitemapCreate())
                {
                    Load<SitemapCreateController>(form, site.Session);

                    // Row 0 of the model is the crawled site. Its Authority must equal the root's
                    // scheme, host and port, ignoring case, and Pages is expected to count 4 of
                    // the fixture's pages.
                    var model = ((ISitemapCreateView)form).GetModel(0);
                    Assert.Equal(site.Root.GetLeftPart(UriPartial.Authority), model.Authority, StringComparer.OrdinalIgnoreCase);
                    Assert.Equal(4, model.Pages);
                }
            });
        }

        [Fact]
        public void LinksInspection_StartedForAUrl_FindsThePagesLinkingToIt()
        {
            UiThread.Run(() =>
            {
                using (var form = new LinksInspectorForm())
                {
                    // An Equal match on the root address, so every link found must point exactly
                    // at site.Root.
                    var options = new LinkFinderParams { UrlToMatch = site.Root, MatchType = EnumMatchType.Equal };
                    var finder = Load<LinksInspectorFormController>(form, new LinkInspectorStartData(site.Session, options)).LinkFinder;

                    // One page may hold several links to the root, hence Distinct. The sort keeps
                    // the check independent of the finder's order. The fixture's /dup and /it
                    // pages are the sources expected.
                    Assert.Equal(new[] { "/dup", "/it" }, finder.LinksFound.Select(l => l.SourcePage.Path).Distinct().OrderBy(p => p));
                    Assert.All(finder.LinksFound, l => Assert.Equal(site.Root, l.Url));
                }
            });
        }

        [Fact]
        public void TabularView_OfASubset_CountsItAgainstTheWholeSession()
        {
            UiThread.Run(() =>
            {
                // The subset is the pages titled Home; the assertions below expect two of them, as
                // the "2 (" prefix shows.
                var home = site.Pages.Where(p => p.Title == "Home").ToList();
                using (var form = new ViewTabularForm())
                {
                    var controller = (ViewTabularFormController)form.Controller;
                    // Subscribed before loading so the counts raised during the load are caught.
                    // The Load call passes titled true, so SetSpecializedLocalText runs before
                    // PrepareDataMain.
                    CrawlCountsEventArgs counts = null;
                    controller.CountsComputed += (s, e) => counts = e;
                    Load<ViewTabularFormController>(form, new CrawlingSessionHolder
                    {
                        CrawlingSession = site.Session, CrawledPages = home, TotPages = site.Pages.Count, FilterText = "Home titles"
                    }, true);

                    // Items counts the whole session (TotPages), not the subset. The filter text
                    // starts with the subset size, 2, and ends with the FilterText given, after ")
                    // - ". The tab title names the subset the same way.
                    Assert.Equal(site.Pages.Count, counts.Items);
                    Assert.StartsWith("2 (", counts.FilterText);
                    Assert.EndsWith(") - Home titles", counts.FilterText);
                    Assert.Contains(" - subset: 2 (", form.TabTitle);
                }
            });
        }

        [Fact]
        public void CrawlListDialog_TakesThePastedUrlsOnce_AndGivesAListCrawl()
        {
            UiThread.Run(() =>
            {
                using (var form = new CrawlListForm())
                using (var watchdog = new System.Windows.Forms.Timer { Interval = 500 })
                {
                    var controller = new CrawlListFormController(form);
                    // the import ends with a message box, which the watchdog closes
                    watchdog.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) f.Close(); };
                    form.Show();
                    // Four lines: /a twice and one line that is no address. The dialog is expected
                    // to keep /a and /b once each, in first-seen order, and drop the rest.
                    Clipboard.SetText("http://127.0.0.1:8080/a\r\nnot an address\r\nhttp://127.0.0.1:8080/a\r\nhttp://127.0.0.1:8080/b\r\n");
                    watchdog.Start();
                    controller.AddFromClipboard();
                    // The list fills only once the import and its message box have run, so the
                    // test pumps until GetUrlList is non-empty. A null list counts as empty.
                    UiThread.WaitUntil(() => (form.GetUrlList() ?? new BrameVel.BL.UrlImport.UrlDescriptor[0]).Any());

                    // btnOK_Click returning true means the dialog accepts. The parameters then
                    // carry the very UriList instance as List, which Assert.Same checks by
                    // reference.
                    Assert.True(controller.btnOK_Click());
                    Assert.Equal(new[] { "http://127.0.0.1:8080/a", "http://127.0.0.1:8080/b" }, controller.UriList.Select(u => u.ToString()));
                    var p = controller.GetCrawlParameters();
                    Assert.Equal(EnumCrawlType.CrawlList, p.CrawlType);
                    Assert.Same(controller.UriList, p.List);
                }
            });
        }

        /// <summary>
        /// A view without controls for CrawlMultiFormController: each address row is a string
        /// parsed by UrlHelper. Depth and URL limits are fixed at 4 and 100, and any message shown
        /// is recorded.
        /// </summary>
        private class MultiCrawlView : ICrawlMultiFormView
        {
            public string[] Rows;
            public string Message;
            public void FillCombos(string[] arrStr) { }
            public int GetAddressesCount() { return Rows.Length; }
            public Uri GetBaseUri(int pos) { return UrlHelper.GetUriFromAddressString(Rows[pos]); }
            /// <summary>
            /// A row is an error only if it is non-empty and yields no Uri, so an empty row is
            /// skipped rather than refused.
            /// </summary>
            public bool GetHasUrlErrors(int pos) { return Rows[pos].Length > 0 && GetBaseUri(pos) == null; }
            public string GetSessionName(int pos) { return "row " + pos; }
            public bool OptionsVisible { get; set; }
            /// <summary>
            /// The maximum the controller sets is dropped, while MaxThreadsValue keeps whatever is
            /// assigned. The test assigns 50, and each crawl's MaxThreads is then checked against
            /// the edition's limit.
            /// </summary>
            public decimal MaxThreadsMaximum { set { } }
            public decimal MaxThreadsValue { get; set; }
            public decimal MaxCrawlDepthValue { get { return 4; } }
            public decimal MaxUrlNumberValue { get { return 100; } }
            public void ShowMessageBox(string message, string title) { Message = message; }
            public string CrawlOptionsText { set { } }
        }

        [Fact]
        public void MultiCrawl_GivesOneCrawlPerFilledRow_WithinTheThreadLimit_AndNoneIfARowIsWrong()
        {
            // Row 1 is empty, so three rows are expected to give two crawls, in row order.
            var view = new MultiCrawlView { Rows = new[] { "http://127.0.0.1:8081/", "", "http://www.example.com/shop" } };
            var controller = new CrawlMultiFormController(view);
            // Set after the controller is built, so Crawl reads 50 whatever the constructor
            // assigned.
            view.MaxThreadsValue = 50;

            Assert.True(controller.Crawl());
            Assert.Equal(new[] { "http://127.0.0.1:8081/", "http://www.example.com/shop" }, controller.Result.Select(p => p.BaseUri.ToString()));
            Assert.All(controller.Result, p => Assert.True(p.MaxThreads <= IocContainer.GetEditionMediator().MaxThreadsAdmSites));
            Assert.Equal(new[] { 4, 4 }, controller.Result.Select(p => p.MaximumCrawlDepth));
            Assert.True(controller.Result[0].OverrideCrawlDelay);
            Assert.False(controller.Result[1].OverrideCrawlDelay);

            view.Rows = new[] { "http://127.0.0.1:8081/", "http://exa mple" };
            Assert.False(new CrawlMultiFormController(view).Crawl());
            Assert.NotNull(view.Message);
        }

        [Fact]
        public void RobotsTxtView_ListsTheStoredFileOfTheSite_WithItsRules()
        {
            UiThread.Run(() =>
            {
                using (var form = new ViewRobotsTxtForm())
                {
                    Load<ViewRobotsTxtFormController>(form, site.Session);

                    // Item 0 is the site's stored robots.txt. UriLeftPart may end in "/", hence
                    // TrimEnd before comparing it with the root's authority, ignoring case. Its
                    // rules are expected to disallow /private and allow /it.
                    var robots = ((IViewRobotsTxtFormView)form).GetItemAt(0);
                    Assert.Equal(site.Root.GetLeftPart(UriPartial.Authority), robots.UriLeftPart.TrimEnd('/'), StringComparer.OrdinalIgnoreCase);
                    Assert.False(robots.IsUrlAllowed(new Uri(site.Root, "/private")));
                    Assert.True(robots.IsUrlAllowed(new Uri(site.Root, "/it")));
                }
            });
        }

        /// <summary>
        /// A view for FindPageDialogController that returns the test's criteria and records the
        /// last error from either check. When the search ends, it keeps the list found and sets
        /// Done.
        /// </summary>
        private class FindView : IFindPageDialogView
        {
            public SearchPageCriteria Criteria;
            public string Error;
            public List<CrawledPage> Found;
            /// <summary>
            /// Once set it stays set, so the test can poll it with a zero timeout on each pumping
            /// pass.
            /// </summary>
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            private readonly SplitProgress progress = new SplitProgress();
            /// <summary>
            /// Returns null; the test builds the controller on this view itself.
            /// </summary>
            public FindPageDialogController Controller { get { return null; } }
            public SearchPageCriteria GetSearchPageCriteria() { return Criteria; }
            public void SetErrorFindWhat(string error) { Error = error; }
            public void SetErrorFindOptions(string error) { Error = error; }
            public ISplitProgressView GetSplitProgress() { return progress; }
            public void ProgressBarShow() { }
            public void SetControlsEnabled(bool enabled) { }
            public void FinalizeGetFilteredListException(List<CrawledPage> filteredList, Exception occurredExc) { Found = filteredList; Done.Set(); }
            public bool DidUserCancel { get { return false; } }
        }

        [Fact]
        public void FindPages_AsksForAQueryAndAField_ThenListsThePagesThatMatch()
        {
            UiThread.Run(() =>
            {
                // "home" with InTitle false: with no field chosen, DoFindAll is expected to report
                // an error and leave SearchCriteria null.
                var view = new FindView { Criteria = new SearchPageCriteria { FindWhat = "home", InTitle = false } };
                var controller = new FindPageDialogController(view) { InitialList = site.Pages };

                controller.DoFindAll();
                Assert.NotNull(view.Error);
                Assert.Null(controller.SearchCriteria);

                // The same criteria object now searches titles. The search finishes
                // asynchronously, so the test pumps until Done is set.
                view.Criteria.InTitle = true;
                controller.DoFindAll();
                UiThread.WaitUntil(() => view.Done.WaitOne(0));
                Assert.NotNull(view.Found);
                // Expected to find the two pages at / and /dup; sorting makes the check
                // independent of the search's order.
                Assert.Equal(new[] { "/", "/dup" }, view.Found.Select(p => p.Path).OrderBy(p => p));
            });
        }

        [Fact]
        public void SitemapCrawlDialog_TellsASitemapFromARobotsTxt_AndRefusesAnUnreadableAddress()
        {
            UiThread.Run(() =>
            {
                using (var form = new CrawlSitemapForm())
                {
                    var controller = form.Controller;
                    ICrawlSitemapFormView view = form;
                    // Load runs first, as the form's Load event would, before any address is set.
                    controller.CrawlSitemapForm_Load();

                    // The address decides the crawl type: a sitemap.xml address gives Sitemap, a
                    // robots.txt address gives SitemapRobotTxt, and one with a space gives null
                    // parameters.
                    view.SitemapUrlText = "http://127.0.0.1:8080/sitemap.xml";
                    var p = controller.GetCrawlParameters();
                    Assert.Equal(EnumCrawlType.Sitemap, p.CrawlType);
                    // True for the loopback address and false for example.com below, matching the
                    // multi-crawl test.
                    Assert.True(p.OverrideCrawlDelay);
                    Assert.Equal(HttpAuthenticationUsage.None, p.AuthenticationUsage);

                    view.SitemapUrlText = "http://www.example.com/robots.txt";
                    p = controller.GetCrawlParameters();
                    Assert.Equal(EnumCrawlType.SitemapRobotTxt, p.CrawlType);
                    Assert.False(p.OverrideCrawlDelay);

                    view.SitemapUrlText = "http://exa mple";
                    Assert.Null(controller.GetCrawlParameters());
                }
            });
        }

        [Fact]
        public void NewCrawlDialog_GivesTheCrawlParameters_AndUnlocksTheAdmOptionsOnlyForAnAdministeredSite()
        {
            UiThread.Run(() =>
            {
                using (var form = new NewCrawlForm())
                {
                    var controller = new NewCrawlFormController(form);
                    INewCrawlFormView view = form;
                    controller.NewCrawlForm_Load();
                    // After load, the URL number's maximum equals the edition's MaxUrlNumber.
                    Assert.Equal(IocContainer.GetEditionMediator().MaxUrlNumber, view.MaxUrlNumberMaximum);

                    view.AddressText = "http://127.0.0.1:8080/shop/";
                    // Setting AddressText is followed by an explicit ReactOnAddressChanges. After
                    // that call, the options for administered sites are expected enabled for the
                    // loopback address.
                    controller.ReactOnAddressChanges();
                    Assert.True(view.PanelAdmSitesOnlyEnabled);
                    view.AdditionalDisallowPathsText = "/cart";
                    // Both are set while the panel is enabled and reach the parameters: depth 3,
                    // /cart among the disallow paths, and no credential cache.
                    view.MaxCrawlDepthValue = 3;

                    var p = controller.GetCrawlParameters();
                    Assert.Equal(new Uri("http://127.0.0.1:8080/shop/"), p.BaseUri);
                    Assert.Equal(3, p.MaximumCrawlDepth);
                    Assert.Contains("/cart", p.AdditionalDisallowPaths);
                    Assert.Null(p.CredentialCache);

                    view.AddressText = "http://www.example.com/";
                    // For example.com the panel is disabled, and the /cart typed earlier no longer
                    // reaches the parameters.
                    controller.ReactOnAddressChanges();
                    Assert.False(view.PanelAdmSitesOnlyEnabled);
                    Assert.Empty(controller.GetCrawlParameters().AdditionalDisallowPaths);
                }
            });
        }

        [Fact]
        public void NewCrawlDialog_ClosedWithoutFetch_NoLongerListensToEditionChanges()
        {
            UiThread.Run(() =>
            {
                NewCrawlFormController controller;
                // The form is loaded and then disposed by using without Fetch. The controller is
                // kept so its handler can be looked for afterwards.
                using (var form = new NewCrawlForm())
                {
                    controller = new NewCrawlFormController(form);
                    controller.NewCrawlForm_Load();
                }
                // Reads the delegate held in TheApp's private EditionChanged field by reflection.
                // A null field means no handlers; otherwise no entry in its invocation list may
                // target this controller.
                var handlers = (Delegate)typeof(TheApp).GetField("EditionChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TheApp.Instance);
                Assert.DoesNotContain(handlers == null ? new Delegate[0] : handlers.GetInvocationList(), d => d.Target == controller);
            });
        }

        [Fact]
        public void ReadabilityCells_AreRedForAnotherLanguage_AndShadedAlongEachScoreRange()
        {
            UiThread.Run(() =>
            {
                using (var form = new ReadabilityForm())
                {
                    var controller = (ReadabilityFormController)form.Controller;
                    string language = null;

                    // With the first flag false, no colour is given. With both flags true, "it" as
                    // the value against "en" gives red and writes "Italian" into the ref argument.
                    Assert.Null(controller.GetCellBackgroundColor(false, true, "en", null, "it", ref language));
                    Assert.Equal(VssColor.Red, controller.GetCellBackgroundColor(true, true, "en", null, "it", ref language));
                    Assert.Equal("Italian", language);
                    // An unknown code, "xx", gives no colour, and so does the second flag false
                    // even with differing languages.
                    Assert.Null(controller.GetCellBackgroundColor(true, true, "xx", null, "it", ref language));
                    Assert.Null(controller.GetCellBackgroundColor(true, false, "en", null, "it", ref language));

                    // Grade levels run green to red, ease scores red to green.
                    Assert.Equal(VssColor.Green, controller.GetCellBackgroundColor(true, false, "en", EnumScoreSystem.kincaid, 0.0, ref language));
                    // Kincaid at 20.0 is red while Gulpease at 0.0 is also red: the two scales run
                    // opposite ways.
                    Assert.Equal(VssColor.Red, controller.GetCellBackgroundColor(true, false, "en", EnumScoreSystem.kincaid, 20.0, ref language));
                    Assert.Equal(VssColor.Red, controller.GetCellBackgroundColor(true, false, "en", EnumScoreSystem.gulpease, 0.0, ref language));
                    // A fourth argument that is no EnumScoreSystem gives no colour.
                    Assert.Null(controller.GetCellBackgroundColor(true, false, "en", "not a score", 5.0, ref language));
                }
            });
        }

        [Fact]
        public void LinksInspection_StartedForOrphanedPages_OpensWithNoAddress()
        {
            UiThread.Run(() =>
            {
                using (var form = new LinksInspectorForm())
                {
                    var options = new LinkFinderParams { UrlToMatch = null, MatchType = EnumMatchType.Orphaned };
                    Load<LinksInspectorFormController>(form, new LinkInspectorStartData(site.Session, options));

                    // The orphaned search has no URL to match, and the address box is expected
                    // empty rather than null.
                    Assert.Equal(string.Empty, ((ILinksInspectorFormView)form).UrlToMatchText);
                }
            });
        }

        [Fact]
        public void SitemapCrawlDialog_StaysOpenOnOkWithAnUnreadableAddress()
        {
            UiThread.Run(() =>
            {
                using (var form = new CrawlSitemapForm())
                {
                    ((ICrawlSitemapFormView)form).SitemapUrlText = "http://exa mple";
                    // btnOK is private, so it is read by reflection and its protected OnClick is
                    // invoked, raising Click as a press would. DialogResult.None means the dialog
                    // would not close.
                    var ok = (Button)typeof(CrawlSitemapForm).GetField("btnOK", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(ok, new object[] { EventArgs.Empty });

                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
            });
        }

        [Fact]
        public void LongTask_AbortedWhileItReportsItsEnd_EndsAbortedAndNotCompleted()
        {
            var view = new LongTaskView();
            var emitter = new ProgressEmitter();
            // The emitter is set before OnFormLoad runs. Report below reaches view.UpdateProgress
            // through the controller.
            var controller = new LongTaskFormController(view) { progressEmitter = emitter };
            controller.OnFormLoad();
            // the user aborts, from another thread, while the job's thread reports its end
            view.Progressed = percent =>
            {
                // Abort runs on its own thread while this thread is still inside the progress
                // report. The join is bounded, so an Abort that blocks ends the wait after 10
                // seconds instead of hanging the test.
                var abort = new Thread(controller.Abort);
                abort.Start();
                abort.Join(TimeSpan.FromSeconds(10));
            };
            // A fraction of 1.0 is the task's end. The report reaches UpdateProgress and so starts
            // the abort.
            emitter.Report(1.0);

            // Exactly one end is recorded, Terminate; Complete must not be called as well.
            Assert.Equal(new[] { "Terminate" }, view.Ends);
        }

        /// <summary>
        /// Raises PercentageChanged synchronously on the caller's thread, so the handler, and the
        /// abort it starts, run inside Report.
        /// </summary>
        private class ProgressEmitter : BrameVel.BL.IProgressEmitter
        {
            public event EventHandler<BrameVel.BL.ProgressionEventArgs> PercentageChanged;

            public void Abort()
            {
            }

            public void Report(double fraction)
            {
                PercentageChanged?.Invoke(this, new BrameVel.BL.ProgressionEventArgs(fraction, 1, 1));
            }
        }

        /// <summary>
        /// Records each end call under a lock, since Complete and Terminate may come from the job's
        /// thread and the abort thread at once. Ends then shows which ends happened and how many
        /// times.
        /// </summary>
        private class LongTaskView : ILongTaskFormView
        {
            public Action<int> Progressed;
            public readonly List<string> Ends = new List<string>();

            public LongTaskFormController ItsController
            {
                get { return null; }
            }

            /// <summary>
            /// Forwards the percentage, on the caller's thread, to whatever the test put in
            /// Progressed.
            /// </summary>
            public void UpdateProgress(int percent)
            {
                Progressed?.Invoke(percent);
            }

            public void Complete()
            {
                lock (Ends)
                    Ends.Add("Complete");
            }

            public void Terminate()
            {
                lock (Ends)
                    Ends.Add("Terminate");
            }
        }
    }
}
