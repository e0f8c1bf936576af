/*
 * Projects as a user handles them in the program: File › New project refuses an empty name.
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
    }
}
