/*
 * Connects a crawl session window's view to whichever session viewer is currently shown, and
 * passes events from the viewer, its session and its crawler on to the view. SetContent subscribes
 * to the viewer's CountsComputed and SessionChanged events, to the session's PropertyChanged and
 * to the crawler's FetchedList; when the session or crawler is replaced, the handler moves from
 * the old object to the new one. App-wide events (a session removed, a project about to load, a
 * language change) clear or refresh the view's fields. OnFormClosed detaches the app-wide, session
 * and crawler handlers; the viewer handlers detach themselves the next time they fire after the
 * view is gone.
 */
using System;
using System.Collections.Generic;

using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools {
    using BrameVel.WinFormGui.GuiInterfaces;
    using BrameVel.Spider.DB;

    /// <summary>
    /// Control logic (more like forwarding) on the CrawlSessionViewer against the 
    /// crawling the parent project, creating by intervion by the user or even independently by the app.
    /// </summary>
    public class CrawlSessionWindowController : IController, ICloseController {

        #region fiels
        /// <summary>
        /// Set in the constructor and set to null by CloseForm, which is why later handlers test it
        /// for null.
        /// </summary>
        ICrawlSessionWindowView view;
        #endregion

        #region props

        /// <summary>
        /// Replaced by SetContent and sessionViewer_SessionChanged, which also move the
        /// PropertyChanged subscription, so assigning it directly leaves that subscription on the
        /// previous session.
        /// </summary>
        public CrawlingSession Session {
            get { return this.session; }
            set { this.session = value; }
        }
        CrawlingSession session;

        public ISiteCrawler Crawler { get { return this.crawler; } set { this.crawler = value; } }
        ISiteCrawler crawler;

        /// <summary>
        /// Read only in OnFormLoad, so it must be set before the form loads to have an effect.
        /// </summary>
        public bool ShowChartTabs { get; set; }
        #endregion

        #region ctor
        /// <summary>
        /// Subscribes to app-wide events at once; OnFormClosed must run to remove them, or the app
        /// keeps this controller alive and keeps calling into its view.
        /// </summary>
        public CrawlSessionWindowController (ICrawlSessionWindowView view) {
            this.view = view; view.Controller = this;
            var app = TheApp.Instance;
            app.Sessions.ItemRemoved += this.Sessions_ItemRemoved;
            app.BeforeProjectLoaded += this.Instance_BeforeProjectLoaded;
            TheApp.Instance.LanguageChanged += this.AppLanguageChanged;
        }
        #endregion

        /// <summary>
        /// With chart tabs the options link and panel stay hidden; otherwise the link is shown, the
        /// options start collapsed, and the view positions the panel.
        /// </summary>
        public void OnFormLoad () {
            if (this.ShowChartTabs) {
                this.view.CrawlOptionsLinkVisible = false;
                this.view.CrawlOptionsVisible = false;
                this.view.ChartTabsVisible = true;
            } else { 
                this.view.CrawlOptionsLinkVisible = true;
                this.view.CrawlOptionsVisible = false;
                this.view.ChartTabsVisible = false;
                this.view.PositionCrawlOptions();
            }
            return;
        }

        /// <summary>
        /// Refreshes the show/hide link caption and refills the fields so both appear in the new
        /// language; skipped once the form is disposed.
        /// </summary>
        void AppLanguageChanged (object sender, EventArgs e) {
            if(this.view.IsFormDisposed) {
                return;
            }
            this.SetLinkOptionsText();
            this.view.PopulateFieldsThreadSafe(this.session);
        }

        /// <summary>
        /// Clears the view whenever any session is removed from the app's list, not only the one
        /// currently shown.
        /// </summary>
        void Sessions_ItemRemoved (object sender, ItemChangedEventArgs<CrawlingSession> e) {
            this.view.PopulateFieldsThreadSafe(null);
        }

        void Instance_BeforeProjectLoaded(Object sender, EventArgs e) {
            this.view.PopulateFieldsThreadSafe(null);
        }

        /// <summary>
        /// Runs the -= before each += so that calling this again with the same viewer leaves a
        /// single subscription and events are not handled twice.
        /// </summary>
        public void SetContent (ICrawlSessionViewer sessionViewer) {
            if(this.view.IsFormDisposed) {
                return;
            }
            if(this.view.IsSomethingDisposed()) {
                return; // the app is exiting
            }
            sessionViewer.CountsComputed -= this.sessionViewer_CountsComputed;
            sessionViewer.CountsComputed += this.sessionViewer_CountsComputed;
            sessionViewer.SessionChanged -= this.sessionViewer_SessionChanged;
            sessionViewer.SessionChanged += this.sessionViewer_SessionChanged;
            // The old session must lose its handler before the field is overwritten, or it would
            // keep raising events into this window.
            if (this.session != null) {
                this.session.PropertyChanged -= this.session_PropertyChanged; }
            this.session = sessionViewer.CrawlSession;
            if (this.session != null) {
                this.session.PropertyChanged += this.session_PropertyChanged; }
            if(this.crawler != null) {
                this.crawler.FetchedList -= this.crawler_FetchedList; }
            this.crawler = sessionViewer.Crawler;
            if(this.crawler != null) {
                this.crawler.FetchedList += this.crawler_FetchedList; }
            this.view.PopulateFieldsThreadSafe(this.session);
        }

        /// <summary>
        /// If the view is gone, this handler unsubscribes itself from the sender and returns
        /// instead of updating a dead form.
        /// </summary>
        void sessionViewer_SessionChanged (object sender, ItemEventArgs<CrawlingSession> e) {
            if(this.view == null || this.view.IsFormDisposed) {
                if(sender is ICrawlSessionViewer) {
                    ((ICrawlSessionViewer)sender).SessionChanged -= this.sessionViewer_SessionChanged; 
                }
                return;
            }
            if (this.session != null) {
                this.session.PropertyChanged -= this.session_PropertyChanged; }
            this.session = e.Item;
            if (this.session != null) {
                this.session.PropertyChanged += this.session_PropertyChanged; }
            this.view.PopulateFieldsThreadSafe(this.session);
        }

        /// <summary>
        /// Follows the same self-unsubscribe rule as the session handler, then passes the counts
        /// straight to the view.
        /// </summary>
        void sessionViewer_CountsComputed (object sender, CrawlCountsEventArgs e) {
            if(this.view == null || this.view.IsFormDisposed) {
                if(sender is ICrawlSessionViewer) {
                    ((ICrawlSessionViewer)sender).CountsComputed -= this.sessionViewer_CountsComputed;  
                }
                return;
            }
            this.view.sessionViewer_CountsComputed(sender, e);
        }

        void crawler_FetchedList (Object sender, ItemEventArgs<List<FetchEventArgs>>  e) {
            this.view.crawler_FetchedList(sender, e);
        }

        void session_PropertyChanged (Object sender, EventArgs e) {
            this.view.session_PropertyChanged(sender, e);
        }

        #region IController Members

        /// <summary>
        /// Does nothing unless TheApp.Instance.Eto is true; otherwise it closes and disposes the
        /// view and drops the reference, so View returns null afterwards.
        /// </summary>
        public void CloseForm () {
            if(!TheApp.Instance.Eto) {
                return;
            }
            this.view.CloseForm();
            this.view.DisposeForm();
            this.view = null;
        }

        public void OnFormClosed () {
            var app = TheApp.Instance;
            app.Sessions.ItemRemoved -= this.Sessions_ItemRemoved;
            app.BeforeProjectLoaded -= this.Instance_BeforeProjectLoaded;
            app.LanguageChanged -= this.AppLanguageChanged;
            if(this.session != null) {
                this.session.PropertyChanged -= this.session_PropertyChanged;
            }
            if(this.crawler != null) {
                this.crawler.FetchedList -= this.crawler_FetchedList;
            }
        }

        #endregion

        /// <summary>
        /// Returns an empty string for null; includes the day count only when it is non-zero, e.g.
        /// 1 day 2:03:04 gives "1.02:03:04" while 2:03:04 gives "02:03:04".
        /// </summary>
        public static String GetTimeSpanText (TimeSpan? ts) {
            String format;
            if(!ts.HasValue) {
                return String.Empty;
            }
            if(ts.Value.Days != 0) {
                format = @"d\.hh\:mm\:ss";
            } else {
                format = @"hh\:mm\:ss";
            }
            return ts.Value.ToString(format);
        }

        /// <summary>
        /// Maps each known crawl type to its localized resource string; any other value falls back
        /// to the enum name.
        /// </summary>
        public static string GetTextualCrawlType (EnumCrawlType crawlType) {
            switch(crawlType) {
                case EnumCrawlType.Explore:
                    return Strings.EnumCrawlTypeExplore; 
                case EnumCrawlType.BySitemap:
                    return Strings.EnumCrawlTypeBySitemap; 
                case EnumCrawlType.ByRobotstxt:
                    return Strings.EnumCrawlTypeByRobotsTxt; 
                case EnumCrawlType.List:
                    return Strings.EnumCrawlTypeByList; 
            }
            return crawlType.ToString(); 
        }

        /// <summary>
        /// Updates the link caption after each toggle so it always offers the opposite of the
        /// current state.
        /// </summary>
        public void SwitchOptionsVisibility () {
            this.view.CrawlOptionsVisible = !this.view.CrawlOptionsVisible;
            this.SetLinkOptionsText();
        }

        void SetLinkOptionsText () {
            var s = this.view.CrawlOptionsVisible ? Strings.CrawlSessionWindow_HideCrawlOptions : Strings.CrawlSessionWindow_ShowCrawlOptions;
            this.view.SetCrawlOptionLinkText(s);
        }

        /// <summary>
        /// Packs the precomputed status counters and depth and time histograms into a
        /// CrawlProgressChangedEventArgs and hands it to the view together with the session.
        /// </summary>
        public void SetComputedSessionData (SessionData sessionData) {
            if(this.view == null || this.view.IsFormDisposed) {
                return;
            }

            var crawlProgressArgs = new CrawlProgressChangedEventArgs {
                PageStatusCounters = sessionData.StatusCounters,
                HistoBucketCollectionDepth = sessionData.HistoBucketCollDepth,
                HistoBucketCollectionTime = sessionData.HistoBucketCollTime,
            };

            this.view.SetComputedSessionData(crawlProgressArgs, sessionData.CrawlSession);
        }

        public IView View {
            get { return this.view; }
        }
    }
}
