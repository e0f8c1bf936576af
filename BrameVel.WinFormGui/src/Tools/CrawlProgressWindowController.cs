/*
 * Sits between crawl progress reports and the progress window. It binds itself to the view,
 * forwards session options, and for each report derives a simulated search-engine elapsed time
 * before handing both to the view. It also formats time spans for display, maps help clicks to
 * fixed topic keys, and closes the view only under one condition.
 */
using System;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    public class CrawlProgressWindowController : IController, ICloseController
    {
        #region Fields

        private ICrawlProgressWindowView view;

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here: the view must hold this controller before it receives anything, and
        /// the help prefix is the name of Toolset.CrawlProgress.
        /// </summary>
        public CrawlProgressWindowController(ICrawlProgressWindowView view)
        {
            this.view = view;
            view.Controller = this;
            view.SetHelpPrefix(Toolset.CrawlProgress.ToString());
        }

        #endregion



        public void SetContent(CrawlingSession crawlSession)
        {
            view.FillCrawlOptions(crawlSession);
        }




        #region ICrawlProgressWindowController Members

        /// <summary>
        /// With a real crawl delay, real elapsed time is scaled by the ratio of simulated delay to
        /// real delay; for example, a delay of 2 s, a simulated delay of 10 s and 60 s real time
        /// give a ratio of 5 and 300 s. With a zero delay the division is avoided and the result is
        /// simulated delay times fetched pages, for example 10 s × 12 = 120 s.
        /// </summary>
        public void SetProgress(CrawlProgressChangedEventArgs e)
        {
            var timeDesc = e.TimeDescriptor;

            TimeSpan simTime;

            if (timeDesc.CrawlDelay != TimeSpan.Zero)
            {
                double coefficiente = (double)timeDesc.SimulatedCrawlDelay.Ticks / (double)timeDesc.CrawlDelay.Ticks;
                long newTicks = (long)(timeDesc.RealTime.Ticks * coefficiente);
                simTime = TimeSpan.FromTicks(newTicks);
            }
            else
            {
                simTime = TimeSpan.FromTicks(timeDesc.SimulatedCrawlDelay.Ticks * timeDesc.FetchedPages);
            }

            view.SetProgress(e, simTime);
        }

        #endregion

        public string GetTimeSpanText(TimeSpan ts)
        {
            // Days appear only when non-zero: 2 h 3 m 4 s gives 02:03:04, while 1 day 2 h 3 m 4 s
            // gives 1.02:03:04.
            string fmt = ts.Days == 0 ? @"hh\:mm\:ss" : @"d\.hh\:mm\:ss";
            return ts.ToString(fmt);
        }

        #region ICloseController Members

        /// <summary>
        /// Does nothing unless TheApp.Instance.Eto is true; otherwise it closes and disposes the
        /// view and drops the reference, after which View returns null.
        /// </summary>
        public void CloseForm()
        {
            if (!TheApp.Instance.Eto)
            {
                return;
            }

            ((ICloseView)view).CloseForm();
            ((ICloseView)view).DisposeForm();
            view = null;
        }

        #endregion

        public IView View
        {
            get { return view; }
        }

        public void OnFormClosed()
        {
            // nulla
        }

        /// <summary>
        /// Each help method raises TheApp's help event with a fixed CrawlProgress_ key for one
        /// counter.
        /// </summary>
        internal void RaiseVSSHelpEvent_QueuedUrls()
        {
            TheApp.Instance.RaiseVSSHelpEvent(@"CrawlProgress_QueuedUrls");
        }

        internal void RaiseVSSHelpEvent_HttpRequests()
        {
            TheApp.Instance.RaiseVSSHelpEvent(@"CrawlProgress_HttpRequests");
        }

        internal void RaiseVSSHelpEvent_VisitedPages()
        {
            TheApp.Instance.RaiseVSSHelpEvent(@"CrawlProgress_VisitedPages");
        }

        internal void RaiseVSSHelpEvent_MaxRequestsNr()
        {
            TheApp.Instance.RaiseVSSHelpEvent(@"CrawlProgress_MaxRequestsNr");
        }

        internal void RaiseVSSHelpEvent_ElapsedTime()
        {
            TheApp.Instance.RaiseVSSHelpEvent(@"CrawlProgress_ElapsedTime");
        }

        internal void RaiseVSSHelpEvent_SimulatedGTime()
        {
            TheApp.Instance.RaiseVSSHelpEvent(@"CrawlProgress_SimulatedGTime");
        }

        internal void RaiseVSSHelpEvent_CrawlDelay()
        {
            TheApp.Instance.RaiseVSSHelpEvent(@"CrawlProgress_CrawlDelay");
        }

        internal void RaiseVSSHelpEvent_GCrawlDelay()
        {
            TheApp.Instance.RaiseVSSHelpEvent(@"CrawlProgress_GCrawlDelay");
        }
    }

}
