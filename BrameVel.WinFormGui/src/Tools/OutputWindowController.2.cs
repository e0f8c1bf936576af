/*
 * Buffers output messages and hands them to the view in batches, at most one batch per 250 ms.
 * AppendText queues rows under a lock and then tries to flush. A flush that comes too soon arms a
 * one-shot 1-second timer whose Elapsed handler tries again. pendingRows, lastOutput and the timer
 * are shared between callers and the timer thread, and they are changed only under prLocker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider.UrlCheckResults;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider.IDumper;
using BrameVel.WinFormGui.SeoGui;
using System.Threading;
using System.Timers;

namespace BrameVel.WinFormGui.Tools
{
    public class OutputWindowController : IController, ICloseController
    {
        const int topLines = 500;
        const int msWait = 250;

        private IOutputWindowView view;

        public OutputWindowController(IOutputWindowView view)
        {
            this.view = view;
            view.Controller = this;
            pendingRows = new OutputMessages();
            timer = new System.Timers.Timer();
        }

        private object prLocker = new object();
        public void AppendText(OutputMessages rows)
        {
            lock (prLocker)
            {
                pendingRows.AddRange(rows);
            }
            AppendPendingRows();
        }

        DateTime lastOutput;

        private OutputMessages pendingRows;

        private System.Timers.Timer timer;

        private void AppendPendingRows()
        {
            var tempList = new OutputMessages();
            lock (prLocker)
            {
                timer.Stop();
                timer.Enabled = false;
                // The handler is unhooked before any re-hook, so it is never attached twice even
                // when calls overlap.
                timer.Elapsed -= timer_Elapsed;
                var now = DateTime.Now;
                // lastOutput starts at DateTime.MinValue, so the first call flushes at once.
                // Example: a flush at t=0, rows arriving at t=100 and t=200: each of these
                // restarts the 1000 ms timer, which fires at about t=1200, and since 1200 is at
                // least 250 ms after the last output, both batches are flushed together.
                if (now.Subtract(lastOutput).TotalMilliseconds < msWait)
                {
                    if (pendingRows.Count == 0)
                        return;
                    timer.Interval = 1000;
                    timer.AutoReset = false;
                    timer.Elapsed += timer_Elapsed;
                    timer.Enabled = true;
                    return;
                }
                tempList.AddRange(pendingRows);
                pendingRows.Clear();
                lastOutput = DateTime.Now;
            }

            // The view is read into a local and called outside the lock, so a slow view never
            // blocks producers, and a view cleared by CloseForm is skipped.
            var currentView = view;
            if (currentView == null)
                return;
            currentView.AppendText(tempList, topLines);
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (prLocker)
            {
                timer.Stop();
                timer.Enabled = false;
                timer.Elapsed -= timer_Elapsed;
            }
            AppendPendingRows();
        }

        public void CloseForm()
        {
            if (!ObjectModel.TheApp.Instance.Eto)
                return;
            // The timer is stopped and unhooked before the view is dropped, so a pending flush
            // finds no handler to run.
            timer.Stop();
            timer.Elapsed -= timer_Elapsed;
            view.CloseForm();
            view.DisposeForm();
            view = null;
        }

        public void OnFormClosed()
        {
        }

        public Forms.IView View
        {
            get { return view; }
        }
    }
}
