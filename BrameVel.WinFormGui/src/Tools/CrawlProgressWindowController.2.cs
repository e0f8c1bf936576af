using System;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Controller for CrawlProgressWindow.
    /// </summary>
    public class CrawlProgressWindowController : IController, ICloseController
    {
        private ICrawlProgressWindowView view;

        /// <summary>
        /// Initializes a new instance of the CrawlProgressWindowController class.
        /// </summary>
        /// <param name="view">Instance of CrawlProgressWindow.</param>
        public CrawlProgressWindowController(ICrawlProgressWindowView view)
        {
            this.view = view;
            view.Controller = this;
        }

        /// <summary>
        /// Method to set crawling session content in window.
        /// </summary>
        /// <param name="crawlSession">Database crawl session.</param>
        public void SetContent(CrawlingSession crawlSession)
        {
            // set CrawlOptions
            this.view.FillCrawlOptions(crawlSession);
        }

        /// <summary>
        /// Method to set progress in crawl progress window.
        /// </summary>
        /// <param name="e">CrawlProgressChangedEventArgs instance.</param>
        public void SetProgress(CrawlProgressChangedEventArgs e)
        {
            TimeSpan realTime;

            TimeDescriptor td = e.TimeDescriptor;
            // A zero crawl delay would make the ratio below divide by zero, so it falls back to a
            // per-page estimate.
            if (td.CrawlDelay != TimeSpan.Zero)
            {
                // calculate ratio: virtual time / crawl delay
                var ratioVirtual = td.SimulatedCrawlDelay.Ticks / (double)td.CrawlDelay.Ticks;

                // real time is ratio * real time
                realTime = TimeSpan.FromTicks((long)(td.RealTime.Ticks * ratioVirtual));
            }
            else
            {
                // With no crawl delay, the estimate is the simulated delay times the pages
                // fetched. For example, 1 s × 120 pages gives 00:02:00.
                realTime = TimeSpan.FromTicks(td.SimulatedCrawlDelay.Ticks * td.FetchedPages);
            }

            // pass real crawl time to view
            this.view.SetProgress(e, realTime);
        }

        /// <summary>
        /// Method that creates a user-readable string of a TimeSpan struct.
        /// </summary>
        /// <param name="ts">Input TimeSpan struct.</param>
        /// <returns>User-readable version of input.</returns>
        public string GetTimeSpanText(TimeSpan ts)
        {
            // The "hh" part only covers 0–23 hours, so the days field is added once a day is
            // reached. For example, 1 day 2 h 3 min 4 s gives "1.02:03:04".
            string format = (ts.Days == 0) ? @"hh\:mm\:ss" : @"d\.hh\:mm\:ss";
            return ts.ToString(format);
        }

        #region ICloseController Members
        /// <summary>
        /// Method to close containing form.
        /// </summary>
        public void CloseForm()
        {
            // When this flag is false the call does nothing, and the view stays attached.
            if (!TheApp.Instance.Eto)
            {
                return;
            }

            // The form is closed before it is disposed. Clearing the field afterwards makes View
            // return null, so CloseForm must not run twice.
            view.CloseForm();
            view.DisposeForm();
            this.view = null;
        }

        public void OnFormClosed()
        {
        }
        #endregion

        #region IController Members
        /// <summary>
        /// Gets the referenced view.
        /// </summary>
        /// <value>Referenced view.</value>
        /// <remarks>The property only has got a getter. The view is set in constructor.</remarks>
        public IView View
        {
            get { return this.view; }
        }
        #endregion
    }
}
