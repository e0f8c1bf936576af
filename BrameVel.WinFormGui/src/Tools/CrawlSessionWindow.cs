/*
 * The crawl-session pane: the name, start address, crawl type, start and end time, duration,
 * fetched pages and completion reason of the session being viewed, with either its crawl options
 * (behind a show/hide link) or its summary charts. CrawlSessionWindowController feeds it from the
 * active session viewer; session changes, fetched pages and computed counts may arrive on other
 * threads and are moved to the UI thread before the fields are written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
    public partial class CrawlSessionWindow : ToolWindow, ICrawlSessionWindowView, IView, ICloseView
    {
        /// <summary>
        /// A tool window that passes its load, close and link-click events to a controller and lets
        /// that controller decide what it shows. Controller must be set before the form loads,
        /// because OnLoad, OnFormClosed and the link handler call it without a null check. Each
        /// write that may come from a worker thread goes through OnUIThread, which posts it to the
        /// UI thread or drops it. The last session shown is kept, so fetch events, which carry no
        /// session, can redraw from it.
        /// </summary>
        private CrawlSessionWindowController controller;
        /// <summary>
        /// Written only inside the UI-thread callback of PopulateFieldsThreadSafe. After an empty
        /// populate it is null, and a later fetch event then clears the fields again.
        /// </summary>
        private CrawlingSession session;

        public CrawlSessionWindow()
        {
            InitializeComponent();
        }

        public IController Controller
        {
            get { return controller; }
            // The cast throws InvalidCastException for any other IController type; null is stored
            // as null.
            set { controller = (CrawlSessionWindowController)value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnFormLoad();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            controller.OnFormClosed();
        }

        private void lnkCrawlOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            controller.SwitchOptionsVisibility();
        }

        /// <summary>
        /// Runs the action on the UI thread, or drops it once the window is gone.
        /// </summary>
        private void OnUIThread(Action action)
        {
            // An action from another thread is also dropped when the handle does not exist yet,
            // since BeginInvoke needs a handle. BeginInvoke returns at once, so the action runs
            // later, in the order it was posted.
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(action);
                return;
            }
            action();
        }

        #region ICrawlSessionWindowView Members

        public void PopulateFieldsThreadSafe(CrawlingSession crawlSession)
        {
            OnUIThread(() =>
            {
                session = crawlSession;
                if (crawlSession == null)
                {
                    // A null session blanks every text box in the table and the options view, but
                    // the summary charts keep what they showed.
                    foreach (Control c in pnlFields.Controls)
                        if (c is TextBox) c.Text = string.Empty;
                    crawlOptionsView.ClearFields();
                    return;
                }
                txtSessionName.Text = crawlSession.SessionName;
                txtBaseUri.Text = crawlSession.BaseUri;
                txtCrawlType.Text = CrawlSessionWindowController.GetTextualCrawlType(crawlSession.CrawlType);
                txtStartDate.Text = crawlSession.StartDate.ToString(CultureInfo.CurrentCulture);
                txtEndDate.Text = crawlSession.EndDate.HasValue ? crawlSession.EndDate.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
                // An unfinished session is measured up to the current time. For example, a session
                // started at 10:00 with no end, viewed at 10:30, shows a 30-minute span that grows
                // on each repopulate.
                txtDuration.Text = CrawlSessionWindowController.GetTimeSpanText(
                    (crawlSession.EndDate ?? DateTime.Now) - crawlSession.StartDate);
                txtFetchedUrls.Text = crawlSession.FetchedUrls.ToString(CultureInfo.CurrentCulture);
                txtCompletionReason.Text = crawlSession.CompletionReason.HasValue ? crawlSession.CompletionReason.Value.ToString() : string.Empty;
                crawlOptionsView.PopulateFieldsThreadSafe(crawlSession);
            });
        }

        public void crawler_FetchedList(object sender, ItemEventArgs<List<FetchEventArgs>> e)
        {
            // The event carries no session, so the stored one is redrawn, which also refreshes a
            // running duration.
            PopulateFieldsThreadSafe(session);
        }

        public void session_PropertyChanged(object sender, EventArgs e)
        {
            // A sender that is not a CrawlingSession falls back to the stored session.
            PopulateFieldsThreadSafe(sender as CrawlingSession ?? session);
        }

        public void sessionViewer_CountsComputed(object sender, CrawlCountsEventArgs e)
        {
            // Only the page count changes; the next full populate overwrites it with the session's
            // FetchedUrls.
            OnUIThread(() => txtFetchedUrls.Text = e.Pages.ToString(CultureInfo.CurrentCulture));
        }

        public bool CrawlOptionsLinkVisible
        {
            get { return lnkCrawlOptions.Visible; }
            set { lnkCrawlOptions.Visible = value; }
        }

        public bool CrawlOptionsVisible
        {
            get { return crawlOptionsView.Visible; }
            set { crawlOptionsView.Visible = value; }
        }

        public bool ChartTabsVisible
        {
            get { return sessionVisualSummary.Visible; }
            set { sessionVisualSummary.Visible = value; }
        }

        /// <summary>
        /// The options open right under their link.
        /// </summary>
        public void PositionCrawlOptions()
        {
            // Both views dock Fill in the same area, so the one at the front of the z-order is the
            // one seen when both are visible.
            crawlOptionsView.BringToFront();
        }

        public void SetCrawlOptionLinkText(string text)
        {
            lnkCrawlOptions.Text = text;
        }

        public void SetComputedSessionData(CrawlProgressChangedEventArgs status, CrawlingSession crawlSession)
        {
            OnUIThread(() =>
            {
                sessionVisualSummary.FillCrawlOptions(crawlSession);
                sessionVisualSummary.Fill(status);
            });
        }

        public void SetHelpPrefix(string helpPrefix)
        {
            sessionVisualSummary.HelpPrefix = helpPrefix;
        }

        #endregion

        #region ICloseView Members

        public void CloseForm()
        {
            Close();
        }

        public void DisposeForm()
        {
            Dispose();
        }

        public bool IsFormDisposed
        {
            get { return IsDisposed; }
        }

        public bool IsSomethingDisposed()
        {
            // True when either the options view reports a disposed part or the chart view is
            // disposed.
            return crawlOptionsView.IsSomethingDisposed() || sessionVisualSummary.IsDisposed;
        }

        #endregion
    }
}
