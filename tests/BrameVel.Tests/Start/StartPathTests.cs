/*
 * The program starts as a user starts it: Program.Main with its splash, containers, single-instance
 * controller and subscription check against the app service stand-in, in an application domain of
 * its own with the program's settings pointed at the stand-in and a new user data folder. The main
 * window comes up on a first project in the Community edition with the start page open, and the
 * program's exit command ends Main.
 */
using System.IO;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Start
{
    public class StartPathTests
    {
        [Fact]
        public void Program_ShowsTheFirstProjectInTheCommunityEdition_AndExitsThroughItsCommand()
        {
            using (var program = new ProgramHost())
            {
                // the project's name is set in the title across threads, after the splash has gone
                program.Run(() => InApp.WaitUntil(() => InApp.Window.Text.StartsWith("My first project") && InApp.Window.Text.EndsWith("BrameVel Community edition")));

                Assert.True(program.Exit());
                Assert.True(File.Exists(Path.Combine(program.Home, "aStonish", "BrameVel", "Projects", "My first project.sqlite")));
                Assert.Contains(program.Server.Received, l => l.Contains("GetLatestUpdate"));
            }
        }
    }
}
