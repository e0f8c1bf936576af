/*
 * Projects as a user handles them in the program: File › New project refuses an empty name, and
 * deleting another project from the start page's recent-projects grid asks with that project's
 * session count and leaves the current project loaded when the answer is No.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrameVel.WinFormGui;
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
        public void DeletingAnotherProject_AsksWithItsSessionCount_AndLeavesTheCurrentOneLoaded()
        {
            program.Run(() =>
            {
                string current = TheApp.Instance.AppState.LastProject;
                Open("Other");
                Open(current);

                // the delete column of the other project's row, clicked
                var grid = InApp.Form<StartPageForm>().Controls.Find("gridRecentProjects", true).OfType<DataGridView>().Single();
                InApp.Post(() =>
                {
                    int row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Project)r.DataBoundItem).Name == "Other").Index;
                    int column = grid.Columns.Cast<DataGridViewColumn>().Last().Index;
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
                });
                var box = InApp.Form<Form>(f => f.GetType().Name == "MessageBoxForm");
                var strings = new System.Resources.ResourceManager("BrameVel.WinFormGui.Resources.Strings", typeof(MainForm).Assembly);
                InApp.Ui(() =>
                {
                    var texts = new List<string>();
                    for (var t = box.GetType(); t != typeof(Form); t = t.BaseType)
                        texts.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                    Assert.Contains(string.Format(strings.GetString("ConfirmProjectDeletionWithoutCrawlSessions"), "Other"), texts);
                    box.DialogResult = DialogResult.No;
                });
                InApp.WaitUntil(() => !box.Visible);

                Assert.Equal(current, TheApp.Instance.TheDbBuilder.ProjectsManager.ProjectName);
                Assert.Contains(TheApp.Instance.Projects, p => p.Name == "Other");
            });
        }

        /// <summary>Opens the project as the recent-projects grid's Open column does.</summary>
        private static void Open(string project)
        {
            InApp.Post(() => TheApp.Instance.Commands.Invoke(new CommandEventArgs(CommandType.LoadProject, mode: StartProjectFormController.StartMode.LoadProject, projectNameText: project)));
            InApp.WaitUntil(() => InApp.Window.Text.StartsWith(project + " - ") && TheApp.Instance.AppState.LastProject == project);
        }
    }
}
