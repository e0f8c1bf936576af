/*
 * Drives the load-then-display cycle of a tab form and its progress overlay. PrepareDataMain
 * starts a background thread that runs the overridable PrepareData. PrepareData may call
 * LoadSessionPagesFromDB and the OnDataProcessing/OnDataProcessed raisers. Success raises
 * DataIsReady, whose handler posts LoadUIOnDataReady to the view's UI context. Work runs off the
 * UI thread, so every overlay change is posted through a captured synchronization context after
 * checking that the form handle exists and the progress control is not disposed. One
 * System.Timers.Timer animates the bar when no real percentage is reported, and a final one-shot
 * tick hides it.
 */
using System;
using System.Linq;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;
using System.Timers;
using System.Windows.Forms;
using BrameVel.WinFormGui.Resources;
using System.Threading;
using System.Globalization;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Subclasses supply the work by overriding PrepareData and LoadUIOnDataReady. The view must
    /// implement ITabFormView for the progress and cursor calls to have a target.
    /// </summary>
    public class TabFormController : IController, IDataProcessor, IDisposableForm
    {

        #region FIELDS
        private ITabFormView view;
        #endregion

        /// <summary>
        /// Created only in the DataIsReady handler. A null value means no animation is running, and
        /// LoadSessionPagesFromDB and OnDataProcessing check for it before touching the timer.
        /// HideProgressBar, OnClosed and Dispose set it back to null.
        /// </summary>
        private System.Timers.Timer timer;

        /// <summary>
        /// Tick count fed to GetProgressValue. It is reset to 0 whenever a phase starts, so the
        /// animated curve restarts from its low end.
        /// </summary>
        private int ticks = 0;

        private SplitProgressController pbLoad;

        /// <summary>
        /// Managed id of the thread running LoadSessionPagesFromDB. It is used to ignore progress
        /// reports that other threads raise through the static CrawledPage event.
        /// </summary>
        private int threadId;

        /// <summary>
        /// Highest whole percentage already forwarded from CrawledPage reports. LoadSessionPagesFromDB
        /// resets it to 0 at the start of each load.
        /// </summary>
        private int lastPercentage100;
       
        #region SYNCHRONIZATION_CONTEXT
        /// <summary>
        /// Captured at construction. The fallback base context runs posted delegates on the thread
        /// pool instead of on a UI thread.
        /// </summary>
        private System.Threading.SynchronizationContext synchronizationContext;
        protected SynchronizationContext SynchronizationContext
        {
            get { return synchronizationContext; }
        }

        
        #endregion


        /// <summary>
        /// Takes object, so any view can be passed. A view that is not ITabFormView leaves view and
        /// pbLoad null. When the view has no progress control, a SplitProgressController built with
        /// null gives later pbLoad calls a target.
        /// </summary>
        public TabFormController(object view)
        {
            if (view is ITabFormView)
            {
                this.view = (ITabFormView)view;

              
                var pbLoadView = this.view.GetTextProgressBarView();
                pbLoad = pbLoadView != null ? pbLoadView.Controller :  new SplitProgressController(null);
            }

            // Captures the context of the constructing thread so that posted progress updates run
            // there.
            synchronizationContext = System.Threading.SynchronizationContext.Current;
            if (synchronizationContext == null)
            {
                synchronizationContext = new System.Threading.SynchronizationContext();
            }
            // Subscribing to its own event wires the UI-side continuation of every load. The
            // language subscription on the application singleton keeps this controller referenced
            // until Dispose removes it.
            this.DataIsReady += new EventHandler(TabForm_DataIsReady);
            TheApp.Instance.LanguageChanged += new EventHandler(Instance_LanguageChanged);

        }

        /// <summary>
        /// Called from the view's OnLoad. With DataLoadsAsynchronically false, nothing is loaded
        /// here.
        /// </summary>
        public void OnLoad()
        {
            if (DataLoadsAsynchronically) PrepareDataMain();
        }


        #region IDisposable implementation

        private bool disposed = false;
        
        /// <summary>
        /// Dispose the resources that this controller may be using, in particular the progress timer
        /// </summary>
        /// <param name="disposing">True if this method is called by the user, false if it was called by garbage collector</param>
        public void Dispose(bool disposing)
        {
            // Repeated calls do nothing.
            if (disposed) return;
            if (disposing)
            {
                // A new delegate with the same target and method compares equal, so this removes
                // the handler added in the constructor.
                TheApp.Instance.LanguageChanged -= new EventHandler(Instance_LanguageChanged);
                if (timer != null)
                {
                    timer.Stop();
                    timer.Enabled = false;
                    // After the timer is set to null below, any tick still in flight returns at
                    // the first check in timer_Elapsed.
                    timer.Elapsed -= this.timer_Elapsed;
                    timer.Dispose();
                    timer = null;
                }
            }
            disposed = true;
        }

        #endregion


        private void Instance_LanguageChanged(object sender, EventArgs e)
        {
            RefreshLocalizedContent();
        }

        /// <summary>
        /// Refreshes localized text for all the control
        /// </summary>
        protected virtual void RefreshLocalizedContent()
        {
            if (view != null) view.RefreshLocalizedContent();
        }

        /// <summary>
        /// Set to True if you want this data loaded asynchronically, at on form loaded: please see OnLoad
        /// </summary>
        public bool DataLoadsAsynchronically
        {
            get;
            set;
        }

        /// <summary>
        /// The Main method to prepare all data. This exists in the case when conditions are met so that
        /// ALL UI data must be loaded before NotifyControl
        /// </summary>
        public void PrepareDataMain()
        {
            // The wait cursor is set on the calling thread before the loader starts. The
            // DataIsReady handler or HideProgressBar restores the default cursor.
            view.SetWaitCursor();
            Thread thLoad = new Thread(PrepareDataMainAsynch);
            // Copies both cultures so that resource strings read on the loader thread use the
            // current language.
            thLoad.CurrentCulture = CultureInfo.CurrentCulture;
            thLoad.CurrentUICulture = CultureInfo.CurrentUICulture;
            // A background thread does not keep the process alive if the application exits
            // mid-load.
            thLoad.IsBackground = true;
            thLoad.Start();
        }

        /// <summary>
        /// True while PrepareData runs on the loader thread. It is cleared when PrepareData returns
        /// or fails with a ComputeReportException.
        /// </summary>
        private bool loadingData = false;
        public bool LoadingData
        {
            get
            {
                return loadingData;
            }
        }
        private void PrepareDataMainAsynch()
        {
            loadingData = true;
            try
            {
                PrepareData();
            }
            catch (ComputeReportException ex)
            {
                // Only ComputeReportException is handled here. The error box is shown, the overlay
                // is hidden and DataIsReady is not raised, so LoadUIOnDataReady never runs for
                // this load.
                loadingData = false;
                TheApp.Instance.CommonUIHelper.ShowExceptionBox(this, ex);
                HideProgressBar();
                return;
            }
            loadingData = false;
            // Raised on the loader thread; the handler posts its UI work itself.
            OnDataIsReady(EventArgs.Empty);
        }


        /// <summary>
        /// Runs on a thread-pool thread at each timer interval and posts a bar update to the
        /// captured context.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // hack: quick and dirty - for the case when events are outstanding
            if (timer == null) return;
            if (timer != null && !timer.Enabled) return;
            SynchronizationContextTrait.SafePost(synchronizationContext, delegate
            {
                // Skips the update once the form handle is gone or the progress control is
                // disposed, which can happen while posted ticks are still queued.
                if (!(pbLoad != null
                    && view.IsFormHandleCreated)
                    || pbLoad.IsFormDisposed)
                    return;
                // ticks is incremented inside the posted delegate, so each delivered update
                // advances the curve by one step.
                ticks++;
                int maxim = pbLoad.GetMaximum();
                double val = GetProgressValue(ticks, maxim);
                // Once 0.9^ticks is too small to change 1 - x in double precision, val equals 1
                // and updates stop. The full bar is then left to the code that sets 1 explicitly.
                if (val < 1)
                {
                    double currentValue = pbLoad.Percentage;

                    // Comparing whole percentages means the bar is set only when the curve gains
                    // at least one percent point, and it never moves back. With the bar at 0.19
                    // (19) and val 0.271 (27), it is updated; with val 0.195 (19), it is left
                    // alone.
                    int currentValue100 = (int)Math.Floor(currentValue * 100);
                    int newValue100 = (int)Math.Floor((val * 100));
                    if (newValue100 > currentValue100)
                    {
                        pbLoad.Percentage = val;
                    }

                }
            }, null);
        }

        // VAlue from 10% to almost 100%

        private double GetProgressValue(int ticks, int max)
        {
            // Geometric approach to 1: ticks 1, 2 and 10 give 0.1, 0.19 and about 0.65. At the 100
            // ms interval the bar passes 65% after about one second and then slows down.
            return 1 - Math.Pow(.9, ticks);
        }


        /// <summary>
        /// Handler for the single 1000 ms tick armed after the UI has loaded, so the full bar stays
        /// visible for about a second before it is hidden.
        /// </summary>
        private void timer_ElapsedOneLastTime(object sender, ElapsedEventArgs e)
        {
            HideProgressBar();
        }

        /// <summary>
        /// Callable from any thread. The view changes are posted, while the timer is stopped and
        /// disposed directly on the calling thread.
        /// </summary>
        private void HideProgressBar()
        {
            // hide the bar
            if (pbLoad != null && !pbLoad.IsFormDisposed)
                SynchronizationContextTrait.SafePost(synchronizationContext, delegate
                {
                    // Re-checks on the UI side because the control may have been disposed between
                    // posting and running.
                    if (!(view.IsSplitProgressCreated
                        && view.IsFormHandleCreated)
                        || view.IsSplitProgressDisposed)
                        return;
                    view.SetSplitterVisible(false);
                    view.SetDefaultCursor();
                    // Hook that lets views react after the overlay is hidden.
                    view.ProgressBarGone();
                }, null);
            System.Timers.Timer oldTimer = Interlocked.Exchange(ref timer, null);
            if (oldTimer != null)
            {
                oldTimer.Enabled = false;
                oldTimer.Stop();
                oldTimer.Close();
                oldTimer.Dispose();
            }
        }

        /// <summary>
        /// Called from the view's OnClosed so that no further ticks are raised for a closed form.
        /// Setting timer to null also makes late ticks return at their first check.
        /// </summary>
        public void OnClosed()
        {
            System.Timers.Timer oldTimer = Interlocked.Exchange(ref timer, null);
            if (oldTimer != null)
            {
                oldTimer.Stop();
                oldTimer.Close();
                oldTimer.Dispose();
            }
        }

        /// <summary>
        /// Method to do after all data for UI has been loaded. It should be called on the UI thread
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the event args with this event</param>
        private void TabForm_DataIsReady(object sender, EventArgs e)
        {
            // Runs on the view's UI context because LoadUIOnDataReady touches controls. The order
            // is: raise DataLoadingInUI, start the animated bar unless DontUseLoadProgress is set,
            // load the UI, raise DataLoadedInUI, then turn the timer into a one-shot that hides
            // the bar.
            SynchronizationContextTrait.SafePost(view.UIContext, delegate
            {
                OnDataLoadingInUI(EventArgs.Empty);
                if (!DontUseLoadProgress)
                {
                    pbLoad.ActionText = Strings.TabFormDataDisplayingInUI;
                    pbLoad.ShowDecimalValues = true;
                    view.SetSplitterVisible(true);

                    // 100 ms interval; GetProgressValue advances one tick per interval.
                    double timerTemp = 100;

                    timer = new System.Timers.Timer();
                    timer.Interval = timerTemp;
                    timer.AutoReset = true; //true meens keep repeat this event
                    timer.Elapsed += timer_Elapsed; //on timer tick a command execute
                    // ticks and the bar restart at zero so the display phase animates from the
                    // start of the curve.
                    ticks = 0;
                    pbLoad.Percentage = 0;
                    if (!timer.Enabled)
                    {
                        timer.Start();
                    }
                }
                try
                {
                    LoadUIOnDataReady();
                }
                catch (NullCrawlingSessionExtractedException ex)
                {
                    // A missing crawling session is reported against the main form and loading
                    // continues, so DataLoadedInUI is still raised.
                    TheApp.Instance.CommonUIHelper.ShowExceptionBox(TheApp.Instance.CommonUIHelper.MainForm, ex);
                }
                OnDataLoadedInUI(EventArgs.Empty);
                view.SetDefaultCursor();

                // timer is null here when DontUseLoadProgress skipped creating it; in that case
                // the bar is left as it was.
                if (timer != null)
                {
                    timer.Stop();
                    timer.Enabled = false;
                    // The repeating handler is removed before the one-shot handler is added, so
                    // the last tick only hides the bar and cannot lower it from 1.
                    timer.Elapsed -= timer_Elapsed; //on timer tick a command execute

                    pbLoad.Percentage = 1;
                    // Also set the interval for the last time
                    timer.Interval = 1000;
                    timer.AutoReset = false;
                    timer.Elapsed += timer_ElapsedOneLastTime; //on timer tick a command execute
                    // With AutoReset false, enabling starts exactly one 1000 ms wait.
                    timer.Enabled = true;
                }
            }, null);

        }


        /// <summary>
        /// Fills in the 'data' collection for this form, asynchronically, so that UI interaction is not blocked
        /// </summary>
        protected virtual void PrepareData()
        {
        }


        /// <summary>
        /// A method with will execute on successful completion of the PrepareData method and which will cover UI loading
        /// </summary>
        protected virtual void LoadUIOnDataReady()
        {
        }

        /// <summary>
        /// Set any relevant starting data (not UI dependent) to initialize this form
        /// </summary>
        /// <param name="data">Relevant starting data</param>
        public virtual void SetStartingData(object data)
        {
        }

        /// <summary>
        /// Method to update any specific texts which where locale-dependent e.h. mentions to managed elements
        /// </summary>
        public virtual void SetSpecializedLocalText() 
        {

        }

        /// <summary>
        /// Load Pages and Links from DB
        /// </summary>
        /// <param name="crawlSession">CrawlingSession to load session data from</param>
        /// <returns>Session Data for app</returns>
        protected virtual SessionData LoadSessionPagesFromDB(CrawlingSession crawlSession)
        {
            // Shows the database-reading text with whole percentages only and raises
            // DataLoadingFromDB. Everything here runs on the calling thread.
            pbLoad.ActionText = Strings.TabFormReadingDataFromDB;
            pbLoad.ShowDecimalValues = false;
            this.view.SetSplitterVisible(true);
            this.OnDataLoadingFromDB(EventArgs.Empty);
            SessionData sessionData;
            try
            {
                // Recorded before subscribing, so the very first report is already filtered
                // correctly.
                threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                lastPercentage100 = 0;
                // The static event is subscribed only while GetSessionPages runs. The finally
                // block removes the handler even when loading throws, so the static event does not
                // keep the controller alive.
                CrawledPage.ProgNrCreated += this.CrawledPage_ProgNrCreated;
                sessionData = TheApp.Instance.SessionDataPool.GetSessionPages(crawlSession, view);
            }
            finally
            {
                CrawledPage.ProgNrCreated -= this.CrawledPage_ProgNrCreated;
            }
            // The overlay is hidden, then DataLoadedFromDB and SessionDataComputed are raised on
            // the calling thread in that order before the data is returned.
            this.view.SetSplitterVisible(false);
            this.OnDataLoadedFromDB(EventArgs.Empty);
            this.OnSessionDataComputed(new ItemEventArgs<SessionData>(sessionData));
            // Applies only when a display-phase timer already exists. Its tick count and the bar
            // are reset so the next phase starts from zero.
            if (this.timer != null)
            {
                ticks = 0;
                SynchronizationContextTrait.SafePost(synchronizationContext, delegate
                {
                    if (!(pbLoad != null
                            && view.IsFormHandleCreated)
                            || pbLoad.IsFormDisposed)
                        return;
                    pbLoad.Percentage = 0;
                }, null);
            }
            return sessionData;
        }

        /// <summary>
        /// This is a thread safe way to receive progress information from <see cref="CrawledPage"/>'s backing field value
        /// </summary>
        /// <remarks>This event is raised very often</remarks>
        /// <param name="sender">The owner of this event</param>
        /// <param name="e">The event argument</param>
        private void CrawledPage_ProgNrCreated(object sender, ItemEventArgs<ProgressiveDescriptor> e)
        {
            // Reports from any thread other than the one recorded in LoadSessionPagesFromDB are
            // ignored.
            if (threadId != e.Item.ThreadID) return;
            double perc = e.Item.Percentage;
            int perc100 = (int)(perc * 100);
            // Only a rise in whole percent is posted, which throttles a frequent event. A report
            // of 0.123 (12) after 12 is dropped, while 0.131 (13) is posted.
            bool shouldRecordLastPercentage100 = perc100 > lastPercentage100;
            if (shouldRecordLastPercentage100) lastPercentage100 = perc100;
            if (!shouldRecordLastPercentage100) return;
            SynchronizationContextTrait.SafePost(synchronizationContext, delegate {
                if (!(pbLoad != null
                    && view.IsFormHandleCreated)
                    || pbLoad.IsFormDisposed)
                    return;

                // Values above 1 are not applied.
                if (perc <= 1) pbLoad.Percentage = perc;

            }, null);
        }

        /// <summary>
        /// Event raised before Session data is loaded from database
        /// </summary>
        public event EventHandler DataLoadingFromDB;

        /// <summary>
        /// Raises the <see cref="DataLoadingFromDB" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnDataLoadingFromDB(EventArgs e)
        {
            if (DataLoadingFromDB != null)
                DataLoadingFromDB(this, e);
        }

        /// <summary>
        /// Event raised after session Page objects loaded from database
        /// </summary>
        public event EventHandler DataLoadedFromDB;

        /// <summary>
        /// Raises the <see cref="DataLoadedFromDB" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnDataLoadedFromDB(EventArgs e)
        {
            if (DataLoadedFromDB != null)
                DataLoadedFromDB(this, e);
        }



        
        /// <summary>
        /// When true, OnDataProcessing keeps the animation timer disabled so that real reports,
        /// such as Processing_PercentageChanged, drive the bar.
        /// </summary>
        protected bool UseComputedProcessingEvents { get; set; }


        /// <summary>
        /// Event raised after DataLoadedFromDB and before DataProcessed. Its purpose is to mark the initialization
        /// of the computation of the processed data. 
        /// </summary>
        public event EventHandler DataProcessing;

        /// <summary>
        /// Raises the <see cref="DataProcessing" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnDataProcessing(EventArgs e)
        {
            // ticks is reset, and the timer runs only when no real processing percentages are
            // expected.
            if (timer != null)
            {
                ticks = 0;
                timer.Enabled = !UseComputedProcessingEvents;
            }

            
            SynchronizationContextTrait.SafePost(synchronizationContext, delegate
            {
                if (!(pbLoad != null
                    && view.IsFormHandleCreated
                    && !pbLoad.IsFormDisposed
                    && view.IsSplitProgressCreated)
                    || view.IsSplitProgressDisposed)
                    return;
                // Shows the stop option only when CanStopProcessing is set; the view's setter
                // inverts this value.
                view.IsSplitProgressPanel2Collapsed = !CanStopProcessing;
                pbLoad.ActionText = Strings.TabFormDataProcessing;
                pbLoad.ShowDecimalValues = true;
                view.SetSplitterVisible(true);
                pbLoad.Percentage = 0;
            }, null);
            
            // The event is raised on the calling thread. The overlay changes above are only posted
            // and may run later.
            if (DataProcessing != null)
                DataProcessing(this, e);
        }

        /// <summary>
        /// Event raised after extra data for this form has been computed
        /// </summary>
        public event EventHandler DataProcessed;

        /// <summary>
        /// Raises the <see cref="DataProcessed" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnDataProcessed(EventArgs e)
        {
            SynchronizationContextTrait.SafePost(synchronizationContext, delegate
            {
                if (!(pbLoad != null
                    && view.IsFormHandleCreated)
                    || pbLoad.IsFormDisposed)
                    return;
                // Fills the bar and hides the stop option. Because this is posted, DataProcessed
                // subscribers may run before it.
                pbLoad.Percentage = 1;
                view.IsSplitProgressPanel2Collapsed = true;
            }, null);
            
            if (DataProcessed != null)
                DataProcessed(this, e);
        }

        /// <summary>
        /// Event raised before controls on UI are loaded
        /// </summary>
        public event EventHandler DataLoadingInUI;

        /// <summary>
        /// Raises the <see cref="DataLoadingInUI" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnDataLoadingInUI(EventArgs e)
        {
            if (DataLoadingInUI != null)
                DataLoadingInUI(this, e);
        }

        /// <summary>
        /// Event raised after controls are loaded
        /// </summary>
        public event EventHandler DataLoadedInUI;

        /// <summary>
        /// Raises the <see cref="DataLoadedInUI" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnDataLoadedInUI(EventArgs e)
        {
            if (DataLoadedInUI != null)
                DataLoadedInUI(this, e);
        }

        /// <summary>
        /// Event raised after all data handling has been concluded
        /// </summary>
        public event EventHandler DataIsReady;

        /// <summary>
        /// Raises the <see cref="DataIsReady" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>

        protected virtual void OnDataIsReady(EventArgs e)
        {
            if (DataIsReady != null)
                DataIsReady(this, e);
        }


        /// <summary>
        /// Event raised when the user asks to stop the processing
        /// </summary>
        protected event EventHandler ProcessingStopped;

        /// <summary>
        /// Raises the <see cref="ProcessingStopped" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>

        public virtual void OnProcessingStopped(EventArgs e)
        {
            // Public so the view can raise it from the stop button. Only subclasses can subscribe,
            // because the event is protected.
            if (ProcessingStopped != null)
                ProcessingStopped(this, e);
        }

        /// <summary>
        /// Event raised after session data computation finishes successfully
        /// </summary>
        public event EventHandler<ItemEventArgs<SessionData>> SessionDataComputed;

        /// <summary>
        /// Raises the <see cref="SessionDataComputed" /> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs" /> that contains the event data.</param>
         public virtual void OnSessionDataComputed(ItemEventArgs<SessionData> e)
        {
            // Copying the delegate first means a handler removed by another thread between the
            // check and the call cannot cause a null invocation.
            EventHandler<ItemEventArgs<SessionData>> handler = this.SessionDataComputed;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Changes the current percantage of progress as loss as we're running
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        protected virtual void Processing_PercentageChanged(object sender, BrameVel.BL.ProgressionEventArgs e)
        {
            // Can be attached to a processing progress event on any thread. The value is applied
            // on the captured context without throttling or range checks.
            SynchronizationContextTrait.SafePost(synchronizationContext, delegate
            {
                if (!(pbLoad != null
                    && view.IsFormHandleCreated)
                    || pbLoad.IsFormDisposed)
                    return;
                pbLoad.Percentage = e.Percentage;
            }, null);
        }

        /// <summary>
        /// Set to 'true' if loading progress bar should not be used
        /// </summary>
        public bool DontUseLoadProgress { get; set; }

        /// <summary>
        /// Read inside OnDataProcessing to decide whether the stop option appears.
        /// </summary>
        public bool CanStopProcessing { get; set; }


        public IView View
        {
            // The ITabFormView is cast to IView. A view that does not implement IView would throw
            // InvalidCastException here.
            get { return (IView)view; }
        }
    }
}
