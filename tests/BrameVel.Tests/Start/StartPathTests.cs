/*
 * The program starts as a user starts it: Program.Main with its splash, containers, single-instance
 * controller and subscription check against the app service stand-in, in an application domain of
 * its own with the program's settings pointed at the stand-in and a new user data folder. The main
 * window comes up on a first project in the Community edition with the start page open, and the
 * program's exit command ends Main.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using StandInServer = BrameVel.ServiceStandIns.StandInServer;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Start
{
    public class StartPathTests
    {
        [Fact]
        public void Program_ShowsTheFirstProjectInTheCommunityEdition_AndExitsThroughItsCommand()
        {
            string bin = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string home = Path.Combine(Path.GetTempPath(), "bv-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            using (var server = new StandInServer(0, new string[0]))
            {
                string config = Path.Combine(home, "BrameVel.exe.config");
                File.WriteAllText(config, File.ReadAllText(Path.Combine(bin, "BrameVel.exe.config")).Replace("http://127.0.0.1:8733/", server.Address.ToString()));
                var domain = AppDomain.CreateDomain("BrameVel", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = config });
                string[] seen;
                bool ended;
                try
                {
                    var run = (ProgramRun)domain.CreateInstanceAndUnwrap(typeof(ProgramRun).Assembly.FullName, typeof(ProgramRun).FullName);
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
                    var main = new Thread(() => domain.ExecuteAssembly(Path.Combine(bin, "BrameVel.exe")));
                    main.SetApartmentState(ApartmentState.STA);
                    main.IsBackground = true;
                    main.Start();
                    seen = run.WaitForStartPageThenExit();
                    ended = main.Join(30000);
                }
                finally
                {
                    // The domain stays: Mono's unloading aborts the program's threads and may fail.
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
                }

                // The project's name joins the title through SafeGui, which Mono may leave undone
                // once the splash's message loop has ended; the edition is set by the window itself.
                Assert.EndsWith("BrameVel Community edition", seen[0]);
                Assert.Equal("True", seen[1]);
                Assert.True(ended);
                Assert.True(File.Exists(Path.Combine(home, "aStonish", "BrameVel", "Projects", "My first project.sqlite")));
                Assert.Contains(server.Received, l => l.Contains("GetLatestUpdate"));
            }
        }
    }

    /// <summary>
    /// Runs in the program's domain while Main runs there: closes the dialogs that a user would
    /// close (the purchase notice), waits for the start page, then gives the main window's title
    /// and whether the start page opened, and invokes the program's exit command.
    /// </summary>
    public class ProgramRun : MarshalByRefObject
    {
        public string[] WaitForStartPageThenExit()
        {
            MainForm window = null;
            bool startPage = false;
            for (int i = 0; i < 120 && !startPage; i++)
            {
                Thread.Sleep(500);
                var forms = Application.OpenForms.Cast<Form>().ToList();
                foreach (var dialog in forms.Where(f => f.Modal))
                    dialog.BeginInvoke((Action)dialog.Close);
                window = forms.OfType<MainForm>().FirstOrDefault();
                startPage = window != null && forms.OfType<StartPageForm>().Any(f => f.Visible);
            }
            string title = window == null ? null : (string)window.Invoke((Func<string>)(() => window.Text));
            if (window != null)
                window.Invoke((Action)(() => TheApp.Instance.Commands.Invoke(CommandType.ProgramExit)));
            return new[] { title, startPage.ToString() };
        }
    }
}
