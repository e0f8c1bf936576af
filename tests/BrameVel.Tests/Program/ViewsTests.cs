/*
 * The views of a stored session, through the program's own commands on the crawled test site:
 * selecting a page in the session view's site tree feeds the properties pane and the panes after
 * it; the tabular view's Find button refuses an empty query and lists the matching pages in the
 * find-results pane; a real click on a row of its HTTP issues pane makes that page the grid's
 * current row; its Export to CSV writes the grid's visible columns and rows to the file named
 * in the save dialog. A stored screenshot of a crawled page is browsed from Screen shots › View
 * domain screenshots, the page menu's Screenshot history and the session's Screenshot pane, and
 * removing it asks first, then deletes it. The validation pane shows the results of the selected
 * page, again when that page is chosen anew after another pane and page, and none for an error
 * answer; the international suggestions tab's plain text and language directives panes show the
 * page chosen in its grid. The HTML and URL suggestions tabs open titled with the site and session;
 * the performance suggestions tab's criteria read "More than" their limits.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Tools;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class ViewsTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public ViewsTests(ProgramHost program)
        {
            this.program = program;
        }

        private static bool crawled;

        private static void Crawled(Uri site)
        {
            if (!crawled)
                PanesTests.Crawl(site);
            crawled = true;
        }

        private static ViewTabularForm Tabular(Uri site)
        {
            Crawled(site);
            InApp.Command(CommandType.ViewTabular);
            var tabular = InApp.Form<ViewTabularForm>();
            var grid = InApp.Control<DataGridViewEx>(tabular, "dataGrid");
            InApp.WaitUntil(() => grid.Rows.Count > 0);
            return tabular;
        }

        [Fact]
        public void SiteTree_SelectedPage_FeedsThePropertiesPaneAndThePanesAfterIt()
        {
            program.Run(site =>
            {
                Crawled(site);
                InApp.Command(CommandType.ViewSession);
                var view = InApp.Form<ViewSessionForm>();
                DockedToolsForm host = PanesTests.Host(view);
                CrawledPage page = PanesTests.SelectPage(view, "/dup");

                var properties = PanesTests.Pane<PropertyWindow>(view);
                var grid = InApp.Control<PropertyGrid>(properties, "propertyGrid");
                InApp.WaitUntil(() => grid.SelectedObject is CrawledPageViewModel && ((CrawledPageViewModel)grid.SelectedObject).CrawledPage == page);
                foreach (string pane in new[] { "htmlWindowController", "headingsWindowController", "viewStateWindowController" })
                    Assert.Same(page, ((BrameVel.BL.Filters.PageHolder)InApp.Field(InApp.Field(host, pane), "pageHolder")).Page);
            });
        }

        [Fact]
        public void FindButton_RefusesAnEmptyQuery_AndListsTheMatchingPagesInTheResultsPane()
        {
            program.Run(site =>
            {
                var tabular = Tabular(site);
                var find = InApp.Control<Button>(tabular, "btnFind");
                InApp.Post(find.PerformClick);
                var dialog = InApp.Form<FindPageDialog>();
                var query = InApp.Control<TextBox>(dialog, "txtFindWhat");
                var findAll = InApp.Control<Button>(dialog, "btnFindAll");

                InApp.Ui(findAll.PerformClick);
                var errors = (ErrorProvider)InApp.Field(dialog, "errorProvider");
                Assert.NotEqual("", InApp.Ui(() => errors.GetError(query)));
                Assert.True(InApp.Ui(() => dialog.Visible));

                InApp.Ui(() => { query.Text = "Home"; InApp.Control<CheckBox>(dialog, "chkInTitle").Checked = true; });
                InApp.Ui(findAll.PerformClick);
                var results = PanesTests.Pane<FindResultWindow>(tabular);
                var rows = InApp.Control<DataGridView>(results, "dataGrid");
                InApp.WaitUntil(() => rows.Rows.Count == 2);
                Assert.Equal(new[] { "/", "/dup" }, InApp.Ui(() => rows.Rows.Cast<DataGridViewRow>().Select(r => ((CrawledPage)r.DataBoundItem).Path).OrderBy(p => p).ToArray()));
            });
        }

        [Fact]
        public void HttpIssuesPane_AClickOnARow_MakesItsPageTheTabularGridsCurrentRow()
        {
            program.Run(site =>
            {
                var tabular = Tabular(site);
                var grid = InApp.Control<DataGridViewEx>(tabular, "dataGrid");
                var issues = PanesTests.Pane<HttpIssuesWindow>(tabular);
                var rows = InApp.Control<DataGridView>(issues, "dataGrid");
                SessionScreenTests.ClickTab(issues);
                Func<DataGridViewRow> missing = () => rows.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((CrawledPage)r.DataBoundItem).Path == "/missing");
                InApp.WaitUntil(() => missing() != null);

                // the pane's row in sight on the screen
                InApp.Ui(() => { InApp.Window.Bounds = Screen.PrimaryScreen.Bounds; rows.FirstDisplayedScrollingRowIndex = missing().Index; });
                var path = (DataGridViewColumn)InApp.Field(issues, "colPath");
                SessionScreenTests.Click(rows, InApp.Ui(() =>
                {
                    Rectangle cell = rows.GetCellDisplayRectangle(path.Index, missing().Index, true);
                    return rows.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                }));
                InApp.WaitUntil(() => grid.CurrentRow != null && ((CrawledPage)grid.CurrentRow.DataBoundItem).Path == "/missing");
            });
        }

        [Fact]
        public void TabularExportToCsv_WritesTheGridsVisibleColumnsAndRows()
        {
            program.Run(site =>
            {
                var tabular = Tabular(site);
                var grid = InApp.Control<DataGridViewEx>(tabular, "dataGrid");
                string file = Path.Combine(Path.GetTempPath(), "bv-views-" + Guid.NewGuid().ToString("N") + ".csv");
                var tools = InApp.Control<ToolStrip>(tabular, "tsTools");
                InApp.Post(() => tools.Items["tsBtnExportToCvs"].PerformClick());

                // the save dialog (Mono's own form) is given the file name and saved, as a user does
                var save = InApp.Form<Form>(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                InApp.Ui(() =>
                {
                    save.Controls.OfType<ComboBox>().Single(c => c.Text.EndsWith(".csv", StringComparison.Ordinal)).Text = file;
                    save.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                });
                // then the program offers to open the file: no
                var offer = InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm");
                Assert.True(File.Exists(file), (string)InApp.Field(offer, "msgbox_text"));
                InApp.Ui(offer.Close);

                string[] lines = File.ReadAllLines(file);
                int rows = InApp.Ui(() => grid.Rows.Count);
                Assert.Equal(rows, lines.Count(l => l.Contains(site.Authority)));
                Assert.Contains(InApp.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Title").HeaderText), lines[0]);
                Assert.Contains(lines, l => l.Contains("/dup"));
            });
        }

        [Fact]
        public void StoredScreenshot_IsBrowsedFromTheMenusAndThePane_AndRemoveAsksThenDeletes()
        {
            program.Run(site =>
            {
                Crawled(site);
                // Mono's browser control loads no page: the shot is stored as the shot taker stores it
                int id = InApp.Ui(() =>
                {
                    using (var bitmap = new Bitmap(64, 48))
                    {
                        var stored = ScreenCapturer.StoreMiniature(bitmap, new Size(64, 48), new Size(1024, 768), site, TimeSpan.FromSeconds(1));
                        TheApp.Instance.Shots.OnScreenShot(stored);
                        return stored.Id;
                    }
                });

                // Screen shots › View domain screenshots, the site's host chosen in the picker
                InApp.Command(CommandType.ScreenshotsByDomain);
                var picker = InApp.Form<DomainPicker>();
                InApp.Ui(() =>
                {
                    var hosts = picker.Controls.OfType<TreeView>().Single();
                    hosts.SelectedNode = hosts.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == site.GetLeftPart(UriPartial.Authority));
                    picker.AcceptButton.PerformClick();
                });
                var byHost = InApp.Form<ScreenshotsByDomainForm>(f => f.Text.Contains(site.Authority));
                var rows = InApp.Control<DataGridView>(byHost, "dgvShots");
                InApp.WaitUntil(() => rows.Rows.Count == 1 && ((PageScreenshot)rows.Rows[0].DataBoundItem).Id == id);

                // the site tree's page menu: Screenshot history; and the session's Screenshot pane
                InApp.Command(CommandType.ViewSession);
                var view = InApp.Form<ViewSessionForm>();
                PanesTests.SelectPage(view, "/");
                var history = (ToolStripMenuItem)InApp.Field(InApp.Control<SiteTree>(view, "siteTree"), "miScreenshotHistory");
                InApp.Post(history.PerformClick);
                var byPage = InApp.Form<ScreenshotsByDomainForm>(f => f.Text.Contains(site.ToString()));
                var pageRows = InApp.Control<DataGridView>(byPage, "dgvShots");
                InApp.WaitUntil(() => pageRows.Rows.Count == 1);
                var pane = PanesTests.Pane<ScreenshotWindow>(view);
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                var viewer = InApp.Control<ShotViewerTooled>(pane, "shotViewerTooled");
                InApp.WaitUntil(() => viewer.Screenshot != null && viewer.Screenshot.Id == id);

                // remove: No keeps the shot, Yes deletes it and both grids drop it
                var remove = (ToolStripMenuItem)InApp.Field(byPage, "miRemoveScreenshot");
                foreach (string answer in new[] { "No", "Yes" })
                {
                    InApp.Ui(() => pageRows.CurrentCell = pageRows.Rows[0].Cells[1]);
                    InApp.Post(remove.PerformClick);
                    var ask = InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm");
                    InApp.Ui(() => ask.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick());
                    InApp.WaitUntil(() => !ask.Visible);
                }
                InApp.WaitUntil(() => pageRows.Rows.Count == 0 && rows.Rows.Count == 0);
                Assert.DoesNotContain(TheApp.Instance.TheDbBuilder.GetAllScreenshots(), s => s.Id == id);
            });
        }

        [Fact]
        public void ValidationPane_ShowsTheSelectedPagesResults_AndNoneForAnErrorAnswer()
        {
            program.Run(site =>
            {
                Crawled(site);
                InApp.Command(CommandType.ViewSession);
                var view = InApp.Form<ViewSessionForm>();
                var pane = PanesTests.Pane<ValidationWindow>(view);
                var panel = InApp.Control<ValidationPanel>(pane, "validationPanel");
                var rows = InApp.Control<DataGridView>(panel, "dataGrid");
                // each page is shown as a click on the pane's tab after the selection shows it
                PanesTests.SelectPage(view, "/");
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                InApp.WaitUntil(() => panel.Enabled && rows.Rows.Count > 0 && rows.Rows[0].DataBoundItem is BrameVel.BL.ValidationDescriptor);

                // another pane clicked, a second page chosen and then the first again: the pane
                // shows the first page's results again
                var other = PanesTests.Pane<HeadingsWindow>(view);
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(other, new object[] { EventArgs.Empty }));
                PanesTests.SelectPage(view, "/dup");
                PanesTests.SelectPage(view, "/");
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                InApp.WaitUntil(() => panel.Enabled && rows.Rows.Count > 0);

                PanesTests.SelectPage(view, "/missing");
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                InApp.WaitUntil(() => !panel.Enabled && rows.Rows.Count == 0);
            });
        }

        [Fact]
        public void InternationalTab_PlainTextAndLanguageDirectivesPanes_ShowThePageChosenInItsGrid()
        {
            program.Run(site =>
            {
                Crawled(site);
                InApp.Command(CommandType.InternationalSuggestions);
                var tab = InApp.Form<InternationalSuggestionsForm>();
                var pages = InApp.Control<DataGridView>(InApp.Control<Control>(tab, "suggGridWithHRefLang"), "grid");
                InApp.WaitUntil(() => pages.Rows.Cast<DataGridViewRow>().Any(r => ((CrawledPage)r.DataBoundItem).Path == "/"));
                InApp.Ui(() => pages.CurrentCell = pages.Rows.Cast<DataGridViewRow>().First(r => ((CrawledPage)r.DataBoundItem).Path == "/").Cells[1]);

                var text = PanesTests.Pane<PlainTextWindow>(tab);
                var languages = PanesTests.Pane<LangDirectivesWindow>(tab);
                foreach (Form pane in new Form[] { text, languages })
                    InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                var plain = InApp.Control<TextBox>(text, "textBox");
                var rows = InApp.Control<DataGridView>(languages, "dataGrid");
                InApp.WaitUntil(() => plain.Text.Contains("Home") && !plain.Text.Contains("<") && rows.Rows.Count == 1);
                Assert.StartsWith("en", InApp.Ui(() => ((BrameVel.BL.Descriptors.HRefLangHolder)rows.Rows[0].DataBoundItem).DetectedLanguageContent));
            });
        }

        [Fact]
        public void HtmlAndUrlSuggestionsTabs_OpenTitledWithTheSiteAndSession()
        {
            program.Run(site =>
            {
                Crawled(site);
                InApp.Command(CommandType.HtmlSuggestions);
                var html = InApp.Form<HtmlSuggestionsForm>();
                InApp.Command(CommandType.UrlSuggestions);
                var url = InApp.Form<UrlSuggestionsForm>();
                var session = TheApp.Instance.Sessions.Single();
                Assert.Equal(HtmlSuggestionsFormController.GetSpecializedLocalText(session), InApp.Ui(() => html.Text));
                Assert.Equal(UrlSuggestionsFormController.GetSpecializedLocalText(session), InApp.Ui(() => url.Text));
            });
        }

        [Fact]
        public void PerfSuggestionsTab_CriteriaReadMoreThanTheirLimits()
        {
            program.Run(site =>
            {
                Crawled(site);
                InApp.Command(CommandType.PerfSuggestions);
                var tab = InApp.Form<PerfSuggestionsForm>();
                var depth = InApp.Item(InApp.Control<Control>(tab, "suggGridDomDepth"), "tsTxtCriteria");
                var images = InApp.Item(InApp.Control<Control>(tab, "suggGridPageImages"), "tsTxtCriteria");
                InApp.WaitUntil(() => depth.Text != "" && images.Text != "");
                Assert.Equal("More than 20", InApp.Ui(() => depth.Text));
                Assert.Equal("More than 5", InApp.Ui(() => images.Text));
            });
        }
    }
}
