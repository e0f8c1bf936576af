/*
 * Runs the program as a user starts it, for the tests that follow a job through the program's own
 * command path: the service stand-in on a free port, the program's settings pointed at it, a new
 * user data folder, the test site on loopback, and BrameVel.exe's Main on a thread of its own in an
 * application domain of its own, where the program's message loop pumps its forms for as long as
 * they live. A test hands Run a static method (the delegate crosses into the program's domain, so
 * it captures nothing): it runs there on the test's thread, and InApp runs parts of it on the main
 * window's thread. Exit ends Main through the program's own exit command; NextStart starts the
 * program again on the same user data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.ObjectModel;
using StandInServer = BrameVel.ServiceStandIns.StandInServer;

namespace BrameVel.Tests
{
    public sealed class ProgramHost : IDisposable
    {
        private readonly AppDomain domain;
        private readonly InProgram inProgram;
        // the program started before this one on the same user data folder, which owns the stand-in and the site
        private readonly ProgramHost previous;

        public StandInServer Server { get; private set; }
        public TestSite Site { get; private set; }
        public string Home { get; private set; }

        public ProgramHost() : this(null)
        {
        }

        private ProgramHost(ProgramHost previous)
        {
            string bin = Path.GetDirectoryName(typeof(WinFormGui.Program).Assembly.Location);
            string config;
            this.previous = previous;
            if (previous == null)
            {
                Home = Path.Combine(Path.GetTempPath(), "bv-program-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Home);
                Site = new TestSite();
                Server = new StandInServer(0, new[] { Site.Root.ToString() });
                config = Path.Combine(Home, "BrameVel.exe.config");
                File.WriteAllText(config, File.ReadAllText(Path.Combine(bin, "BrameVel.exe.config")).Replace("http://127.0.0.1:8733/", Server.Address.ToString()));
            }
            else
            {
                Home = previous.Home;
                Site = previous.Site;
                Server = previous.Server;
                config = Path.Combine(Home, "BrameVel.exe.config");
            }
            // the user data folder; it stays set while the program runs, which reads it when it needs it
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            domain = AppDomain.CreateDomain("BrameVel", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = config });
            inProgram = (InProgram)domain.CreateInstanceAndUnwrap(typeof(InProgram).Assembly.FullName, typeof(InProgram).FullName);
            // the pointer in the screen's corner, out of the splash's way: under Mono the splash's
            // thread and the main one share one hover timer, which crossing events on both at once
            // can leave broken ("Key cannot be null" in KillTimer)
            IntPtr display = Jobs.SessionScreenTests.XOpenDisplay(IntPtr.Zero);
            Jobs.SessionScreenTests.XTestFakeMotionEvent(display, -1, 0, 0, 0);
            Jobs.SessionScreenTests.XCloseDisplay(display);
            inProgram.Start(Path.Combine(bin, "BrameVel.exe"));
            inProgram.WaitForMainWindow();
        }

        /// <summary>Runs the scenario in the program's domain.</summary>
        public void Run(Action scenario)
        {
            inProgram.Run(scenario);
        }

        /// <summary>Runs the scenario in the program's domain with the test site's address.</summary>
        public void Run(Action<Uri> scenario)
        {
            inProgram.Run(scenario, Site.Root);
        }

        /// <summary>Ends Main through the program's exit command; true when it ended.</summary>
        public bool Exit()
        {
            return inProgram.Exit();
        }

        /// <summary>
        /// Ends this program and starts it again, as a user does, on the same user data folder,
        /// stand-in and test site; the next program's Dispose leaves those to this one's.
        /// </summary>
        public ProgramHost NextStart()
        {
            if (!Exit())
                throw new TimeoutException("the program did not end");
            return new ProgramHost(this);
        }

        public void Dispose()
        {
            // The domain stays: Mono's unloading aborts the program's threads and may fail.
            try
            {
                Exit();
            }
            finally
            {
                if (previous == null)
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
                    Server.Dispose();
                    Site.Dispose();
                }
            }
        }
    }

    /// <summary>Lives in the program's domain and runs the scenarios there.</summary>
    public class InProgram : MarshalByRefObject
    {
        private Thread main;
        // a control of Main's thread that outlives its windows
        private Control invoker;

        /// <summary>
        /// Starts Main on a thread of the program's domain: a thread begun in the tests' domain
        /// would hold the end of the test run while it lives, as Mono unloads that domain then.
        /// </summary>
        public void Start(string exe)
        {
            main = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(exe));
            main.SetApartmentState(ApartmentState.STA);
            main.IsBackground = true;
            main.Start();
        }

        /// <summary>
        /// Ends Main through the program's exit command, once the dialogs that a failed scenario
        /// left open are closed as a user closes them; an exception box is left as a user leaves a
        /// program that keeps failing, by its choice to quit. True when Main ended.
        /// </summary>
        public bool Exit()
        {
            var end = DateTime.UtcNow.AddSeconds(120);
            bool asked = false;
            while (main.IsAlive && DateTime.UtcNow < end)
            {
                try
                {
                    // not Invoke: a thread that ends meanwhile would never answer
                    var step = invoker.BeginInvoke((Func<bool>)ExitStep);
                    if (step.AsyncWaitHandle.WaitOne(5000) && (bool)invoker.EndInvoke(step) && !asked)
                    {
                        InApp.Command(CommandType.ProgramExit);
                        asked = true;
                    }
                }
                catch (InvalidOperationException)
                {
                    // the thread's handles are gone: Main is ending
                }
                main.Join(500);
            }
            return !main.IsAlive;
        }

        /// <summary>True when nothing stands in the way of the exit command.</summary>
        private static bool ExitStep()
        {
            if (CloseDialogs(DialogResult.Abort))
                return false;
            // Under Mono a quit goes to the main window, which a quit asked from a dialog has
            // already closed: Main's loop goes on until the quit is posted with no main form.
            if (InApp.Window.IsDisposed)
            {
                SingleInstanceController.Instance.ApplicationContext.MainForm = null;
                Application.ExitThread();
            }
            return !InApp.Window.IsDisposed;
        }

        private static bool CloseDialogs(DialogResult onExceptionBox)
        {
            var dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
            foreach (var dialog in dialogs)
            {
                var each = dialog;
                if (each is ExceptionBox && onExceptionBox != DialogResult.None)
                    each.BeginInvoke((Action)(() => each.DialogResult = onExceptionBox));
                else
                    each.BeginInvoke((Action)each.Close);
            }
            return dialogs.Any();
        }

        public void WaitForMainWindow()
        {
            // the notices shown at start are closed as a user closes them
            InApp.WaitUntil(() =>
            {
                var window = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                if (window == null || !window.IsHandleCreated)
                    return false;
                return InApp.Ui(() =>
                {
                    if (invoker == null)
                    {
                        invoker = new Control();
                        invoker.CreateControl();
                    }
                    CloseDialogs(DialogResult.None);
                    return window.Visible && TheApp.Instance.MainForm == window && Application.OpenForms.OfType<StartPageForm>().Any(f => f.Visible);
                });
            }, false);
        }

        public void Run(Action scenario)
        {
            Crossing(() =>
            {
                scenario();
                InApp.NoExceptionBox();
            });
        }

        public void Run(Action<Uri> scenario, Uri site)
        {
            Run(() => scenario(site));
        }

        /// <summary>Runs the part; a failure that cannot cross to the tests' domain (xunit's assertions) crosses as its text.</summary>
        private static void Crossing(Action part)
        {
            try
            {
                part();
            }
            catch (Exception ex) when (!ex.GetType().IsSerializable)
            {
                throw new InvalidOperationException(ex.ToString());
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>What a scenario does in the program: runs on or posts to the main window's thread, waits.</summary>
    public static class InApp
    {
        public static MainForm Window
        {
            get { return TheApp.Instance.MainForm; }
        }

        public static T Ui<T>(Func<T> func)
        {
            return (T)Window.Invoke(func);
        }

        public static void Ui(Action action)
        {
            Window.Invoke(action);
        }

        /// <summary>Runs the action later on the main window's thread: for what shows a modal dialog.</summary>
        public static void Post(Action action)
        {
            Window.BeginInvoke(action);
        }

        /// <summary>Invokes a command as the menus do.</summary>
        public static void Command(CommandType command)
        {
            Post(() => TheApp.Instance.Commands.Invoke(command));
        }

        /// <summary>Clicks the main window's menu item of that name, as a user does.</summary>
        public static void Menu(string name)
        {
            Post(Item(Window, name).PerformClick);
        }

        /// <summary>The tool strip or menu item of that name on the form, drop-downs searched too (Mono's Find does not).</summary>
        public static ToolStripItem Item(Control form, string name)
        {
            return Ui(() => All(form).OfType<ToolStrip>().SelectMany(s => Items(s.Items)).First(i => i.Name == name));
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>The control of that name and type on the form.</summary>
        public static T Control<T>(Control form, string name) where T : Control
        {
            return Ui(() => form.Controls.Find(name, true).OfType<T>().First());
        }

        /// <summary>The value of the object's field of that name, public or not, its base types searched too.</summary>
        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>Waits, with a generous limit, until the condition holds; fails with what the program shows.</summary>
        public static void WaitUntil(Func<bool> condition, bool onUi = true, int seconds = 180)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!(onUi ? Ui(condition) : condition()))
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("waited " + seconds + " s; open forms: " + Describe());
                Thread.Sleep(100);
            }
        }

        /// <summary>Waits for a visible open form of the type and gives it.</summary>
        public static T Form<T>(Func<T, bool> which = null) where T : Form
        {
            T form = null;
            WaitUntil(() =>
            {
                NoExceptionBox();
                form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (which == null || which(f)));
                return form != null;
            });
            return form;
        }

        /// <summary>Fails with the exception that an exception box shows.</summary>
        public static void NoExceptionBox()
        {
            var box = Application.OpenForms.OfType<ExceptionBox>().FirstOrDefault();
            if (box != null)
                throw new InvalidOperationException("exception box: " + Shown(box));
        }

        private static string Shown(ExceptionBox box)
        {
            var controller = typeof(ExceptionBox).GetField("controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            return Convert.ToString(controller.GetType().GetField("exception", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller));
        }

        private static string Describe()
        {
            return string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f is ExceptionBox ? " (" + Shown((ExceptionBox)f) + ")" : "")));
        }
    }
}
