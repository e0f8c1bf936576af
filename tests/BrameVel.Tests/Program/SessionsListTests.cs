/*
 * The sessions list: a crawl of the test site, started as the menu starts it and ended in the
 * program's own crawl tab, adds its session to the project's sessions (the list is filled across
 * threads), and the tabular view opened through the program's command, which takes the one session
 * without asking, lists the pages stored for it. The Manage sessions and start page grids show each
 * finished crawl's duration; Manage sessions' empty-grid message stays hidden while its grid has
 * rows and shows once both sessions are removed, and the start page's empty-grid link lies within
 * its grid. A Manage sessions tab opened again after its tab was closed follows the removals too,
 * and after the second of three sessions is removed its crawl session pane shows the session then
 * selected; clicks on a row's cells begin no edit, Rename session does.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Tools;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class SessionsListTests
    {
        [Fact]
        public void ACrawlEndedInItsTab_IsInTheSessions_AndTheTabularViewListsItsPages()
        {
            using (var program = new ProgramHost())
                program.Run(CrawlThenViewTabular);
        }

        [Fact]
        public void TwoFinishedCrawls_ShowTheirDurations_AndHideTheEmptyGridMessageUntilBothAreRemoved()
        {
            using (var program = new ProgramHost())
                program.Run(site =>
                {
                    CrawlsThenManageSessions(site);
                    var manage = InApp.Control<DataGridView>(InApp.Form<ManageSessionsForm>(), "grid");
                    var start = InApp.Control<DataGridView>(InApp.Ui(() => Application.OpenForms.OfType<StartPageForm>().Single()), "gridSessions");
                    foreach (var grid in new[] { manage, start })
                    {
                        InApp.WaitUntil(() => grid.Rows.Count == 2);
                        var shown = InApp.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => new
                        {
                            Session = (CrawlingSession)r.DataBoundItem,
                            Duration = Convert.ToString(r.Cells["colCrawlDuration"].FormattedValue)
                        }).ToList());
                        foreach (var row in shown)
                            Assert.Equal((row.Session.EndDate.Value - row.Session.StartDate).ToString(), row.Duration);
                    }

                    // Manage sessions' empty-grid message is hidden over the rows, and shows once the
                    // tabs are closed and both sessions are removed, the selected top row each time
                    var form = InApp.Form<ManageSessionsForm>();
                    var message = InApp.Control<Label>(form, "lblEmptyControlMessage");
                    InApp.WaitUntil(() => !message.Visible, true, 60);
                    foreach (var tab in InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>().Where(d => d.Controls.Find("SiteFetcherDialog", true).Any()).ToList()))
                        InApp.Ui(tab.Close);
                    var remove = (ToolStripMenuItem)InApp.Field(form, "miRemoveSession");
                    for (int left = 1; left >= 0; left--)
                    {
                        InApp.Ui(() => manage.CurrentCell = manage.Rows[0].Cells[1]);
                        InApp.Post(remove.PerformClick);
                        var ask = InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm");
                        InApp.Ui(() => ask.DialogResult = DialogResult.Yes);
                        InApp.WaitUntil(() => !ask.Visible && manage.Rows.Count == left);
                    }
                    InApp.WaitUntil(() => message.Visible, true, 60);
                    // the start page's link that starts a new crawl lies within its grid
                    var link = InApp.Control<LinkLabel>(start, "lnkAddFirstItem");
                    Assert.True(InApp.Ui(() => start.ClientRectangle.Contains(link.Bounds)), "the start page's link lies outside its grid");
                });
        }

        [Fact]
        public void ManageSessionsOpenedAgainAfterItsTabClosed_FollowsTheRemovals()
        {
            using (var program = new ProgramHost())
                program.Run(site =>
                {
                    CrawlsThenManageSessions(site);
                    var first = InApp.Form<ManageSessionsForm>();
                    // its tab, the start page's and the crawl tabs (whose sessions cannot be removed while open) closed as their close boxes do;
                    // the one opened again follows each removal: its rows, count, items and empty-grid message
                    foreach (var tab in InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>().Where(d => new[] { "SiteFetcherDialog", "ManageSessionsForm", "StartPageForm" }.Any(f => d.Controls.Find(f, true).Any())).ToList()))
                    {
                        InApp.WaitUntil(() => tab.CanClose);
                        InApp.Ui(tab.DockHandler.Close);
                    }
                    InApp.WaitUntil(() => first.IsDisposed);
                    InApp.Command(CommandType.ManageSessions);
                    var form = InApp.Form<ManageSessionsForm>(f => f != first);
                    var grid = InApp.Control<DataGridView>(form, "grid");
                    var count = (ToolStripTextBox)InApp.Field(form, "tsTxtTotSessions");
                    var remove = (ToolStripMenuItem)InApp.Field(form, "miRemoveSession");
                    var message = InApp.Control<Label>(form, "lblEmptyControlMessage");
                    for (int left = 1; left >= 0; left--)
                    {
                        InApp.WaitUntil(() => grid.Rows.Count == left + 1);
                        InApp.Ui(() => grid.CurrentCell = grid.Rows[0].Cells[1]);
                        InApp.Post(remove.PerformClick);
                        var ask = InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm");
                        InApp.Ui(() => ask.DialogResult = DialogResult.Yes);
                        InApp.WaitUntil(() => !ask.Visible && grid.Rows.Count == left && count.Text == left.ToString() && remove.Enabled == (left > 0), true, 60);
                    }
                    InApp.WaitUntil(() => message.Visible, true, 60);
                });
        }

        [Fact]
        public void RemovingTheSecondOfThreeSessions_TheCrawlSessionPaneShowsTheSessionNowSelected()
        {
            using (var program = new ProgramHost())
                program.Run(site =>
                {
                    CrawlsThenManageSessions(site, 3);
                    var form = InApp.Form<ManageSessionsForm>();
                    var grid = InApp.Control<DataGridView>(form, "grid");
                    var started = InApp.Control<TextBox>(PanesTests.Pane<CrawlSessionWindow>(form), "txtStartDate");
                    foreach (var tab in InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>().Where(d => d.Controls.Find("SiteFetcherDialog", true).Any()).ToList()))
                        InApp.Ui(tab.Close);
                    InApp.WaitUntil(() => grid.Rows.Count == 3);
                    InApp.Ui(() => grid.CurrentCell = grid.Rows[1].Cells[1]);
                    InApp.Post(((ToolStripMenuItem)InApp.Field(form, "miRemoveSession")).PerformClick);
                    var ask = InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm");
                    InApp.Ui(() => ask.DialogResult = DialogResult.Yes);
                    InApp.WaitUntil(() => !ask.Visible && grid.Rows.Count == 2);
                    // the pane shows the session of the row now current, the third one before
                    InApp.WaitUntil(() => started.Text == ((CrawlingSession)grid.CurrentRow.DataBoundItem).StartDate.ToString(CultureInfo.CurrentCulture), true, 60);

                    // two real clicks, not a double click, on that row's address begin no edit; Rename session begins one
                    int clicks = 0;
                    InApp.Ui(() => grid.MouseUp += (sender, e) => clicks++);
                    for (int i = 1; i <= 2; i++)
                    {
                        SessionScreenTests.Click(grid, InApp.Ui(() =>
                        {
                            var cell = grid.GetCellDisplayRectangle(grid.Columns["colBaseUri"].Index, grid.CurrentRow.Index, false);
                            return grid.PointToScreen(new System.Drawing.Point(cell.X + 10 + i, cell.Y + cell.Height / 2));
                        }));
                        InApp.WaitUntil(() => clicks == i);
                        Assert.False(InApp.Ui(() => grid.IsCurrentCellInEditMode));
                        System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime * 2);
                    }
                    InApp.Post(((ToolStripMenuItem)InApp.Field(form, "miRenameSession")).PerformClick);
                    InApp.WaitUntil(() => grid.IsCurrentCellInEditMode && grid.CurrentCell.OwningColumn.Name == "colSessionName");
                    InApp.Ui(() => grid.CancelEdit());
                });
        }

        /// <summary>Crawls of the site (two unless told), all stored, then Manage sessions opened.</summary>
        static void CrawlsThenManageSessions(Uri site, int crawls = 2)
        {
            for (int i = 0; i < crawls; i++)
                PanesTests.Crawl(site);
            InApp.WaitUntil(() => TheApp.Instance.Sessions.Count(s => s.EndDate != null) == crawls && DBBuilder.UnsavedItems == 0);
            InApp.Command(CommandType.ManageSessions);
        }

        static void CrawlThenViewTabular(Uri site)
        {
            InApp.Command(CommandType.NewCrawl);
            var dialog = InApp.Form<NewCrawlForm>();
            var address = InApp.Control<ComboBox>(dialog, "cmbAddress");
            InApp.Ui(() => { address.Text = site.ToString(); });
            var fetch = InApp.Control<Button>(dialog, "btnFetch");
            InApp.Post(fetch.PerformClick);
            var tab = InApp.Form<SiteFetcherDialog>();
            InApp.WaitUntil(() => tab.CanClose && DBBuilder.UnsavedItems == 0);
            Assert.Same(tab.CrawlSession, InApp.Ui(() => TheApp.Instance.Sessions.Single()));

            InApp.Command(CommandType.ViewTabular);
            var grid = InApp.Control<DataGridView>(InApp.Form<ViewTabularForm>(), "dataGrid");
            var stored = TheApp.Instance.TheDbBuilder.GetCrawledPages(tab.CrawlSession).Select(p => p.Url.ToString()).OrderBy(u => u).ToArray();
            InApp.WaitUntil(() => grid.Rows.Count == stored.Length);
            Assert.Equal(stored, InApp.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => ((CrawledPage)r.DataBoundItem).Url.ToString()).OrderBy(u => u).ToArray()));
            Assert.Contains(new Uri(site, "/it").ToString(), stored);
        }
    }
}
