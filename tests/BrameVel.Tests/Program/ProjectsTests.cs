/*
 * Projects as a user handles them in the program: File › New project refuses an empty name; the
 * project made with File › New project reopens at the next start, and deleting another project from
 * the start page's recent-projects grid asks with that project's session count, deletes it and
 * leaves the current project loaded; another project renamed there is listed and opened under its
 * new name at the next start; a name refused in its Rename cell, then Escape, leaves no error
 * behind. The two starts run in a class of their own, without the first class's program.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class ProjectsTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public ProjectsTests(ProgramHost program)
        {
            this.program = program;
        }

        [Fact]
        public void NewProject_WithAnEmptyName_CannotBeConfirmed()
        {
            program.Run(() =>
            {
                // as File › New project does
                InApp.Post(() => TheApp.Instance.Commands.Invoke(CommandType.NewProject, null, null, StartProjectFormController.StartMode.NewProject, null, null, null, -1, null));
                var dialog = InApp.Form<StartProjectForm>();
                var ok = InApp.Control<Button>(dialog, "btnOK");
                Assert.False(InApp.Ui(() => ok.Enabled));
                InApp.Ui(() => InApp.Control<TextBox>(dialog, "txtNewProject").Text = "Named");
                Assert.True(InApp.Ui(() => ok.Enabled));
                InApp.Ui(() => dialog.DialogResult = DialogResult.Cancel);
                InApp.WaitUntil(() => !dialog.Visible);
            });
        }

        [Fact]
        public void StartPage_ShowsTheEmptySessionsMessage_OnlyAfterASwitchToAProjectWithoutSessions()
        {
            program.Run(site =>
            {
                foreach (var name in new[] { "No sessions", "Sessions A", "Sessions B" })
                {
                    // File › New project, clicked; the last two get a crawl
                    ProjectsNextStartTests.NewProject(name);
                    InApp.WaitUntil(() => InApp.Window.Text.StartsWith(name + " - "));
                    if (name != "No sessions")
                        PanesTests.Crawl(site);
                }
                InApp.Command(CommandType.StartPage);
                var start = InApp.Form<StartPageForm>();
                var sessions = InApp.Control<DataGridView>(start, "gridSessions");
                var message = InApp.Control<Label>(start, "lblEmptyControlMessage");
                var link = InApp.Control<LinkLabel>(start, "lnkAddFirstItem");
                var projects = InApp.Control<DataGridView>(start, "gridRecentProjects");
                foreach (var name in new[] { "Sessions A", "No sessions" })
                {
                    // the start page shown, the Open cell of the project's row clicked
                    ProjectsNextStartTests.ClickCell(projects, "colOpen", name);
                    bool none = name == "No sessions";
                    InApp.WaitUntil(() => InApp.Window.Text.StartsWith(name + " - ") && start.Visible && sessions.Rows.Count == (none ? 0 : 1)
                        && message.Visible == none && link.Visible == none, true, 60);
                }
            });
        }

        [DllImport("libX11")]
        private static extern byte XKeysymToKeycode(IntPtr display, ulong keysym);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, ulong delay);

        [Fact]
        public void RenameCell_ANameRefusedThenEscape_LeavesNoErrorOnHover_AndAGoodNameRenames()
        {
            program.Run(() =>
            {
                // File › New project "Taken": a name in use, the new current project at the grid's top
                ProjectsNextStartTests.NewProject("Taken");
                var grid = InApp.Form<StartPageForm>().Controls.Find("gridRecentProjects", true).OfType<DataGridView>().Single();
                InApp.WaitUntil(() => InApp.Window.Text.StartsWith("Taken - ") && grid.Visible && ((Project)grid.Rows[0].DataBoundItem).Name == "Taken" && grid.FirstDisplayedScrollingRowIndex == 0);
                Func<string, System.Drawing.Rectangle> cell = column => grid.GetCellDisplayRectangle(grid.Columns[column].Index, 1, false);
                Func<string, System.Drawing.Point> at = column => InApp.Ui(() =>
                {
                    var bounds = cell(column);
                    return grid.PointToScreen(new System.Drawing.Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
                });

                // the next row, another project's, scrolled into view by the scroll bar's arrow
                var bar = InApp.Ui(() => grid.Controls.OfType<VScrollBar>().Single());
                SessionScreenTests.Click(bar, InApp.Ui(() => bar.PointToScreen(new System.Drawing.Point(bar.Width / 2, bar.Height - bar.Width / 2))));
                InApp.WaitUntil(() => grid.ClientRectangle.Contains(cell("colRename")));

                // its Rename cell clicked, "Taken" typed and Enter: refused, the cell marked
                SessionScreenTests.Click(grid, at("colRename"));
                InApp.WaitUntil(() => grid.IsCurrentCellInEditMode);
                InApp.Ui(() => { grid.EditingControl.Text = "Taken"; grid.EndEdit(); });
                Assert.NotEmpty(InApp.Ui(() => grid.CurrentCell.ErrorText));

                // Escape, then the pointer leaves the grid and comes to rest on the cell
                bool hovered = false;
                InApp.Ui(() => grid.MouseHover += (sender, e) => hovered = true);
                var name = at("colProjectName");
                var above = InApp.Ui(() => grid.PointToScreen(new System.Drawing.Point(0, -10)));
                IntPtr display = SessionScreenTests.XOpenDisplay(IntPtr.Zero);
                XTestFakeKeyEvent(display, XKeysymToKeycode(display, 0xff1b), true, 0);
                XTestFakeKeyEvent(display, XKeysymToKeycode(display, 0xff1b), false, 0);
                SessionScreenTests.XTestFakeMotionEvent(display, -1, above.X, above.Y, 0);
                SessionScreenTests.XTestFakeMotionEvent(display, -1, name.X, name.Y, 0);
                SessionScreenTests.XCloseDisplay(display);
                InApp.WaitUntil(() => !grid.IsCurrentCellInEditMode && hovered || Application.OpenForms.OfType<ExceptionBox>().Any());
                InApp.NoExceptionBox();
                Assert.Empty(InApp.Ui(() => grid.CurrentCell.ErrorText));

                // the Rename cell again, a good name
                SessionScreenTests.Click(grid, at("colRename"));
                InApp.WaitUntil(() => grid.IsCurrentCellInEditMode);
                InApp.Ui(() => { grid.EditingControl.Text = "Renamed"; grid.EndEdit(); });
                Assert.Contains("Renamed", InApp.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => ((Project)r.DataBoundItem).Name).ToList()));
            });
        }
    }

    public class ProjectsNextStartTests
    {
        private const string First = "My first project";

        [Fact]
        public void NewProject_ReopensAtTheNextStart_WhereDeletingAnotherProjectLeavesItLoaded()
        {
            using (var first = new ProgramHost())
            {
                first.Run(MakeProjectBAndCrawl);
                using (var next = first.NextStart())
                {
                    next.Run(DeleteTheFirstProject);
                }
            }
        }

        /// <summary>File › New project "B", then a crawl of the site in it.</summary>
        private static void MakeProjectBAndCrawl(Uri site)
        {
            Assert.Equal(First, TheApp.Instance.AppState.LastProject);
            // File › New project, clicked
            NewProject("B");
            InApp.WaitUntil(() => InApp.Window.Text.StartsWith("B - ") && TheApp.Instance.AppState.LastProject == "B");
            PanesTests.Crawl(site);
        }

        private static void DeleteTheFirstProject()
        {
            // B reopened
            Assert.Equal("B", TheApp.Instance.AppState.LastProject);
            Assert.Equal("B", TheApp.Instance.TheDbBuilder.ProjectsManager.ProjectName);
            Assert.StartsWith("B - ", InApp.Ui(() => InApp.Window.Text));

            // the delete column of the first project's row, clicked
            var grid = InApp.Form<StartPageForm>().Controls.Find("gridRecentProjects", true).OfType<DataGridView>().Single();
            ClickCell(grid, "colDelete", First);
            var box = InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm");
            var strings = new System.Resources.ResourceManager("BrameVel.WinFormGui.Resources.Strings", typeof(MainForm).Assembly);
            // the first project's database opened, and it holds no session
            Assert.Equal(string.Format(strings.GetString("ConfirmProjectDeletionWithoutCrawlSessions"), First), (string)InApp.Field(box, "msgbox_text"));
            InApp.Ui(() => box.DialogResult = DialogResult.Yes);
            InApp.WaitUntil(() => !box.Visible);

            var db = TheApp.Instance.TheDbBuilder;
            Assert.DoesNotContain(db.ProjectsManager.GetProjects(), p => p.Name == First);
            Assert.DoesNotContain(TheApp.Instance.Projects, p => p.Name == First);
            // the sessions are read from B's database, which holds the crawl
            Assert.Equal("B", db.ProjectsManager.ProjectName);
            Assert.Single(db.GetAllCrawlingSessions());
        }

        [Fact]
        public void RenamingAnotherProject_RenamesItsDatabase_WhichTheNextStartListsAndOpensUnderTheNewName()
        {
            using (var first = new ProgramHost())
            {
                first.Run(site =>
                {
                    // two sessions in the first project, then B the current one
                    PanesTests.Crawl(site);
                    PanesTests.Crawl(site);
                    MakeProjectBAndCrawl(site);
                    // the start page shown, the first project's Rename cell clicked and a new name committed
                    InApp.Command(CommandType.StartPage);
                    var grid = InApp.Control<DataGridView>(InApp.Form<StartPageForm>(), "gridRecentProjects");
                    ClickCell(grid, "colRename", First);
                    InApp.WaitUntil(() => grid.IsCurrentCellInEditMode);
                    InApp.Ui(() => { grid.EditingControl.Text = "Renamed"; grid.EndEdit(); });
                    InApp.NoExceptionBox();
                });
                using (var next = first.NextStart())
                {
                    next.Run(() =>
                    {
                        Assert.Equal(new[] { "B", "Renamed" }, TheApp.Instance.Projects.Select(p => p.Name).OrderBy(n => n));
                        // the Open cell of the renamed project's row clicked: its two sessions are listed
                        var start = InApp.Form<StartPageForm>();
                        var sessions = InApp.Control<DataGridView>(start, "gridSessions");
                        ClickCell(InApp.Control<DataGridView>(start, "gridRecentProjects"), "colOpen", "Renamed");
                        InApp.WaitUntil(() => InApp.Window.Text.StartsWith("Renamed - ") && sessions.Rows.Count == 2);
                    });
                }
            }
        }

        /// <summary>File › New project, clicked, with that name typed and OK pressed.</summary>
        internal static void NewProject(string name)
        {
            InApp.Menu("miNewProject");
            var dialog = InApp.Form<StartProjectForm>();
            InApp.Ui(() => InApp.Control<TextBox>(dialog, "txtNewProject").Text = name);
            InApp.Post(() => InApp.Control<Button>(dialog, "btnOK").PerformClick());
        }

        /// <summary>The cell of that column in the project's row, clicked.</summary>
        internal static void ClickCell(DataGridView grid, string column, string project)
        {
            InApp.Post(() =>
            {
                int row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Project)r.DataBoundItem).Name == project).Index;
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
            });
        }

        [Fact]
        public void TwoClicksOnTheCurrentProjectsName_BeginNoEdit_WhileTheRenameCellStillRenames()
        {
            using (var program = new ProgramHost())
            {
                program.Run(() =>
                {
                    // File › New project "B": two projects, B the current one
                    NewProject("B");
                    var grid = InApp.Form<StartPageForm>().Controls.Find("gridRecentProjects", true).OfType<DataGridView>().Single();
                    InApp.WaitUntil(() => grid.Rows.Count == 2 && grid.CurrentRow != null && ((Project)grid.CurrentRow.DataBoundItem).Name == "B");
                    int clicks = 0;
                    InApp.Ui(() => grid.MouseUp += (sender, e) => clicks++);
                    // the project's cell in that column, and its middle on the screen, moved by the clicks so far
                    Func<string, string, System.Drawing.Rectangle> cell = (column, name) => grid.GetCellDisplayRectangle(grid.Columns[column].Index, grid.Rows.Cast<DataGridViewRow>().Single(r => ((Project)r.DataBoundItem).Name == name).Index, false);
                    Func<string, string, System.Drawing.Point> at = (column, name) => InApp.Ui(() =>
                    {
                        var bounds = cell(column, name);
                        return grid.PointToScreen(new System.Drawing.Point(bounds.X + bounds.Width / 2 + clicks, bounds.Y + bounds.Height / 2));
                    });

                    // two clicks, not a double click, on B's name
                    for (int i = 1; i <= 2; i++)
                    {
                        SessionScreenTests.Click(grid, at("colProjectName", "B"));
                        InApp.WaitUntil(() => clicks == i);
                        Assert.False(InApp.Ui(() => grid.IsCurrentCellInEditMode));
                        System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime * 2);
                    }

                    // the first project's row scrolled into view by the scroll bar's arrow, its Rename cell clicked and a new name committed
                    var bar = InApp.Ui(() => grid.Controls.OfType<VScrollBar>().Single());
                    SessionScreenTests.Click(bar, InApp.Ui(() => bar.PointToScreen(new System.Drawing.Point(bar.Width / 2, bar.Height - bar.Width / 2))));
                    InApp.WaitUntil(() => grid.ClientRectangle.Contains(cell("colRename", First)));
                    SessionScreenTests.Click(grid, at("colRename", First));
                    InApp.WaitUntil(() => grid.IsCurrentCellInEditMode && ((Project)grid.CurrentRow.DataBoundItem).Name == First);
                    InApp.Ui(() => { grid.EditingControl.Text = "Renamed"; grid.EndEdit(); });
                    Assert.Contains(TheApp.Instance.Projects, p => p.Name == "Renamed");
                    InApp.NoExceptionBox();
                });
            }
        }
    }
}
