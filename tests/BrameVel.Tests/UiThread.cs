/*
 * The one UI thread of the test process, for the tests that make the program's forms in the test's
 * own domain: an STA thread that makes the domain's first control (so Mono's WinForms context, and
 * with it SafeGui's, marshals to it, as the program's main thread is marshalled to) and pumps
 * messages for as long as the process lives. A test runs its body there with Run; WaitUntil waits
 * for a condition with a generous limit, pumping the thread's messages when it runs on it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BrameVel.WinFormGui;

namespace BrameVel.Tests
{
    public static class UiThread
    {
        private static readonly Thread thread;
        private static readonly Control invoker;
        private static ManualResetEventSlim last = new ManualResetEventSlim(true);

        static UiThread()
        {
            Control made = null;
            var ready = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                made = new Control();
                made.CreateControl();
                SafeGui.Init();
                ready.Set();
                Application.Run();
            });
            thread.Name = "UI";
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            invoker = made;
        }

        /// <summary>Runs the body on the UI thread and gives back what it throws.</summary>
        public static void Run(Action body)
        {
            Run(() => { body(); return true; });
        }

        /// <summary>
        /// Runs the body on the UI thread; fails, rather than hangs, when the thread does not come
        /// back within five minutes, and at once while it still has not.
        /// </summary>
        public static T Run<T>(Func<T> body)
        {
            if (Thread.CurrentThread == thread)
                return body();
            if (!last.IsSet)
                throw new InvalidOperationException("the UI thread is still held by an earlier test");
            T result = default(T);
            Exception error = null;
            var done = last = new ManualResetEventSlim();
            invoker.BeginInvoke((Action)(() =>
            {
                try { result = body(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            }));
            if (!done.Wait(TimeSpan.FromMinutes(5)))
                throw new TimeoutException("the UI thread did not come back in 5 min");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>Waits, with a generous limit, until the condition holds on the UI thread.</summary>
        public static void WaitUntil(Func<bool> condition, int seconds = 180)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!Run(condition))
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("waited " + seconds + " s");
                if (Thread.CurrentThread == thread)
                    Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
