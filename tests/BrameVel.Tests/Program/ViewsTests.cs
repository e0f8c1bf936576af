/*
 * The views of a stored session, through the program's own commands on the crawled test site:
 * selecting a page in the session view's site tree feeds the properties pane and the panes after
 * it; the tabular view's Find button refuses an empty query and lists the matching pages in the
 * find-results pane; its Export to CSV writes the grid's visible columns and rows to the file named
 * in the save dialog.
 */
using System;
using System.IO;
using System.Linq;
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
                    Assert.Same(page, ((BrameVel.BL.Filters.PageHolder)PanesTests.Field(PanesTests.Field(host, pane), "pageHolder")).Page);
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
                var errors = (ErrorProvider)PanesTests.Field(dialog, "errorProvider");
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
                Assert.True(File.Exists(file), (string)PanesTests.Field(offer, "msgbox_text"));
                InApp.Ui(offer.Close);

                string[] lines = File.ReadAllLines(file);
                int rows = InApp.Ui(() => grid.Rows.Count);
                Assert.Equal(rows, lines.Count(l => l.Contains(site.Authority)));
                Assert.Contains(InApp.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Title").HeaderText), lines[0]);
                Assert.Contains(lines, l => l.Contains("/dup"));
            });
        }
    }
}
