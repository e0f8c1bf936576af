/*
 * The session-view tool panes over the crawled site: each pane's controller takes the selected
 * page (or a batch of pages) as the program hands it over and drives its view, here a recording
 * view in place of the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.XPath;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.Histogram;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.SearchPanelStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Tools;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;
using Xunit;

namespace BrameVel.Tests.Tools
{
    /// <summary>
    /// Shares the "DBBuilder" collection with SessionTabsTests, so the two classes never run at the
    /// same time. That matters because both use the same CrawledSite fixture type.
    /// </summary>
    [Collection("DBBuilder")]
    public class ToolPanesTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public ToolPanesTests(CrawledSite site)
        {
            this.site = site;
        }

        /// <summary>
        /// Wraps one stored page of the fixture in the holder type that the tool panes' SetContent
        /// takes.
        /// </summary>
        private PageHolder Holder(string path)
        {
            return new PageHolder { Page = site.Page(path) };
        }

        /// <summary>
        /// The site's robots.txt as the crawl stored it, keyed by the site's authority.
        /// </summary>
        private Dictionary<string, IRobotsTxt> SiteRobots()
        {
            // The StatusCode is set to OK alongside the parsed body, so the rules read from the
            // stored /robots.txt are the ones the panes are given.
            var robots = new RobotsTxt(BotIdentifier.Pigafetta) { StatusCode = HttpStatusCode.OK };
            robots.ParseContents(site.Page("/robots.txt").GetContentText());
            return new Dictionary<string, IRobotsTxt> { { site.Root.GetLeftPart(UriPartial.Authority), robots } };
        }

        [Fact]
        public void HeadingsPane_ListsThePageHeadings_OnlyOnceVisible_AndShowsTheSelectedOneInCode()
        {
            // HeadingsView reports itself hidden until Visible is set, which lets the test check
            // that the pane binds nothing while hidden.
            var view = new HeadingsView();
            var controller = new HeadingsWindowController(view);

            controller.SetContent(Holder("/dup"));
            // Assert.Empty fails on a null list, so even while hidden the controller must bind an
            // empty list rather than none.
            Assert.Empty(view.Bound);

            view.Visible = true;
            // LoadContent is what fills a pane that became visible after its content was set.
            // Without it, the earlier SetContent leaves the list empty.
            controller.LoadContent();
            // The headings come in document order. Trim drops whitespace from the markup, so only
            // the text of the two headings on /dup is compared.
            Assert.Equal(new[] { "Copy", "Second" }, view.Bound.Select(x => x.Content.Trim()));
            Assert.Equal(2, view.Count);

            view.Current = view.Bound[1];
            // Keeps its default if ShowInCode is never raised, so the line check below fails
            // instead of passing by chance.
            CodeCoord shown = default(CodeCoord);
            controller.ShowInCode += (s, e) => shown = e.Item;
            // DoShowInCode reads the row through GetCurrentRowItemInView, which returns Current
            // set just above, and raises ShowInCode with that heading's line and tag.
            controller.DoShowInCode();
            Assert.Equal(view.Current.LineNumber, shown.Line);
            // The tag name is compared case-insensitively, since it may come back as "h1" or "H1".
            Assert.Equal("H1", shown.TagName, StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void LinksPane_CountsAndFiltersTheLinks_AndTellsWhichOnesRobotsTxtBlocks()
        {
            // With ShowExternal false, the fake's IsButtonSelectedExternal returns false while
            // IsButtonSelectedInternal always returns true. Only internal links should therefore
            // be bound.
            var view = new LinksView { Visible = true, ShowExternal = false };
            var controller = new PageLinksWindowController(view) { BotsDic = SiteRobots() };

            controller.SetContent(Holder("/"));

            Assert.Equal(site.Root.ToString(), view.Url);
            Assert.True(view.Internals >= 6);
            // The counts cover all links even though the filter binds only the internal ones, so
            // total equals internals plus externals.
            Assert.Equal(view.Total, view.Internals + view.Externals);
            Assert.All(view.Bound, l => Assert.True(l.Internal));
            // The link with href /private must be matched to a Disallow rule whose path is
            // /private in the robots.txt built by SiteRobots.
            var blocked = controller.GetBlockingPathDirectiveItem(view.Bound.First(l => l.HRef == "/private"));
            Assert.False(blocked.Allowed);
            Assert.Equal("/private", blocked.BlockingDirective.PathDirective);
            Assert.True(controller.GetBlockingPathDirectiveItem(view.Bound.First(l => l.HRef == "/it")).Allowed);
        }

        [Fact]
        public void DomPane_BuildsTheTreeOfAnHtmlPage_AndNoneForAnImage()
        {
            var view = new DomView { Visible = true };
            var controller = new DomWindowController(view);

            controller.SetContent(Holder("/it"));
            // The navigator the controller hands over is queried with XPath; //title finds the
            // page's title element anywhere in the tree.
            Assert.Equal("Casa", view.Navigator.SelectSingleNode("//title").Value);

            controller.SetContent(Holder("/logo.png"));
            // For an image the controller passes no navigator, but it still reports the resource
            // URL, as the next assert shows.
            Assert.Null(view.Navigator);
            Assert.EndsWith("/logo.png", view.Url);
        }

        [Fact]
        public void HttpIssuesPane_CountsErrorsAndWarnings_AndFiltersByThem()
        {
            // Only the errors button is on in this fake: IsButtonSelectedErrors always returns
            // true and warnings follow ShowWarnings.
            var view = new IssuesView { ShowWarnings = false };
            var controller = new HttpIssuesWindowController(view);
            // Any status of 300 or above counts as an issue. Below 400 it is a warning and from
            // 400 up an error, as the count asserts that follow show.
            var issues = site.Pages.Where(p => (int)p.StatusCode >= 300).ToList();

            controller.AddIssues(issues);
            controller.BindFilteredList();

            Assert.Equal(issues.Count, view.Total);
            Assert.Equal(issues.Count(p => (int)p.StatusCode >= 400), view.Errors);
            Assert.Equal(issues.Count(p => (int)p.StatusCode < 400), view.Warnings);
            Assert.Contains(view.Bound, p => p.Path == "/missing");
            // With warnings off, a 302 page is counted among the warnings but left out of the
            // bound list.
            Assert.DoesNotContain(view.Bound, p => p.StatusCode == HttpStatusCode.Redirect);
        }

        [Fact]
        public void HRefLangPane_ListsThePageAlternates_AndTheLanguagesItMisses()
        {
            var ints = new IntSuggestions();
            // Compute over all pages fills HRefLangDic, which the controller needs before
            // SetContent to tell which languages the page misses.
            ints.Compute(site.Pages);
            var view = new HRefLangView { Visible = true };
            var controller = new HRefLangWindowController(view) { HRefLangDic = ints.HRefLangDic };

            controller.SetContent(Holder("/"));

            // Ordered before comparing, so the test does not depend on the order in which the
            // alternates appear on the page.
            Assert.Equal(new[] { "en", "it" }, view.Bound.Select(x => x.HRefLang).OrderBy(x => x));
            // Only the start of the text is checked: the count of missing languages and the first
            // of them.
            Assert.StartsWith("1: x-default", view.Missing);
            Assert.Equal(site.Root.ToString(), view.Url);
        }

        [Fact]
        public void PropertiesPane_ShowsTheSelectedPage_WhenItIsShown()
        {
            var view = new PropertiesView();
            var controller = new PropertyWindowController(view);

            // SetContent while the view is hidden shows nothing. Assert.Null then confirms that
            // RefreshPropertyGrid has not been called yet.
            controller.SetContent(site.Page("/dup"), null);
            Assert.Null(view.Shown);

            // Show raises VisibleChanged without a null check. The test therefore relies on the
            // controller having subscribed to it, and that handler is what refreshes the grid with
            // the pending page.
            view.Show();
            Assert.Equal(site.Page("/dup").Url, view.Shown.Url);
            Assert.Equal("Home", view.Shown.Title);
            // /dup carries two H1 headings, matching the two rows listed by the headings pane
            // test.
            Assert.Equal(2, view.Shown.H1Nr);
            Assert.True(view.PageStuffVisible);
        }

        [Fact]
        public void OutputPane_WritesAMessageAtOnce_AndHoldsThoseThatFollowCloselyForOneBatch()
        {
            var view = new OutputView();
            var controller = new OutputWindowController(view);

            foreach (var text in new[] { "first", "second", "third" })
            {
                var rows = new OutputMessages();
                rows.Add(UIColor.Blue, text);
                // Each message is appended as its own OutputMessages, one call per text, in quick
                // succession.
                controller.AppendText(rows);
            }
            // Only the first call reaches the view at once, and alone. The next two are held back
            // while the first batch is still recent.
            Assert.Equal(new[] { "first" }, view.Batches.Single());

            // The held messages arrive later as one batch, possibly from another thread, which is
            // why OutputView adds under a lock. The wait is bounded at 180 seconds so the test
            // fails instead of hanging.
            Assert.True(SpinWait.SpinUntil(() => view.Batches.Count == 2, TimeSpan.FromSeconds(180)));
            Assert.Equal(new[] { "second", "third" }, view.Batches[1]);
            // The controller passes 500 as the topLines limit with each batch.
            Assert.Equal(500, view.TopLines);
        }

        [Fact]
        public void NonCrawledPane_ListsTheUrlsLeftOut_AndShowsTheRuleThatBlockedOne()
        {
            var view = new NonCrawledView();
            var controller = new NonCrawledWindowController(view) { BotsDic = SiteRobots() };
            // Every page whose crawl status is not Crawled was left out, for whatever reason. The
            // count shown by the pane must match this list.
            var leftOut = site.Pages.Where(p => p.EunumCrawlStatus != NonExploredReason.Crawled).ToList();
            Uri robotsUrl = null;
            RobotsTxt.PathDirectiveItem rule = null;
            controller.GoToUrl += (s, e) => robotsUrl = e.Item;
            controller.ShowInRobotsTxt += (s, e) => rule = e.Item;

            controller.AddItems(leftOut);
            // The pane asks the view for its selection through GetSelectedPage, which returns this
            // field.
            view.Selected = leftOut.Single(p => p.Path == "/private");
            // This one call raises both events: GoToUrl with the robots.txt address of the page's
            // site and ShowInRobotsTxt with the rule that blocked it.
            controller.DoShowBlockingRobotsTxt();

            Assert.Equal(leftOut.Count, view.Found);
            Assert.Equal(new Uri(site.Root, "/robots.txt"), robotsUrl);
            Assert.Equal("/private", rule.PathDirective);
        }

        [Fact]
        public void ImagesPane_ListsThePageImages_WithTheirRobotsTxtVerdict()
        {
            var view = new ImagesView { Visible = true };
            var controller = new PageImgsWindowController(view) { BotsDic = SiteRobots() };

            controller.SetContent(Holder("/"));

            // Both images on the home page are listed, including /missing.png, whose target is not
            // on the site.
            Assert.Equal(new[] { "/logo.png", "/missing.png" }, view.Bound.Select(i => i.Src).OrderBy(x => x));
            Assert.All(view.Bound, i => Assert.True(controller.GetBlockingPathDirectiveItem(i).Allowed));
            // The width comes from the stored page: the logo is two pixels wide.
            Assert.Equal(2, view.Bound.Single(i => i.Src == "/logo.png").Width);
        }

        [Fact]
        public void HistogramPane_ShownAfterItsPendingCollectionWasCleared_StaysEmpty()
        {
            var view = new HistogramView();
            var controller = new HistogramWindowController(view);
            // SetContent is not public, so it is reached by reflection. If it is renamed,
            // GetMethod returns null and the Invoke below throws.
            var setContent = typeof(HistogramWindowController).GetMethod("SetContent", BindingFlags.Instance | BindingFlags.NonPublic);

            // a report tab with a histogram, then one without, while the pane is hidden
            setContent.Invoke(controller, new object[] { new HistoBucketCollection<CrawledPage>(0, 100, 10) });
            // The array holds one null element, so null is passed as the collection, as a report
            // tab without a histogram does.
            setContent.Invoke(controller, new object[] { null });
            view.Visible = true;
            controller.LoadContent();

            // Loading after the null content must clear the view and never draw the earlier, stale
            // collection.
            Assert.True(view.Cleared);
            Assert.Null(view.Graph);
        }

        [Fact]
        public void PlainTextPane_FindNext_MovesPastAOneCharacterMatchAtEitherEnd()
        {
            UiThread.Run(() =>
            {
                // In "a-b-a" the letter a stands at offsets 0 and 4, so each search from one end
                // must wrap round to the other.
                using (var textBox = new System.Windows.Forms.TextBox { Text = "a-b-a" })
                {
                    var searcher = new PlainTextBoxSearcher(textBox) { LookFor = "a" };
                    bool looped;

                    // With the last a selected, FindNext(false) finds nothing further that way and
                    // wraps to offset 0, setting looped.
                    textBox.Select(4, 1);
                    Assert.Equal(0, searcher.FindNext(false, out looped).Offset);
                    Assert.True(looped);
                    // With the first a selected, FindNext(true) wraps the other way to offset 4
                    // and also sets looped.
                    textBox.Select(0, 1);
                    Assert.Equal(4, searcher.FindNext(true, out looped).Offset);
                    Assert.True(looped);
                }
            });
        }

        /// <summary>
        /// The fake views record what the controllers hand them in public fields and return the
        /// test's choices from their getters; the rest of their members do nothing.
        /// </summary>
        private class HeadingsView : IHeadingsWindowView, IView
        {
            public bool Visible;
            public List<HeadingDescriptor> Bound;
            public int Count;
            public HeadingDescriptor Current;
            public IController Controller { get; set; }
            public void SortableBind(List<HeadingDescriptor> list) { Bound = list; }
            public bool IsSomethingDisposed() { return false; }
            public void DisplayHeadingsCount(int count) { Count = count; }
            public HeadingDescriptor GetCurrentRowItemInView() { return Current; }
            public bool IsToolVisible() { return Visible; }
            public void DisplayPageURL(string pageUrl) { }
        }

        private class LinksView : IPageLinksWindow
        {
            public bool Visible, ShowExternal;
            public List<LinkDescriptor> Bound;
            public int Total, Internals, Externals;
            public string Url;
            public IController Controller { get; set; }
            public void SortableBind(List<LinkDescriptor> list) { Bound = list; }
            public bool IsButtonSelectedInternal() { return true; }
            public bool IsButtonSelectedExternal() { return ShowExternal; }
            public bool IsSomethingDisposed() { return false; }
            public void DisplayTotItemsCount(int count) { Total = count; }
            public void DisplayCountInternals(int totInternal) { Internals = totInternal; }
            public void DisplayCountExternals(int totExternal) { Externals = totExternal; }
            public void DisplayPageURL(string pagePath) { Url = pagePath; }
            public LinkDescriptor GetCurrentRowItem() { return null; }
            public bool IsToolVisible() { return Visible; }
            public void ShowMessageBox(string message) { }
        }

        private class DomView : IDomWindowView
        {
            public bool Visible;
            public XPathNavigator Navigator;
            public string Url;
            public IController Controller { get; set; }
            public bool IsSomethingDisposed() { return false; }
            public bool IsToolVisible() { return Visible; }
            public void DisplayDomTree(string resourceUrl, XPathNavigator nav) { Url = resourceUrl; Navigator = nav; }
            public ISourceCoordItem GetSelectedSourceCoordItem() { return null; }
            public IDomNode GetSelectedDomNode() { return null; }
            public void CopyToClipboard(string text) { }
        }

        private class HRefLangView : IHRefLangWindowView
        {
            public bool Visible;
            public List<HRefLangDescriptor> Bound;
            public string Missing, Url;
            public IController Controller { get; set; }
            public bool IsSomethingDisposed() { return false; }
            public bool IsToolVisible() { return Visible; }
            public void DisplayGenLangMissing(string txt) { Missing = txt; }
            public void DisplayPageUrl(string pageUrlTxt) { Url = pageUrlTxt; }
            public HRefLangDescriptor GetCurrentRowItem() { return null; }
            public HRefLangWindowController.HrefLangTagIssueFilterEnum GetFilterIssue() { return HRefLangWindowController.HrefLangTagIssueFilterEnum.All; }
            public void SortableBind(List<HRefLangDescriptor> list) { Bound = list; }
            public void DisplayShownItemsNumber(string txt) { }
            public void CloseForm() { }
            public void DisposeForm() { }
            public bool IsFormDisposed { get { return false; } }
        }

        /// <summary>
        /// Visible can only be set through Show, which also raises VisibleChanged, just as the pane
        /// does when it is shown.
        /// </summary>
        private class PropertiesView : IPropertyWindowView, IView, ICloseView
        {
            public CrawledPageViewModel Shown;
            public bool PageStuffVisible;
            public bool Visible { get; private set; }
            public event EventHandler VisibleChanged;
            public IController Controller { get; set; }
            public void Show() { Visible = true; VisibleChanged(this, EventArgs.Empty); }
            public void ShowNothing() { Shown = null; }
            public void SetFolderGraphContent(BrameVel.Spider.Folder.FolderDescriptor folder) { }
            public void RefreshPropertyGrid(BrameVel.Spider.Folder.FolderDescriptor folder, FolderDescriptorViewModel folderModel, CrawledPage page, CrawledPageViewModel pageModel) { Shown = pageModel; }
            public void SetPageStuffVisibility(bool visible) { PageStuffVisible = visible; }
            public void CloseForm() { }
            public void DisposeForm() { }
            public bool IsFormDisposed { get { return false; } }
            public bool IsSomethingDisposed() { return false; }
        }

        private class OutputView : IOutputWindowView
        {
            public readonly List<string[]> Batches = new List<string[]>();
            public int TopLines;
            public IController Controller { get; set; }
            /// <summary>
            /// topLines is kept as given, and each batch is stored as a copy of its messages. The
            /// lock guards the list against the held batch arriving from another thread.
            /// </summary>
            public void AppendText(OutputMessages rows, int topLines) { TopLines = topLines; lock (Batches) Batches.Add(rows.Messages.ToArray()); }
        }

        private class NonCrawledView : INonCrawledWindowView
        {
            public int Found;
            public CrawledPage Selected;
            public IController Controller { get; set; }
            public void AddItem(CrawledPage crawledPage) { }
            public void DisplayTotItemsFound(int cnt) { Found = cnt; }
            public CrawledPage GetSelectedPage() { return Selected; }
            public void SortableBind(List<CrawledPage> list) { }
        }

        private class ImagesView : IPageImgsWindowView
        {
            public bool Visible;
            public List<ImgDescriptor> Bound;
            public IController Controller { get; set; }
            public void SortableBind(List<ImgDescriptor> list) { Bound = list; }
            public bool IsSomethingDisposed() { return false; }
            public ImgDescriptor GetCurrentRowItemInView() { return null; }
            public bool IsToolVisible() { return Visible; }
            public void ShowImageOptimizeDialog(BrameVel.BL.Images.ImageResource imgResource) { }
        }

        private class HistogramView : IHistogramWindowView
        {
            public bool Visible, Cleared;
            public HistoBucketCollection<CrawledPage> Graph;
            public IController Controller { get; set; }
            public bool IsToolVisible() { return Visible; }
            public void DisplayGraph(HistoBucketCollection<CrawledPage> histoBucketCollection) { Graph = histoBucketCollection; }
            public void DisplayElementsMean(double mean) { }
            public void DisplayElementsMedian(double median) { }
            public void DisplayElementsCount(int elCount) { }
            /// <summary>
            /// ClearAll only sets a flag, so the test can tell a cleared view from one that was
            /// simply never drawn.
            /// </summary>
            public void ClearAll() { Cleared = true; }
            public void CloseForm() { }
            public void DisposeForm() { }
            public bool IsFormDisposed { get { return false; } }
            public bool IsSomethingDisposed() { return false; }
        }

        private class IssuesView : IHttpIssuesWindowView, IView
        {
            public bool ShowWarnings;
            public List<CrawledPage> Bound;
            public int Total, Errors, Warnings;
            public IController Controller { get; set; }
            public void SortableBind(List<CrawledPage> list) { Bound = list; }
            public CrawledPage GetSelectedPage() { return null; }
            public void DisplayTotItemsCount(int count) { Total = count; }
            public void AddIssue(CrawledPage page) { }
            public void DisplayCountErrors(int errors) { Errors = errors; }
            public void DisplayCountWarnings(int warnings) { Warnings = warnings; }
            /// <summary>
            /// The errors button always reports selected, so only ShowWarnings changes what the
            /// issues pane binds.
            /// </summary>
            public bool IsButtonSelectedErrors() { return true; }
            public bool IsButtonSelectedWarnings() { return ShowWarnings; }
            public void CopyToClipboard(string text) { }
        }
    }
}
