/*
 * Keeps a crawl-session window in step with whichever session viewer is active. SetContent takes
 * the viewer's session and crawler, moves the event handlers onto them and asks the view to
 * repopulate. Application-wide events either refresh the fields (language change) or clear them
 * (session removed, project about to load). The handlers pass session property changes, fetched
 * lists and computed counts on to the view, and the viewer handlers detach themselves once the
 * view is gone. OnFormClosed undoes the subscriptions made by the constructor and SetContent, and
 * static helpers format durations and crawl types for display.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.DB;
using BrameVel.BL.Histogram;
namespace BrameVel.WinFormGui.Tools
{
    public class CrawlSessionWindowController : IController, ICloseController
    {
        #region Attributes
        /// <summary>
        /// CloseForm sets this to null, which is why the forwarding handlers check it before
        /// calling into it.
        /// </summary>
        private ICrawlSessionWindowView view;
        /// <summary>
        /// The session whose PropertyChanged is currently hooked. SetContent and OnFormClosed
        /// detach session_PropertyChanged from whatever this field holds at that moment.
        /// </summary>
        private CrawlingSession session;
        /// <summary>
        /// The crawler whose FetchedList is currently hooked; it is unhooked through this field in
        /// the same way as the session.
        /// </summary>
        private ISiteCrawler crawler;
        #endregion

        #region Properties
        public CrawlingSession Session
        {
            get { return session; }
            set { session = value; }
        }

        public ISiteCrawler Crawler
        {
            get { return crawler; }
            set { crawler = value; }
        }
        /// <summary>
        /// Set before the form loads; OnFormLoad reads it once to choose between the chart tabs and
        /// the collapsible crawl-options panel.
        /// </summary>
        public bool ShowChartTabs { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Links view and controller in both directions and subscribes to application-wide events,
        /// which stay attached until OnFormClosed removes them.
        /// </summary>
        public CrawlSessionWindowController(ICrawlSessionWindowView view)
        {
            this.view = view;
            view.Controller = this;

            TheApp app = TheApp.Instance;

            app.Sessions.ItemRemoved += Sessions_ItemRemoved;
            app.BeforeProjectLoaded += Instance_BeforeProjectLoaded;

            TheApp.Instance.LanguageChanged += AppLanguageChanged;

            view.SetHelpPrefix(Toolset.CrawlSession.ToString());
        }
        #endregion

        #region IController Members
        /// <summary>
        /// Chart mode hides both the options panel and its toggle link. Otherwise the link is shown
        /// and the panel starts collapsed, positioned so that SwitchOptionsVisibility can reveal it
        /// later.
        /// </summary>
        public void OnFormLoad()
        {
            if (ShowChartTabs)
            {
                view.CrawlOptionsLinkVisible = false;
                view.CrawlOptionsVisible = false;
                view.ChartTabsVisible = true;
            }
            else
            {
                view.CrawlOptionsLinkVisible = true;
                view.CrawlOptionsVisible = false;
                view.ChartTabsVisible = false;
                view.PositionCrawlOptions();
            }
        }

        /// <summary>
        /// Rebuilds the toggle link's text in the new language and repopulates the fields from the
        /// current session; nothing happens once the form is disposed.
        /// </summary>
        private void AppLanguageChanged(object sender, EventArgs e)
        {
            if (view.IsFormDisposed)
                return;

            SetLinkOptionsText();

            view.PopulateFieldsThreadSafe(session);
        }

        /// <summary>
        /// Any removal clears the window, even when the removed item is not the session being
        /// shown, because e is never checked.
        /// </summary>
        private void Sessions_ItemRemoved(object sender, ItemChangedEventArgs<CrawlingSession> e)
        {
            view.PopulateFieldsThreadSafe(null);
        }

        /// <summary>
        /// The window is emptied before a project loads, so it never shows a session from the
        /// previous project.
        /// </summary>
        private void Instance_BeforeProjectLoaded(object sender, EventArgs e)
        {
            view.PopulateFieldsThreadSafe(null);
        }

        /// <summary>
        /// Returns without changes while the form or any part of the view is disposed. Otherwise it
        /// detaches from the previous session and crawler, attaches to the viewer's current ones,
        /// and repopulates the fields.
        /// </summary>
        public void SetContent(ICrawlSessionViewer sessionViewer)
        {
            if (view.IsFormDisposed)
                return;

            if (view.IsSomethingDisposed())
                return;

            // Removing before adding keeps exactly one handler attached when SetContent is called
            // again with the same viewer.
            sessionViewer.CountsComputed -= sessionViewer_CountsComputed;
            sessionViewer.CountsComputed += sessionViewer_CountsComputed;

            sessionViewer.SessionChanged -= sessionViewer_SessionChanged;
            sessionViewer.SessionChanged += sessionViewer_SessionChanged;

            // The old session is detached before the field is replaced; otherwise it would keep
            // calling into this window.
            if (session != null)
                session.PropertyChanged -= session_PropertyChanged;

            session = sessionViewer.CrawlSession;

            if (session != null)
                session.PropertyChanged += session_PropertyChanged;

            // Same order for the crawler: unhook the old one through the field before overwriting
            // it.
            if (crawler != null)
            {
                crawler.FetchedList -= crawler_FetchedList;
            }

            crawler = sessionViewer.Crawler;

            if (crawler != null)
            {
                crawler.FetchedList += crawler_FetchedList;
            }

            view.PopulateFieldsThreadSafe(session);
        }

        /// <summary>
        /// Follows the viewer when it switches sessions. If the window is already gone, the handler
        /// removes itself from the sender, so a viewer that outlives the window stops calling into
        /// it.
        /// </summary>
        private void sessionViewer_SessionChanged(object sender, ItemEventArgs<CrawlingSession> e)
        {
            // Ein bißchen defensiv in diesem Event-Handler ist schon gut :-) 
            if (view == null || view.IsFormDisposed)
            {
                ICrawlSessionViewer ctvSender = sender as ICrawlSessionViewer;
                if (ctvSender != null)
                {
                    ctvSender.SessionChanged -= sessionViewer_SessionChanged;
                }
            }
            else
            {
                if (session != null)
                    session.PropertyChanged -= session_PropertyChanged;
                session = e.Item;
                if (session != null)
                    session.PropertyChanged += session_PropertyChanged;
                view.PopulateFieldsThreadSafe(session);
            }
        }

        /// <summary>
        /// Same self-detaching pattern as sessionViewer_SessionChanged; the counts go straight to
        /// the view.
        /// </summary>
        private void sessionViewer_CountsComputed(object sender, CrawlCountsEventArgs e)
        {
            // Ein bißchen defensiv in diesem Event-Handler ist schon gut :-) 
            if (view == null || view.IsFormDisposed)
            {
                ICrawlSessionViewer ctvSender = sender as ICrawlSessionViewer;
                if (ctvSender != null)
                {
                    ctvSender.CountsComputed -= sessionViewer_CountsComputed;
                }
            }
            else
            {
                view.sessionViewer_CountsComputed(sender, e);
            }
        }

        /// <summary>
        /// Passes the crawler's batches of fetch results to the view. After CloseForm has set view
        /// to null, the event is ignored.
        /// </summary>
        private void crawler_FetchedList(object sender, ItemEventArgs<List<FetchEventArgs>> e)
        {
            if (view == null)
            { // defensiv
            }
            else view.crawler_FetchedList(sender, e);
        }

        /// <summary>
        /// Passes session property changes to the view, or ignores them once the view reference is
        /// null.
        /// </summary>
        private void session_PropertyChanged(object sender, EventArgs e)
        {
            if (view == null)
            { // defensiv
            }
            else view.session_PropertyChanged(sender, e);
        }
        #endregion

        #region ICloseController Members
        /// <summary>
        /// Closes and disposes the form only when TheApp.Instance.Eto is true, then drops the
        /// reference; after that, View returns null and the forwarding handlers do nothing.
        /// </summary>
        public void CloseForm()
        {
            if (TheApp.Instance.Eto == false)
            {
            }
            else
            {
                ((ICloseView)this.view).CloseForm();
                ((ICloseView)this.view).DisposeForm();
                view = null;
            }
        }

        /// <summary>
        /// Removes the application, session and crawler subscriptions. Viewer subscriptions are not
        /// tracked here; the viewer handlers remove them when they next fire with the view gone.
        /// </summary>
        public void OnFormClosed()
        {
            TheApp app = TheApp.Instance;

            app.Sessions.ItemRemoved -= Sessions_ItemRemoved;
            app.BeforeProjectLoaded -= Instance_BeforeProjectLoaded;
            app.LanguageChanged -= AppLanguageChanged;

            if (session != null)
            {
                session.PropertyChanged -= session_PropertyChanged;
            }

            if (crawler != null)
            {
                crawler.FetchedList -= crawler_FetchedList;
            }
        }
        #endregion

        #region Data view methods

        /// <summary>
        /// Adds a day part only when it is needed: 1 day 2 h 3 min 4 s gives 1.02:03:04, while 2 h
        /// 3 min 4 s gives 02:03:04, and null gives an empty string. The backslashes escape the
        /// literal separators in the custom TimeSpan format.
        /// </summary>
        public static string GetTimeSpanText(TimeSpan? ts)
        {
            if (!ts.HasValue)
                return string.Empty;
            string format = (ts.Value.Days != 0) ?
                    @"d\.hh\:mm\:ss" : @"hh\:mm\:ss";
            return ts.Value.ToString(format);
        }


        /// <summary>
        /// Maps the four known crawl types to localized resource strings; any other value falls
        /// back to the enum member's name.
        /// </summary>
        public static string GetTextualCrawlType(EnumCrawlType crawlType)
        {
            switch (crawlType)
            {
                case EnumCrawlType.Explore: return Strings.EnumCrawlTypeExplore;
                case EnumCrawlType.BySitemap: return Strings.EnumCrawlTypeBySitemap;
                case EnumCrawlType.ByRobotsTxt: return Strings.EnumCrawlTypeByRobotsTxt;
                case EnumCrawlType.ByList: return Strings.EnumCrawlTypeByList;
                default: return crawlType.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Toggles the panel first, so the link text that follows describes the next action.
        /// </summary>
        public void SwitchOptionsVisibility()
        {
            view.CrawlOptionsVisible = !view.CrawlOptionsVisible;
            SetLinkOptionsText();
        }

        private void SetLinkOptionsText()
        {
            // A visible panel gets the hide text and a hidden panel gets the show text.
            string txt = view.CrawlOptionsVisible ? Strings.CrawlSessionWindow_HideCrawlOptions : Strings.CrawlSessionWindow_ShowCrawlOptions;
            view.SetCrawlOptionLinkText(txt);
        }

        #region SELECT
        /// <summary>
        /// Wraps the precomputed status counters and histograms in a CrawlProgressChangedEventArgs
        /// for the view. Each cast throws InvalidCastException if a histogram is not a
        /// HistoBucketCollection&lt;CrawledPage&gt;.
        /// </summary>
        public void SetComputedSessionData(SessionData sessionData)
        {
            if (view == null || view.IsFormDisposed)
                return;
            CrawlProgressChangedEventArgs progressData = new CrawlProgressChangedEventArgs
            {
                PageStatusCounters = sessionData.StatusCounters,
                HistoBucketCollectionDepth = (HistoBucketCollection<CrawledPage>)sessionData.HistoBucketCollDepth,
                HistoBucketCollectionTime = (HistoBucketCollection<CrawledPage>)sessionData.HistoBucketCollTime
            };
            view.SetComputedSessionData(progressData, sessionData.CrawlSession);
        }
        #endregion

        #region ICloseController Members


        /// <summary>
        /// Null once CloseForm has run with Eto set to true.
        /// </summary>
        public IView View
        {
            get { return view; }
        }

        #endregion

        #region VSS Online Help Support
        /// <summary>
        /// Each help method raises one fixed topic key on the application; the string is the only
        /// difference between them.
        /// </summary>
        internal void RaiseVSSHelpEvent_ID()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_ID");
        }
        internal void RaiseVSSHelpEvent_StartUrl()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_StartURL");
        }
        internal void RaiseVSSHelpEvent_SessionName()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_SessionName");
        }
        internal void RaiseVSSHelpEvent_Items()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_Items");
        }
        internal void RaiseVSSHelpEvent_Pages()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_VisitedPages");
        }
        internal void RaiseVSSHelpEvent_HttpRequests()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_HttpRequests");
        }
        internal void RaiseVSSHelpEvent_CrawlStart()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_CrawlingStart");
        }
        internal void RaiseVSSHelpEvent_CrawlDuration()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_CrawlDuration");
        }
        internal void RaiseVSSHelpEvent_EndReason()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_EndReason");
        }
        internal void RaiseVSSHelpEvent_CrawlType()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_CrawlType");
        }
        internal void RaiseVSSHelpEvent_Filter()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_Filter");
        }
        internal void RaiseVSSHelpEvent_ShowHideCrawlOptions()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_ShowHideCrawlOptions");
        }
        internal void RaiseVSSHelpEvent_CrawlOptions()
        {
            TheApp.Instance.RaiseVSSHelpEvent("CrawlSession_CrawlOptions");
        }

        #endregion
    }
}
