/*
 * Binds a crawl-session window view to the application's session list, project-load and language
 * events, and to whichever session viewer is passed to SetContent. SetContent and the
 * SessionChanged handler each detach from the previous session and crawler before attaching to the
 * new ones, so only the current objects forward PropertyChanged and FetchedList to the view.
 * CountsComputed is also passed straight through to the view. Removing any session or loading a
 * project clears the fields by populating them with null. Close runs OnFormClosed to detach the
 * application and session handlers, then closes and disposes the form and drops the view
 * reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools {
    public class CrawlSessionWindowController : IController {
        /// <summary>
        /// Registers itself as the view's controller, caches a shortened date-time format and the
        /// current UI culture, and subscribes to the application events that can invalidate what
        /// the window shows.
        /// </summary>
        public CrawlSessionWindowController(ICrawlSessionWindowView view) {
            this.view = view;
            view.Controller = this;
            dtfi = FormatHelper.GetShortenedFullDateTimeFormatInfo();
            uiCulture = CultureInfo.CurrentUICulture;
            TheApp app = TheApp.Instance;
            app.Sessions.ItemRemoved += Sessions_ItemRemoved;
            app.BeforeProjectLoaded += Instance_BeforeProjectLoaded;
            // The language handler is never detached in OnFormClosed, so AppLanguageChanged checks
            // for a null or disposed view before touching it.
            TheApp.Instance.LanguageChanged += AppLanguageChanged;
        }

        /// <summary>
        /// Refreshes localized text: the options link label for the current visibility state, then
        /// all fields for the current session.
        /// </summary>
        void AppLanguageChanged(object sender, EventArgs e) {
            if (view == null || view.IsFormDisposed) return;

            SetLinkOptionsText();
            view.PopulateFieldsThreadSafe(session);
        }

        /// <summary>
        /// Fires for every removed session, not only the one shown, and always blanks the window;
        /// OnFormClosed detaches this handler before Close sets view to null.
        /// </summary>
        void Sessions_ItemRemoved(object sender, CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession> e) {
            view.PopulateFieldsThreadSafe(null);
        }

        void Instance_BeforeProjectLoaded(object sender, EventArgs e) {
            view.PopulateFieldsThreadSafe(null);
        }

        public void OnFormClosed() {
            TheApp app = TheApp.Instance;
            app.Sessions.ItemRemoved -= Sessions_ItemRemoved;
            app.BeforeProjectLoaded -= Instance_BeforeProjectLoaded;

            if (session != null)
                session.PropertyChanged -= session_PropertyChanged;

            if (crawler != null)
                crawler.FetchedList -= crawler_FetchedList;
        }

        /// <summary>
        /// Returns without subscribing anything if the form or any of its controls is already
        /// disposed.
        /// </summary>
        public void SetContent(ICrawlSessionViewer sessionViewer) {
            if (view.IsFormDisposed) return;

            if (view.IsAnyControlDisposed) return;

            // Removing before adding leaves exactly one subscription even when the same viewer is
            // passed repeatedly, because removing an unattached handler does nothing. These viewer
            // events are not detached in OnFormClosed; the handlers detach themselves when they
            // fire after the form is gone.
            sessionViewer.CountsComputed -= sessionViewer_CountsComputed;
            sessionViewer.CountsComputed += sessionViewer_CountsComputed;
            sessionViewer.SessionChanged -= sessionViewer_SessionChanged;
            sessionViewer.SessionChanged += sessionViewer_SessionChanged;

            // The old session must be detached before the field is overwritten, or its changes
            // would keep reaching this window.
            if (session != null)
                session.PropertyChanged -= session_PropertyChanged;

            session = sessionViewer.CrawlSession;

            if (session != null)
                session.PropertyChanged += session_PropertyChanged;

            // Same swap as for the session: only the current crawler reports fetched lists.
            if (crawler != null)
                crawler.FetchedList -= crawler_FetchedList;

            crawler = sessionViewer.Crawler;

            if (crawler != null)
                crawler.FetchedList += crawler_FetchedList;

            view.PopulateFieldsThreadSafe(session);
        }

        /// <summary>
        /// Keeps the window in step when the viewer switches sessions without SetContent being
        /// called again.
        /// </summary>
        void sessionViewer_SessionChanged(object sender, ItemEventArgs<CrawlingSession> e) {
            if (view == null || view.IsFormDisposed) {
                var sessionViewer = sender as ICrawlSessionViewer;
                if (sessionViewer != null) // jener Windowscontrol hat sich noch nicht abgemeldet vom Event, obwohl die Form schon weg ist, daher jetzt abmelden.
                    sessionViewer.SessionChanged -= sessionViewer_SessionChanged;

                return;
            }

            // PropertyChanged moves from the previous session to the new one.
            if (session != null)
                session.PropertyChanged -= session_PropertyChanged;

            session = e.Item;

            if (session != null)
                session.PropertyChanged += session_PropertyChanged;

            view.PopulateFieldsThreadSafe(session);
        }
        void sessionViewer_CountsComputed(object sender, CrawlCountsEventArgs e) {
            // Like SessionChanged, view is tested for null first, since it is null after Close.
            if (view == null || view.IsFormDisposed) {
                var sessionViewer = sender as ICrawlSessionViewer;
                if (sessionViewer != null) // jener Windowscontrol hat sich noch nicht abgemeldet vom Event, obwohl die Form schon weg ist, daher jetzt abmelden.
                    sessionViewer.CountsComputed -= sessionViewer_CountsComputed;

                return;
            }

            // Passes the original sender and arguments through unchanged; the view does the work.
            view.sessionViewer_CountsComputed(sender, e);
        }
        void crawler_FetchedList(object sender, ItemEventArgs<List<FetchEventArgs>> e) {
            view.crawler_FetchedList(sender, e);
        }
        void session_PropertyChanged(object sender, EventArgs e) {
            view.session_PropertyChanged(sender, e);
        }

        /// <summary>
        /// Maps an authentication mode to its localized label; values outside the three known cases
        /// fall back to the enum's ToString text.
        /// </summary>
        public static string GetTextualHttpAuthenticationUsage(HttpAuthenticationUsage authUsage) {
            switch (authUsage) {
            case HttpAuthenticationUsage.None: return Strings.HttpAuthenticationUsageNone;
            case HttpAuthenticationUsage.CurrentUser: return Strings.HttpAuthenticationUsageCurrentUser;
            case HttpAuthenticationUsage.Specify: return Strings.HttpAuthenticationUsageSpecify;
            default: return authUsage.ToString();
            }
        }

        /// <summary>
        /// OnFormClosed must run while view is still set. Setting view to null afterwards is what
        /// lets the SessionChanged and CountsComputed guards recognize a closed window.
        /// </summary>
        public void Close() {
            OnFormClosed();

            view.CloseForm();
            view.DisposeForm();
            view = null;
        }

        /// <summary>
        /// Same pattern as GetTextualHttpAuthenticationUsage: the known crawl types get localized
        /// text, and any other value gets its enum name.
        /// </summary>
        public static string GetTextualCrawlType(EnumCrawlType crawlType) {
            switch (crawlType) {
            case EnumCrawlType.Explore: return Strings.EnumCrawlTypeExplore;
            case EnumCrawlType.BySitemap: return Strings.EnumCrawlTypeBySitemap;
            case EnumCrawlType.ByRobotsTxt: return Strings.EnumCrawlTypeByRobotsTxt;
            case EnumCrawlType.ByList: return Strings.EnumCrawlTypeByList;
            default: return crawlType.ToString();
            }
        }

        /// <summary>
        /// Toggling and relabelling happen together so the link always names the action it will
        /// perform next.
        /// </summary>
        public void SwitchOptionsVisibility() {
            view.CrawlOptionsVisible = !view.CrawlOptionsVisible;
            SetLinkOptionsText();
        }

        private void SetLinkOptionsText() {
            var linkText = view.CrawlOptionsVisible ? Resources.Strings.CrawlSessionWindow_HideCrawlOptions : Resources.Strings.CrawlSessionWindow_ShowCrawlOptions;
            view.SetCrawlOptionLinkText(linkText);
        }

        /// <summary>
        /// Returns the same list instance for the controller's lifetime, because the backing field
        /// is readonly.
        /// </summary>
        public BindingList<CrawlOptionsRow> CrawlOptions {
            get { 
                return crawlOptions;
            }
        }

        readonly BindingList<CrawlOptionsRow> crawlOptions = new BindingList<CrawlOptionsRow>();
        ICrawlSessionWindowView view;

        /// <summary>
        /// Unlike SetContent, this setter only replaces the field and does not move the
        /// PropertyChanged subscription.
        /// </summary>
        public CrawlingSession Session {
            get {
                return session;
            }
            set {
                session = value;
            }
        }
        CrawlingSession session;

        /// <summary>
        /// Also a plain assignment, leaving the FetchedList subscription on the previous crawler.
        /// </summary>
        public ISiteCrawler Crawler {
            get {
                return crawler;
            }
            set {
                crawler = value;
            }
        }

        ISiteCrawler crawler;
        DateTimeFormatInfo dtfi;
        CultureInfo uiCulture;

        /// <summary>
        /// A bindable name/value pair that raises PropertyChanging before and PropertyChanged after
        /// each set of PropertyName or Value.
        /// </summary>
        public class CrawlOptionsRow : INotifyPropertyChanged, INotifyPropertyChanging {
            /// <summary>
            /// The property name used in change events is computed once, at type initialization,
            /// from an expression naming PropertyName rather than from a hand-typed literal.
            /// </summary>
            static readonly string propertyNameStr = InitPropertyName();

            private static String InitPropertyName() {
                CrawlOptionsRow dummy = null;
                return ObjectTrait.ExtractPropertyName(dummy, () => dummy.PropertyName);
            }

            static readonly string propertyValueStr = InitPropertyValue();

            private static String InitPropertyValue() {
                CrawlOptionsRow dummy = null;
                return ObjectTrait.ExtractPropertyName(dummy, () => dummy.Value);
            }

            #region INotifyPropertyChanged Members
            public event PropertyChangedEventHandler PropertyChanged;
            private void OnPropertyChanged(PropertyChangedEventArgs e) {
                if (PropertyChanged != null)
                    PropertyChanged(this, e);
            }
            #endregion
            #region INotifyPropertyChanging Members
            public event PropertyChangingEventHandler PropertyChanging;
            private void OnPropertyChanging(PropertyChangingEventArgs e) {
                if (PropertyChanging != null)
                    PropertyChanging(this, e);
            }
            #endregion

            /// <summary>
            /// A getter set through SetPropertyNameFunction takes precedence. A name assigned
            /// afterwards is stored and still raises events, but reads keep returning the
            /// function's result.
            /// </summary>
            public string PropertyName {
                get {
                    if (propertyNameGetter != null)
                        return propertyNameGetter();

                    return propertyName;
                }
                set {
                    OnPropertyChanging(new PropertyChangingEventArgs(propertyNameStr));
                    propertyName = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(propertyNameStr));
                }
            }
            /// <summary>
            /// Makes the displayed name re-evaluated on each read instead of fixed at assignment.
            /// </summary>
            public void SetPropertyNameFunction(Func<string> getter) {
                propertyNameGetter = getter;
            }

            /// <summary>
            /// Events fire on every assignment, even when the new value equals the old one.
            /// </summary>
            [Browsable(false)]
            public object Value {
                get { return value; }
                set {
                    var p = propertyValueStr;
                    OnPropertyChanging(new PropertyChangingEventArgs(p));
                    this.value = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(p));
                }
            }

            [Browsable(false)]
            public string FormattingString { get; set; }

            /// <summary>
            /// Formats for display. Null stays null, true gives Strings.Yes and false gives
            /// Strings.No, an HttpAuthenticationUsage goes through
            /// GetTextualHttpAuthenticationUsage, and anything else uses ToString.
            /// </summary>
            public string ValueText {
                get {
                    if (value == null)
                        return null;

                    var t = value.GetType();
                    if (t == typeof(bool)) {
                        var b = (bool)value;
                        return b ? Strings.Yes : Strings.No;
                    }

                    if (t == typeof(HttpAuthenticationUsage)) {
                        var hau = (HttpAuthenticationUsage)value;
                        return GetTextualHttpAuthenticationUsage(hau);
                    }

                    return value.ToString();
                }
            }

            Func<string> propertyNameGetter;
            string propertyName;
            object value;

            #region helper members 
            #region equals, hashcode
            /// <summary>
            /// Rows are equal when their names match ignoring case with invariant rules.
            /// GetHashCode uses the same invariant case-insensitive rules, so equal rows hash alike.
            /// </summary>
            public override bool Equals(object obj) {
                // A null or a non-row argument is never equal. Rows named "Depth" and "depth"
                // compare equal.
                var p = obj as CrawlOptionsRow;
                if (ReferenceEquals(null, p)) return false;

                return string.Compare(PropertyName, p.PropertyName, StringComparison.InvariantCultureIgnoreCase) == 0;
            }


            /// <summary>
            /// The comparer matches Equals, so rows whose names differ only by case hash alike.
            /// </summary>
            public override int GetHashCode() {
                if (PropertyName != null)
                    return StringComparer.InvariantCultureIgnoreCase.GetHashCode(PropertyName);

                return base.GetHashCode();
            }
            #endregion
            #endregion
        }

        public IView View {
            get { return view; }
        }
    }
}
