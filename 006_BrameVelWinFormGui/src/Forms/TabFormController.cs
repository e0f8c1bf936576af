/*
 * Base controller for a tab form: it loads data on a background thread and drives the view's
 * progress bar and splitter while data is read, processed and shown. When DataLoadsAsynchronically
 * is set, OnLoad starts a worker that runs the overridable PrepareData and then raises
 * DataIsReady. The handler for that event moves to the view's UI context and runs
 * LoadUIOnDataReady there. Progress comes either from real counts (CrawledPage events,
 * PercentageChanged) or from a System.Timers.Timer that animates an easing curve. Every view
 * change is posted to a captured synchronization context and is skipped once the form handle is
 * gone or the bar is disposed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public class TabFormController: IController
    {
        /// <summary>
        /// Set only when the constructor argument implements ITabFormView; otherwise both this
        /// field and pbLoad stay null.
        /// </summary>
        private ITabFormView view;
        /// <summary>
        /// Created in TabForm_DataIsReady, first as the 100 ms animation and then reused as a
        /// one-shot hide timer; null when neither is pending.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Tick count fed to GetProgressValue; reset to 0 each time a phase restarts the animation.
        /// </summary>
        private int ticks = 0;
        private TextProgressBarController pbLoad;
        
        /// <summary>
        /// Context of the thread that built the controller; every progress update from worker or
        /// timer threads is posted through it.
        /// </summary>
        private SynchronizationContext synchronizationContext;

        private bool loadingData = false;
        /// <summary>
        /// Managed id of the thread running LoadSessionPagesFromDB; progress events raised by other
        /// threads are ignored.
        /// </summary>
        private Int32 threadId;

        protected SynchronizationContext SynchronizationContext { get { return synchronizationContext; } }
        protected bool LoadingData { get { return loadingData; } }

        /// <summary>
        /// An ITabFormView argument must also be a TabFormView, because the controller registers
        /// itself through that class's Controller setter.
        /// </summary>
        public TabFormController(object view) 
        {
            if (view is ITabFormView)
            {
                this.view = (ITabFormView)view;
                ((TabFormView)this.view).Controller = this;

                pbLoad = new TextProgressBarController(this.view.GetTextProgressBarView());
            }

            // Current is null on a thread without a UI context; a plain SynchronizationContext
            // then posts to the thread pool, not to the UI thread.
            synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
            {
                synchronizationContext = new SynchronizationContext();
            }
            
            // The controller handles its own DataIsReady event, so the UI phase always follows the
            // end of PrepareData.
            DataIsReady += TabForm_DataIsReady;

            // The application singleton holds a reference to this handler until Dispose(true)
            // removes it.
            TheApp.Instance.LanguageChanged += Instance_LanguageChanged;
        }

        public void OnLoad()
        {
            // When this is false, OnLoad starts no loading at all.
            if (DataLoadsAsynchronically)
            {
                PrepareDataMain();
            }
        }

        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                TheApp.Instance.LanguageChanged -= Instance_LanguageChanged;

                if (timer != null)
                {
                    timer.Stop();
                    timer.Enabled = false;
                    timer.Elapsed -= timer_Elapsed;
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        private void Instance_LanguageChanged(Object sender, EventArgs e)
        {
            RefreshLocalizedContent();
        }

        /// <summary>
        /// The view's RefreshLocalizedContent calls back into SetSpecializedLocalText, so
        /// form-level and controller-level texts refresh together.
        /// </summary>
        protected virtual void RefreshLocalizedContent()
        {
            if (view != null)
            {
                view.RefreshLocalizedContent();
            }
        }

        public Boolean DataLoadsAsynchronically { get; set; }

        protected void PrepareDataMain()
        {
            view.SetWaitCursor();
            // The worker copies the caller's culture and UI culture so resource strings and
            // formatting match the UI; as a background thread it does not keep the process alive
            // at exit.
            new Thread(PrepareDataMainAsynch) { CurrentCulture = System.Globalization.CultureInfo.CurrentCulture, CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture, IsBackground = true}.Start();
        }

        private void PrepareDataMainAsynch()
        {
            loadingData = true;

            PrepareData();

            loadingData = false;

            // Raised on the worker thread; TabForm_DataIsReady posts the follow-up work to the UI
            // context.
            OnDataIsReady(EventArgs.Empty);
        }

        /// <summary>
        /// Runs on a thread-pool thread every 100 ms; ticks and pbLoad are only touched inside the
        /// posted delegate, on the captured context.
        /// </summary>
        private void timer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            if (timer == null)
            {
                return;
            }

            if (timer != null)
            {
                if (!timer.Enabled)
                {
                    return;
                }
            }

            SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
            {
                if (pbLoad == null)
                {
                    return;
                }
                // Ticks that arrive after the form lost its handle, or after the bar was disposed,
                // are dropped.
                if (!view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                {
                    return;
                }

                ticks++;

                int max = pbLoad.GetMaximum();
                int val = GetProgressValue(ticks, max);

                // For large tick counts the double result rounds to exactly max; that value is
                // skipped, so the animation alone never shows a full bar.
                if (val < pbLoad.GetMaximum())
                {
                    pbLoad.SetValue(val);
                }

            }, null);
        }

        /// <summary>
        /// Eased fake progress: each tick closes 10% of the remaining gap to max. After 10 ticks
        /// (one second at 100 ms) the value is about 65% of max, and it only approaches max
        /// asymptotically.
        /// </summary>
        private int GetProgressValue(int ticks, int max)
        {
            double dVal = 1 - Math.Pow(0.9d, (double)ticks);

            dVal = dVal * max;

            return (int)Math.Floor(dVal);
        }

        /// <summary>
        /// One-shot handler that fires a second after the UI phase ends. It hides the progress
        /// container and restores the cursor on the UI context, then disposes the timer from this
        /// timer thread.
        /// </summary>
        private void timer_ElapsedOneLastTime(Object sender, System.Timers.ElapsedEventArgs e)
        {
            if (pbLoad != null)
            {
                if (!pbLoad.IsFormDisposed)
                {
                    SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
                        {
                            if (view.IsSplitProgressCreated)
                            {
                                if (view.IsFormHandleCreated && !view.IsSplitProgressDisposed)
                                {
                                    view.SetSplitterVisible(false);
                                    view.SetDefaultCursor();
                                }
                            }
                        }, null);
                }
            }

            if (timer != null)
            {
                timer.Enabled = false;
                timer.Stop();
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// The timer is disposed here, so the one-shot hide may not run after the form closes.
        /// </summary>
        public void OnClosed()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        private void TabForm_DataIsReady(Object sender, EventArgs e)
        {
            // Runs on the UI thread in this order: start the animation, run LoadUIOnDataReady,
            // then turn the timer into the one-shot hide.
            SynchronizationContextTrait.SafePost(view.UIContext, (obj) =>
            {
                OnDataLoadingInUI(EventArgs.Empty);

                if (!DontUseLoadProgress)
                {
                    pbLoad.ActionText = BrameVel.WinFormGui.Resources.Strings.TabFormDataDisplayingInUI;
                    view.SetSplitterVisible(true);

                    // LoadUIOnDataReady holds the UI thread, so posted ticks are drawn only when
                    // that thread gets to process its message queue.
                    double ms = 100;

                    timer = new System.Timers.Timer();
                    timer.Interval = ms;
                    timer.AutoReset = true;
                    timer.Elapsed += timer_Elapsed;
                    ticks = 0;
                    pbLoad.SetValue(0);
                    if (!timer.Enabled)
                    {
                        timer.Start();
                    }
                }
               
                LoadUIOnDataReady();

                OnDataLoadedInUI(EventArgs.Empty);

                view.SetDefaultCursor();

                // Reached only when the animation timer exists. The timer is recycled rather than
                // replaced: the tick handler is removed, the bar jumps to full, and 1000 ms later
                // timer_ElapsedOneLastTime hides the progress.
                if (timer != null)
                {
                    timer.Stop();
                    timer.Enabled = false;
                    timer.Elapsed -= timer_Elapsed;
                    pbLoad.SetValue(pbLoad.GetMaximum());

                    timer.Interval = 1000;
                    timer.AutoReset = false;
                    timer.Elapsed += timer_ElapsedOneLastTime;
                    timer.Enabled = true;
                }

            }, null);
        }

        protected virtual void PrepareData()
        {}

        protected virtual void LoadUIOnDataReady()
        {}

        public virtual void SetStartingData(Object data)
        {}

        public virtual void SetSpecializedLocalText()
        {}

        /// <summary>
        /// Blocks the calling thread until the session pages are loaded through the session data
        /// pool. UI changes are posted around the load. CrawledPage reports progress through a
        /// static event, which is hooked only for this call. The finally block unhooks it and
        /// resets the sequence to -1 even when loading throws.
        /// </summary>
        protected virtual ICollection<Spider.DB.Entities.CrawledPage> LoadSessionPagesFromDB(Spider.DB.Entities.CrawlingSession crawlSession)
        {
            ICollection<Spider.DB.Entities.CrawledPage> pages;

            int totalItems;

            SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
            {
                if (pbLoad == null)
                {
                    return;
                }
                if (!view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                {
                    return;
                }
                pbLoad.ActionText = BrameVel.WinFormGui.Resources.Strings.TabFormReadingDataFromDB;
                view.SetSplitterVisible(true);
            }, null);

            OnDataLoadingFromDB(EventArgs.Empty);

            try
            {
                // Recorded before subscribing, so CrawledPage_ProgNrCreated accepts only events
                // from this thread; the static event is shared by every loader.
                threadId = Thread.CurrentThread.ManagedThreadId;

                totalItems = GetTotalItems(crawlSession);
                // Restarting at 0 lets the first progress value of this load be drawn.
                lastPbValue = 0;

                Spider.DB.Entities.CrawledPage.InitDbSequence(totalItems);
                Spider.DB.Entities.CrawledPage.ProgNrCreated += CrawledPage_ProgNrCreated;

                pages = TheApp.Instance.SessionDataPool.GetSessionPages(crawlSession, view);
            }
            finally
            {
                Spider.DB.Entities.CrawledPage.ProgNrCreated -= CrawledPage_ProgNrCreated;
                Spider.DB.Entities.CrawledPage.InitDbSequence(-1);
            }

            SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
            {
                if (pbLoad == null)
                {
                    return;
                }
                if (!view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                {
                    return;
                }
                view.SetSplitterVisible(false);
            }, null);

            OnDataLoadedFromDB(EventArgs.Empty);

            // If a timer from an earlier phase is still alive, its tick count and the bar restart
            // from 0.
            if (timer != null)
            {
                ticks = 0;
                SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
                {
                    if (pbLoad == null)
                    {
                        return;
                    }
                    if (!view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                    {
                        return;
                    }
                    pbLoad.SetValue(0);

                }, null);
            }

            return pages;
        }

        /// <summary>
        /// Fetched URLs plus 1.5% of them, rounded up: 100 gives 100 + 2 = 102, and 10 gives 10 + 1
        /// = 11. Zero becomes 1, so the sequence is never initialised with 0.
        /// </summary>
        private static int GetTotalItems(Spider.DB.Entities.CrawlingSession session)
        {
            int totalItems = session.FetchedUrls + (int)Math.Ceiling(session.FetchedUrls * 0.015d);
            if (totalItems == 0)
            {
                totalItems = 1;
            }
            return totalItems;
        }

        /// <summary>
        /// Percentage is multiplied by the bar maximum, so it is a 0-to-1 fraction: 0.5 with max
        /// 100 gives 50.
        /// </summary>
        private void CrawledPage_ProgNrCreated(object sender, Spider.ItemEventArgs<Spider.DB.Entities.ProgressiveDescriptor> e)
        {
            if (threadId != e.Item.ThreadID)
            {
                return;
            }

            double dVal = e.Item.Percentage;
            
            int max = pbLoad.GetMaximum();
            int pbVal = (int)Math.Floor(dVal * max);

            // Only strictly larger bar values are posted; this keeps the bar monotonic and sends
            // at most one post per visible step.
            if (lastPbValue >= pbVal)
            {
                return;
            }
            lastPbValue = pbVal;

            SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
            {
                if (pbLoad == null)
                {
                    return;
                }
                if (!view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                {
                    return;
                }
                if (pbVal < pbLoad.GetMaximum())
                {
                    pbLoad.SetValue(pbVal);
                }
            }, null);
        }

        #region Events helpers

        protected event EventHandler DataLoadingFromDB;
        protected virtual void OnDataLoadingFromDB(EventArgs e)
        {
            EventHandler handler = DataLoadingFromDB;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected event EventHandler DataLoadedFromDB;
        protected virtual void OnDataLoadedFromDB(EventArgs e)
        {
            EventHandler handler = DataLoadedFromDB;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Highest bar value posted during the current database load.
        /// </summary>
        private Int32 lastPbValue;

        /// <summary>
        /// When true, OnDataProcessing leaves the timer off and the bar moves only through
        /// Processing_PercentageChanged.
        /// </summary>
        protected Boolean UseComputedProcessingEvents { get; set; }

        protected event EventHandler DataProcessing;
        /// <summary>
        /// Starts the processing phase: it restarts or pauses the animation, shows the processing
        /// text with the bar at 0, and opens the stop-button panel only when CanStopProcessing is
        /// set.
        /// </summary>
        protected virtual void OnDataProcessing(EventArgs e)
        {
            if (timer != null)
            {
                ticks = 0;
                timer.Enabled = !UseComputedProcessingEvents;
            }

            SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
            {
                if (pbLoad == null)
                {
                    return;
                }
                if (!view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                {
                    return;
                }

                 if (!view.IsSplitProgressCreated || view.IsSplitProgressDisposed)
                {
                    return;
                }

                view.IsSplitProgressPanel2Collapsed = !CanStopProcessing;

                pbLoad.ActionText = BrameVel.WinFormGui.Resources.Strings.TabFormDataProcessing;
                view.SetSplitterVisible(true);

                pbLoad.SetValue(0);
            }, null);

            EventHandler handler = DataProcessing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected event EventHandler DataProcessed;
        /// <summary>
        /// Fills the bar and collapses the stop-button panel; the progress container itself stays
        /// visible.
        /// </summary>
        protected virtual void OnDataProcessed(EventArgs e)
        {
            SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
            {
                if (pbLoad == null)
                {
                    return;
                }
                if (!view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                {
                    return;
                }
                pbLoad.SetValue(pbLoad.GetMaximum());

                view.IsSplitProgressPanel2Collapsed = true;
            }, null);

            EventHandler handler = DataProcessed;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        protected event EventHandler DataLoadingInUI;
        protected virtual void OnDataLoadingInUI(EventArgs e)
        {
            EventHandler handler = DataLoadingInUI;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected event EventHandler DataLoadedInUI;
        protected virtual void OnDataLoadedInUI(EventArgs e)
        {
            EventHandler handler = DataLoadedInUI;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected event EventHandler DataIsReady;
        protected virtual void OnDataIsReady(EventArgs e)
        {
            EventHandler handler = DataIsReady;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected event EventHandler ProcessingStopped;
        /// <summary>
        /// Public so the view's stop button can raise it; subscribers decide what stopping means.
        /// </summary>
        public virtual void OnProcessingStopped(EventArgs e)
        {

            EventHandler handler = ProcessingStopped;
            if (handler != null)
            {
                handler(this, e);
            }

            
        }

        /// <summary>
        /// e.Item is used as the bar value as it stands, with no scaling to the maximum as in
        /// CrawledPage_ProgNrCreated, so it must already be on the bar's scale.
        /// </summary>
        protected void Processing_PercentageChanged(object sender, Spider.ItemEventArgs<int> e)
        {
            SynchronizationContextTrait.SafePost(synchronizationContext, (obj) =>
            {
                if (pbLoad == null)
                {
                    return;
                }
                if (!view.IsFormHandleCreated || pbLoad.IsFormDisposed)
                {
                    return;
                }
                pbLoad.SetValue(e.Item);
            }, null);
        }
        #endregion

        /// <summary>
        /// Defaults to false; subclasses override it to report otherwise.
        /// </summary>
        public virtual Boolean CanSurvivePrjChange
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// When set, TabForm_DataIsReady creates no timer, and TabFormView hides the progress
        /// container on load.
        /// </summary>
        public bool DontUseLoadProgress { get; set; }
        public bool CanStopProcessing { get; set; }


        public IView View
        {
            get { return (IView)view; }
        }
    }
}
