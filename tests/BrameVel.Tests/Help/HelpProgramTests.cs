/*
 * The help program: its start argument and the file exchange with the main program. Each test
 * makes its own help form on the tests' UI thread, as each run of the program does; the main side
 * is played by writing one-line *.tmp files the way MainFormIPCController writes them, and its
 * answers are read back from the *.tmph files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrameVel.BrameVelHelp.Winforms.Forms;
using BrameVel.WinFormGui.IPC;
using BrameVelHelp;
using Xunit;

namespace BrameVel.Tests.Help
{
    public class HelpProgramTests
    {
        public HelpProgramTests()
        {
            // The IPC controllers are one per process: drop those an earlier test left behind (a
            // main side left watching the folder would take the help program's answers).
            HelpFormIPCController.Instance?.StopIPC();
            typeof(HelpFormIPCController).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            MainFormIPCController.Instance?.StopIPC();
        }

        [Fact]
        public void StartArgument_SetsBoundsLanguageThemeClosingFlagAndTopic()
        {
            UiThread.Run(() =>
            {
                var form = new HelpForm();
                typeof(HelpForm).Assembly.GetType("BrameVelHelp.Program")
                    .GetMethod("ApplyStartArgument", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { form, "10;20;640;480;it;Vintage;True;Tools_Crawl" });

                Assert.Equal(new Rectangle(10, 20, 640, 480), form.Bounds);
                Assert.Equal("Guida di BrameVel", form.Text);
                Assert.Equal("it", HelpFormIPCController.Instance.CurrentLanguage);
                Assert.Equal("Vintage", HelpFormIPCController.Instance.CurrentTheme);
                Assert.True(HelpFormIPCController.Instance.HelpClosingShown);
                Assert.Equal("Tools_Crawl", CurrentId(form));
                form.Dispose();
            });
        }

        [Fact]
        public void MainSideCommands_ReachTheForm_AndClosingIsReportedBack()
        {
            UiThread.Run(() =>
            {
                var form = new HelpForm();
                form.Show();
                // The folder the main side writes to, as MainFormIPCController finds it.
                string dir = Path.Combine(BrameVel.Spider.DB.DBBuilder.GetUserAppDataApplicationPath(), "IPC");
                foreach (string old in Directory.GetFiles(dir, "*.tmph"))
                    File.Delete(old);

                Send(dir, "Size", "MOVE:30;40;500;300");
                UiThread.WaitUntil(() => form.Bounds == new Rectangle(30, 40, 500, 300));
                Send(dir, "HelpId", "ID:Tools_Crawl");
                UiThread.WaitUntil(() => CurrentId(form) == "Tools_Crawl");
                Send(dir, "Language", "LANG:it");
                UiThread.WaitUntil(() => form.Text == "Guida di BrameVel");

                // The first close asks once whether help opens at startup; the watchdog answers by
                // closing the question box.
                string closed = Path.Combine(dir, "HelpFormClosed.tmph");
                using (var watchdog = new System.Windows.Forms.Timer { Interval = 500 })
                {
                    watchdog.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) box.Close(); };
                    watchdog.Start();
                    Send(dir, "System", "CLOSE");
                    UiThread.WaitUntil(() => File.Exists(closed) && form.IsDisposed);
                }

                Assert.Equal("SHOWN:True", File.ReadAllLines(Path.Combine(dir, "HelpClosingShown.tmph"))[0]);
                Assert.StartsWith("CLOSED:500;", File.ReadAllLines(closed)[0]);
            });
        }

        static string CurrentId(HelpForm form)
        {
            var controller = (HelpFormController)typeof(HelpForm)
                .GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return controller.CurrentId;
        }

        static void Send(string dir, string name, string message)
        {
            // A file left by an earlier run goes first, as the main side does: only a new file is
            // heard.
            File.Delete(Path.Combine(dir, name + ".tmp"));
            File.WriteAllText(Path.Combine(dir, name + ".tmp"), message + Environment.NewLine);
        }
    }
}
