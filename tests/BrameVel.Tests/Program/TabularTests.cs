/*
 * The tabular view of a stored session, through the program's own commands on a small site where
 * one page is linked from three others: the grid's page menu Find pages linking to URL opens the
 * tabular view of the session filtered to the pages that link to it; a click on a check box of the
 * column chooser hides or shows the column and reports the change; Pick columns in the header's
 * gear menu shows the list of columns, not the find dialog; Go to referrer moves the
 * current row to the page's referrer, and the Property pane shows it; Export to sitemap's priority
 * group shows its three boxes, each labelled, and its explanation, and the second level's value goes
 * to the file. Sitemaps › Create new sitemap lays its host grid, pages grid and page tree out inside
 * the tab with room for several rows, and a real click on the row of the host that the home page's
 * external link reached shows that host's page. With the filtered view's rows sorted by a click on
 * a column's header, and by a second one in descending order, a click on a row makes it current and
 * leaves the order as it was. The site is served in the program's domain.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Tools;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class TabularTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public TabularTests(ProgramHost program)
        {
            this.program = program;
        }

        private static Uri site;

        /// <summary>The site, served in the program's domain and crawled from the first call on.</summary>
        private static void Crawled()
        {
            if (site != null)
                return;
            var other = new TestSite(context =>
            {
                context.Response.ContentType = "text/html";
                byte[] bytes = Encoding.UTF8.GetBytes("<html><head><title>x</title></head><body>x</body></html>");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }).Root;
            site = new TestSite(context =>
            {
                string path = context.Request.Url.AbsolutePath, body;
                if (path == "/")
                    body = "<a href=\"/a\">a</a> <a href=\"/b\">b</a> <a href=\"/c\">c</a> <a href=\"/d\">d</a> <a href=\"" + other + "x\">x</a>";
                else if (path == "/a" || path == "/b" || path == "/c")
                    body = "<a href=\"/t\">t</a>";
                else if (path == "/d" || path == "/t")
                    body = "<a href=\"/\">home</a>";
                else
                {
                    context.Response.StatusCode = 404;
                    body = "";
                }
                context.Response.ContentType = "text/html";
                byte[] bytes = Encoding.UTF8.GetBytes("<html><head><title>" + path + "</title></head><body>" + body + "</body></html>");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }).Root;
            PanesTests.Crawl(site);
        }

        /// <summary>Views › View tabular on the crawled session, with its rows bound.</summary>
        private static ViewTabularForm Tabular(out DataGridViewEx grid)
        {
            Crawled();
            InApp.Command(CommandType.ViewTabular);
            var tabular = InApp.Form<ViewTabularForm>(f => !f.Text.Contains("subset"));
            var rows = grid = InApp.Control<DataGridViewEx>(tabular, "dataGrid");
            InApp.WaitUntil(() => rows.Rows.Count > 0);
            return tabular;
        }

        /// <summary>Makes the page's row the grid's current row, as a click on it does.</summary>
        private static void Select(DataGridView grid, string path)
        {
            InApp.Ui(() =>
            {
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((CrawledPage)r.DataBoundItem).Path == path);
                grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            });
        }

        private static string Current(DataGridView grid)
        {
            return InApp.Ui(() => grid.CurrentRow == null ? null : ((CrawledPage)grid.CurrentRow.DataBoundItem).Path);
        }

        [Fact]
        public void FindPagesLinkingToUrl_OpensTheTabularViewOfThePagesThatLinkToIt()
        {
            program.Run(() =>
            {
                DataGridViewEx grid;
                var tabular = Tabular(out grid);
                Select(grid, "/t");
                var find = (ToolStripMenuItem)InApp.Field(tabular, "miFindPagesLinkingToURL");
                InApp.Post(find.PerformClick);

                var filtered = InApp.Form<ViewTabularForm>(f => f.Text.Contains("subset") && f.Text.Contains(site + "t"));
                var rows = InApp.Control<DataGridViewEx>(filtered, "dataGrid");
                InApp.WaitUntil(() => rows.Rows.Count > 0);
                Assert.Equal(new[] { "/a", "/b", "/c" }, InApp.Ui(() => rows.Rows.Cast<DataGridViewRow>().Select(r => ((CrawledPage)r.DataBoundItem).Path).OrderBy(p => p).ToArray()));
            });
        }

        [Fact]
        public void ColumnChooser_CheckBoxClick_HidesOrShowsTheColumn_AndReportsIt()
        {
            program.Run(() =>
            {
                DataGridViewEx grid;
                var tabular = Tabular(out grid);
                int reported = 0;
                InApp.Ui(() => grid.ColumnVisibilityChanged += (sender, e) => reported++);
                var column = InApp.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "ContentType"));
                var tools = InApp.Control<ToolStrip>(tabular, "tsTools");
                InApp.Post(() => tools.Items["tsBtnShowHideColumns"].PerformClick());
                var chooser = InApp.Form<GridColumsChoserDialog>();
                var choices = InApp.Control<DataGridView>(chooser, "dataGrid");

                // a click on the column's check box: the grid makes the cell current, then raises its content click
                foreach (bool visible in new[] { false, true })
                {
                    InApp.Ui(() =>
                    {
                        var row = choices.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem == column);
                        choices.CurrentCell = row.Cells["colVisible"];
                        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(choices, new object[] { new DataGridViewCellEventArgs(choices.CurrentCell.ColumnIndex, row.Index) });
                    });
                    Assert.Equal(visible, InApp.Ui(() => column.Visible));
                    Assert.Equal(visible ? 2 : 1, reported);
                }
                InApp.Ui(chooser.Close);
            });
        }

        [Fact]
        public void GearMenu_PickColumns_ShowsTheColumnList_NotTheFindDialog()
        {
            program.Run(() =>
            {
                DataGridViewEx grid;
                Tabular(out grid);
                var helper = InApp.Field(grid, "gridContextMenuHelper");
                var gear = (Rectangle)InApp.Field(helper, "gearRect");
                // a click on the gear opens the header menu
                InApp.Ui(() => helper.GetType().GetMethod("grid_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(helper, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 1, gear.X + gear.Width / 2, gear.Y + gear.Height / 2, 0) }));
                var menu = (ContextMenuStrip)InApp.Field(helper, "menuHeader");
                InApp.WaitUntil(() => menu.Visible);
                var columns = (ToolStripMenuItem)InApp.Field(helper, "miColumns");
                try
                {
                    InApp.Post(columns.PerformClick);
                    InApp.WaitUntil(() => columns.DropDown.Visible || Application.OpenForms.OfType<FindInGridDialog>().Any());
                    Assert.False(InApp.Ui(() => Application.OpenForms.OfType<FindInGridDialog>().Any()));
                    Assert.Equal(InApp.Ui(() => grid.Columns.Count), InApp.Ui(() => columns.DropDownItems.Count));
                }
                finally
                {
                    InApp.Ui(() =>
                    {
                        foreach (var find in Application.OpenForms.OfType<FindInGridDialog>().ToArray())
                            find.Close();
                        menu.Close();
                    });
                }
            });
        }

        [Fact]
        public void GoToReferrer_MovesTheCurrentRowToThePagesReferrer()
        {
            program.Run(() =>
            {
                DataGridViewEx grid;
                var tabular = Tabular(out grid);
                Select(grid, "/t");
                string referrer = InApp.Ui(() => ((CrawledPage)grid.CurrentRow.DataBoundItem).GetPageReferrerFullUri().AbsolutePath);
                Assert.Contains(referrer, new[] { "/a", "/b", "/c" });

                var go = (ToolStripMenuItem)InApp.Field(tabular, "miGoToReferrer");
                InApp.Ui(go.PerformClick);
                Assert.Equal(referrer, Current(grid));
                // the page panes follow the current row: the Property pane shows the referrer
                var properties = InApp.Control<PropertyGrid>(PanesTests.Pane<PropertyWindow>(tabular), "propertyGrid");
                InApp.WaitUntil(() => properties.SelectedObject is CrawledPageViewModel && ((CrawledPageViewModel)properties.SelectedObject).CrawledPage.Path == referrer);
            });
        }

        [Fact]
        public void SortedByAColumn_AClickOnARowMakesItCurrent_AndKeepsTheOrder()
        {
            program.Run(() =>
            {
                InApp.Ui(() => InApp.Window.Bounds = new Rectangle(0, 0, 1580, 980));
                DataGridViewEx grid;
                var tabular = Tabular(out grid);
                Select(grid, "/t");
                InApp.Post(((ToolStripMenuItem)InApp.Field(tabular, "miFindPagesLinkingToURL")).PerformClick);
                var filtered = InApp.Form<ViewTabularForm>(f => f.Text.Contains("subset") && f.Text.Contains(site + "t"));
                var rows = InApp.Control<DataGridViewEx>(filtered, "dataGrid");
                InApp.WaitUntil(() => rows.Rows.Count == 3);
                var path = InApp.Ui(() => rows.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Path"));
                Func<int, Point> centre = row => InApp.Ui(() =>
                {
                    Rectangle cell = rows.GetCellDisplayRectangle(path.Index, row, true);
                    return rows.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                });
                Func<string[]> shown = () => InApp.Ui(() => rows.Rows.Cast<DataGridViewRow>().Select(r => ((CrawledPage)r.DataBoundItem).Path).ToArray());

                // a click on the column's header sorts the rows by it, a second one in descending
                // order; a click on a row makes it current and leaves the rows where they are
                foreach (var order in new[] { new[] { "/a", "/b", "/c" }, new[] { "/c", "/b", "/a" } })
                {
                    SessionScreenTests.Click(rows, centre(-1));
                    InApp.WaitUntil(() => rows.SortedColumn == path && rows.SortOrder == (order[0] == "/a" ? SortOrder.Ascending : SortOrder.Descending));
                    Assert.Equal(order, shown());
                    foreach (string page in order[0] == "/a" ? new[] { "/b" } : new[] { "/a", "/c" })
                    {
                        SessionScreenTests.Click(rows, centre(Array.IndexOf(order, page)));
                        InApp.WaitUntil(() =>
                        {
                            InApp.NoExceptionBox();
                            return rows.CurrentRow != null && ((CrawledPage)rows.CurrentRow.DataBoundItem).Path == page;
                        });
                        Assert.Equal(order, shown());
                    }
                }
            });
        }

        [Fact]
        public void ExportToSitemap_PriorityGroupShowsItsLabelledBoxes_AndTheSecondLevelGoesToTheFile()
        {
            program.Run(() =>
            {
                DataGridViewEx grid;
                var tabular = Tabular(out grid);
                InApp.Post(InApp.Item(tabular, "tsBtnExportToSitemap").PerformClick);
                var dialog = InApp.Form<SitemapOptionsDialog>();
                var group = InApp.Control<CheckGroupBox>(dialog, "chkGrpAddPriority");
                InApp.Ui(() => ((CheckBox)InApp.Field(group, "checkBox")).Checked = true);
                InApp.Ui(() => InApp.Control<NumericUpDown>(dialog, "nudPriorityLev2nd").Value = 0.5M);

                // each box with its label beside it and the explanation, all inside every container up to the dialog
                foreach (var pair in new[] { "HP:Home", "1st:1st", "2nd:2nd" }.Select(p => p.Split(':')))
                {
                    var box = InApp.Control<NumericUpDown>(dialog, "nudPriorityLev" + pair[0]);
                    var label = InApp.Control<Label>(dialog, "lblDepth" + pair[1]);
                    Assert.True(InApp.Ui(() => InSight(box, dialog) && InSight(label, dialog)), pair[1] + " not in sight");
                    Assert.InRange(InApp.Ui(() => label.Top + label.Height / 2 - box.Top), 0, InApp.Ui(() => box.Height));
                }
                Assert.True(InApp.Ui(() => InSight(InApp.Control<Label>(dialog, "lblExplainNullPriority"), dialog)));

                // OK, in Mono's save dialog the file name, then Save; "open it?" closed
                string file = Path.Combine(Path.GetTempPath(), "bv-sitemap-" + Guid.NewGuid().ToString("N") + ".xml");
                InApp.Post(InApp.Control<Button>(dialog, "btnOK").PerformClick);
                var save = InApp.Form<Form>(f => f.Modal && f.GetType().Name == "DialogForm");
                InApp.Ui(() => save.Controls.Cast<Control>().OfType<ComboBox>().First(c => c.Text == "sitemap.xml").Text = file);
                InApp.Post(() => save.Controls.Cast<Control>().OfType<Button>().First(b => b.Text == "Save").PerformClick());
                InApp.Ui(InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm").Close);
                XNamespace ns = "http://www.sitemaps.org/schemas/sitemap/0.9";
                // the export leaves out a priority of 0.5, the protocol's default
                var priorities = XDocument.Load(file).Root.Elements(ns + "url").ToDictionary(u => (string)u.Element(ns + "loc"), u => (string)u.Element(ns + "priority") ?? "0.5");
                File.Delete(file);
                Assert.Equal("1.0", priorities[site.ToString()]);
                Assert.Equal("0.9", priorities[site + "a"]);
                Assert.Equal("0.5", priorities[site + "t"]);
            });
        }

        [Fact]
        public void CreateNewSitemap_HasRoomForItsGridsAndTree_AndAClickOnTheOtherHostShowsItsPage()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Ui(() => InApp.Window.Bounds = new Rectangle(0, 0, 1580, 980));
                InApp.Menu("miCreateNewSitemap");
                var create = InApp.Form<SitemapCreate>();
                var hosts = InApp.Control<DataGridViewEx>(create, "authGrid");
                var pages = InApp.Control<DataGridViewEx>(create, "dataGrid");
                var tree = InApp.Control<Control>(create, "treeViewAdvIndex");
                InApp.WaitUntil(() => hosts.Rows.Count == 2 && pages.Rows.Count > 1);

                // each inside the tab, the grids with room for a header and three rows, the tree for five
                foreach (var control in new[] { hosts, pages, tree })
                    Assert.True(InApp.Ui(() => create.RectangleToScreen(create.ClientRectangle).Contains(control.RectangleToScreen(control.ClientRectangle))), control.Name + " outside the tab");
                int row = InApp.Ui(() => hosts.RowTemplate.Height);
                Assert.True(InApp.Ui(() => hosts.Height >= hosts.ColumnHeadersHeight + 3 * row && pages.Height >= pages.ColumnHeadersHeight + 3 * row && tree.Height >= 5 * row), "no room for several rows");

                // a click on the start host's row, then on the other host's (the grid's current row
                // is the first, whichever host the tab opens on)
                foreach (bool start in new[] { true, false })
                    SessionScreenTests.Click(hosts, InApp.Ui(() =>
                    {
                        var host = hosts.Rows.Cast<DataGridViewRow>().Single(r => (((SitemapCreateController.ModelAndDic)r.DataBoundItem).Authority == site.GetLeftPart(UriPartial.Authority)) == start);
                        Rectangle cell = hosts.GetCellDisplayRectangle(0, host.Index, true);
                        return hosts.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                    }));
                InApp.WaitUntil(() => pages.Rows.Count == 1 && ((CrawledPage)pages.Rows[0].DataBoundItem).Path == "/x");
            });
        }

        /// <summary>True when the control is wholly inside each of its containers up to the form.</summary>
        private static bool InSight(Control control, Form form)
        {
            var bounds = control.RectangleToScreen(control.ClientRectangle);
            for (var parent = control.Parent; parent != null && control != form; control = parent, parent = parent.Parent)
                if (!parent.RectangleToScreen(parent.ClientRectangle).Contains(bounds))
                    return false;
            return true;
        }
    }
}
