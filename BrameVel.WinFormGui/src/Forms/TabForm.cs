/*
 * Base dockable tab that prepares its data on a background thread and then builds its UI, showing
 * a centred progress control throughout. PrepareDataMain runs PrepareData on a worker thread and
 * raises DataIsReady. The handler posts to the captured UI context, starts a 100 ms timer that
 * moves the progress bar toward 100%, and runs LoadUIOnDataReady. It then switches the same timer
 * to a one-shot second that hides the progress. Loading from the database, data processing and
 * explicit percentage updates all post into the same progress control, and every posted callback
 * first checks that the handle and control still exist.
 */
namespace BrameVel.WinFormGui.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;
    using System.Linq;

    using BrameVel.Spider.DB.Entities;
    using BrameVel.WinFormGui.Helpers;
    using BrameVel.WinFormGui.ObjectModel;
    using WeifenLuo.WinFormsUI.Docking;
    using BrameVel.WinFormGui.Controls;
    using BrameVel.Spider;
    using System.Timers;
    using BrameVel.BL;
    using BrameVel.WinFormGui.Resources;
    using BrameVel.Spider.DB;

    public partial class TabForm : DockContent, ITabFormView, IDataProcessor
    {
        /// <summary>
        /// Created in TabForm_DataIsReady and set to null again once it is disposed. Its Elapsed
        /// handler is swapped between timer_Elapsed and timer_ElapsedOneLastTime, so only one of
        /// them is attached at a time.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Number of timer ticks since the last reset, used as the exponent in GetProgressValue.
        /// </summary>
        private int ticks;
        /// <summary>
        /// Every cross-thread UI update in this class is posted through this context.
        /// </summary>
        private SynchronizationContext synchronizationContext;
        /// <summary>
        /// True only while PrepareData runs on the worker thread.
        /// </summary>
        private bool loadingData;
        private int threadId;   //we'll need to check that the CrawledPage is the one of the main thread started
        /// <summary>
        /// Holds the last whole percent that was posted, from 0 to 100. Progress events that do not
        /// raise it are dropped, so at most about a hundred posts reach the UI thread.
        /// </summary>
        private int lastPercentage100;  // in percent: of progress edit pages, we keep track of only integer percentages, not of single items

        protected SynchronizationContext SynchronizationContext
        {
            get { return this.synchronizationContext; }
        }

        protected bool LoadingData
        {
            get { return this.loadingData; }
        }


        /// <summary>
        /// The context is captured here because this constructor runs on the thread that creates
        /// the form. When there is no current context, a plain SynchronizationContext is used,
        /// whose Post queues work to the thread pool instead of the UI thread.
        /// </summary>
        public TabForm():base()
        {
            // because at the moment of the current thread call, in the current synchronization context we have access to timer
            this.synchronizationContext = SynchronizationContext.Current;
            if (this.synchronizationContext == null)
            {
                this.synchronizationContext = new SynchronizationContext();
            }

            InitializeComponent();

            this.DataIsReady += TabForm_DataIsReady;

            // The form subscribes to an application-wide event; Dispose removes this subscription
            // so the application instance does not keep closed tabs alive.
            TheApp.Instance.LanguageChanged += Instance_LanguageChanged;

            this.BackColor = ThemeManager.CurrentTheme.TabPage_BackColor;
        }

        #region to implement by children classes

        /// <summary>
        /// Returns false by default, so derived tabs that do not override it are never chosen for
        /// activation.
        /// </summary>
        public virtual bool ShouldIBeActivated(object parameter)
        {
            return false;
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The progress control is centred before the first show; Resize keeps it centred
            // afterwards.
            this.SetLoadProgressPosition();

            // A derived tab must set DataLoadsAsynchronically before the form loads; otherwise no
            // background preparation starts and DataIsReady is never raised from here.
            if (this.DataLoadsAsynchronically)
                this.PrepareDataMain();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The timer is stopped and its handler removed before disposal, so no tick can
                // post work to a form that is being torn down.
                TheApp.Instance.LanguageChanged -= Instance_LanguageChanged;

                if (this.timer != null)
                {
                    this.timer.Stop();
                    this.timer.Enabled = false;
                    this.timer.Elapsed -= timer_Elapsed;
                    this.timer.Dispose();
                    this.timer = null;
                }
            }
            this.SafeBaseDisposing(disposing);
        }

        private delegate void DisposingCallback(bool disposing);
        /// <summary>
        /// Base disposal must run on the UI thread. From another thread this method invokes the
        /// whole Dispose override on the UI thread; the second pass finds the timer already null
        /// and so only repeats the unsubscriptions.
        /// </summary>
        private void SafeBaseDisposing(bool disposing)
        {
            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
            {
                DisposingCallback disposingCallback = new DisposingCallback(this.Dispose);
                this.Invoke(disposingCallback, new object[] { disposing });
            }
            else
            {
                base.Dispose(disposing);
            }
            
        }

        private void Instance_LanguageChanged(object sender, EventArgs e)
        {
            this.RefreshLocalizedContent();
        }

        /// <summary>
        /// Lets the shared switcher re-apply resources to the form first, then gives derived tabs a
        /// chance to set text that the switcher does not cover.
        /// </summary>
        public virtual void RefreshLocalizedContent()
        {
           
            FormLanguageSwitchSingleton.Instance.ChangeLanguage(this);
            SetSpecializedLocalText();
            
        }


        public bool DataLoadsAsynchronically { get; set; }
        protected void PrepareDataMain()
        {
            // The wait cursor stays until TabForm_DataIsReady or timer_ElapsedOneLastTime restores
            // the default, or until a failed PrepareData does.
            this.Cursor = Cursors.WaitCursor;

            Thread t = new Thread(this.PrepareDataMainAsynch);
            
            //since application culture is not inher= Thread always uses the system culture
            t.CurrentCulture = CultureInfo.CurrentCulture;
            t.CurrentUICulture = CultureInfo.CurrentUICulture;
            // A background thread does not keep the process alive if the application exits
            // mid-load.
            t.IsBackground = true;

            t.Start();
        }
        /// <summary>
        /// Runs on the worker thread, so DataIsReady is raised off the UI thread and its handler
        /// must post to the UI context. If PrepareData throws, the flag is cleared, the error box is
        /// shown, the wait cursor and progress are removed, and DataIsReady is not raised.
        /// </summary>
        private void PrepareDataMainAsynch()
        {
            
            this.loadingData = true;
            try
            {
                this.PrepareData();
            }
            catch (Exception ex)
            {
                this.loadingData = false;
                TheApp.Instance.CommonUIHelper.ShowExceptionBox(this, ex);
                SynchronizationContextTrait.SafePost(this.synchronizationContext,
                (obj) =>
                {
                    if (!this.IsHandleCreated)
                        return;

                    if (this.splitProgress != null && !this.splitProgress.IsDisposed)
                        SafeGui.SetVisible(this.splitProgress, false);
                    this.Cursor = Cursors.Default;
                },
                null);
                return;
            }
            this.loadingData = false;
            this.OnDataIsReady(EventArgs.Empty);
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (timer == null)
                return;
            // Equivalent to timer.Enabled at this point. A tick that was already queued after the
            // timer was disabled does nothing.
            bool isRunning = !(timer != null && !timer.Enabled);
            if (!isRunning)
                return;

            SynchronizationContextTrait.SafePost(this.synchronizationContext, 
            (obj) =>
            {
                if (!this.IsHandleCreated || splitProgress == null || splitProgress.IsDisposed)
                    return;

                var currentTimer = this.timer;
                if (currentTimer == null || !currentTimer.Enabled || !currentTimer.AutoReset)
                    return;

                // Ticks are counted on the UI thread, inside the posted callback, so a tick that
                // is never delivered does not advance the bar.
                ticks++;

                var max = splitProgress.Controller.GetMaximum();
                var currentCompletion = GetProgressValue(ticks, max);

                // The value never moves the bar to a full 100%; that is left to
                // TabForm_DataIsReady, which sets 1 when the UI has loaded.
                if (currentCompletion < 1d)
                    splitProgress.Controller.Percentage = currentCompletion;

            },
            null);

        }
        /// <summary>
        /// Gives an asymptotic curve: 1 tick gives 0.1, 10 ticks give about 0.65 (one second at 100
        /// ms), and 22 ticks give about 0.90. Each tick covers a tenth of the remaining gap. Only
        /// after roughly 350 ticks does the double round to 1, which the caller's check ignores.
        /// The max argument plays no part in the result.
        /// </summary>
        private double GetProgressValue(int ticks, int max)
        {
            double currentCompletion = 1.0 - Math.Pow(0.9, ticks);
            return currentCompletion;
        }

        /// <summary>
        /// Runs once, one second after the bar reached 100%. It hides the progress control on the
        /// UI thread and disposes the timer, which ends its lifecycle.
        /// </summary>
        private void timer_ElapsedOneLastTime(object sender, ElapsedEventArgs e)
        {
            if (this.splitProgress != null && !this.splitProgress.IsDisposed)
            {
                SynchronizationContextTrait.SafePost(this.synchronizationContext,
                (obj) =>
                {
                    if (this.splitProgress == null || !this.IsHandleCreated || this.splitProgress.IsDisposed)
                        return;

                    this.splitProgress.Visible = false;
                    this.Cursor = Cursors.Default;
                },
                null);
            }

            if (this.timer != null)
            {
                this.timer.Enabled = false;
                this.timer.Stop();
                this.timer.Close();
                this.timer.Dispose();
                this.timer = null;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Closing the tab stops any pending tick or final hide from running afterwards.
            if (this.timer != null)
            {
                this.timer.Stop();
                this.timer.Close();
                this.timer.Dispose();
                this.timer = null;
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// Raised on the worker thread. Everything UI-related is posted to the captured context so
        /// that it runs in order: the DataLoadingInUI event, progress setup, LoadUIOnDataReady, the
        /// DataLoadedInUI event, and then the switch to the final timer.
        /// </summary>
        private void TabForm_DataIsReady(object sender, EventArgs e)
        {
            SynchronizationContextTrait.SafePost(this.synchronizationContext,
            (obj) =>
            {
                OnDataLoadingInUI(EventArgs.Empty);

                if (!DontUseLoadProgress)
                {

                    this.splitProgress.Controller.ActionText = Strings.TabFormDataDisplayingInUI;
                    this.splitProgress.Controller.ShowDecimalValues = true;

                    SafeGui.SetVisible(this.splitProgress, true);

                    // 100 ms is the tick length that GetProgressValue's curve is measured in.
                    double interval = 100;
                    timer = new System.Timers.Timer();
                    timer.Interval = interval;
                    timer.AutoReset = true; //default
                    timer.Elapsed += timer_Elapsed;
                    // Ticks are reset so the curve restarts from 0 for this load.
                    this.ticks = 0;
                    splitProgress.Controller.Percentage = 0;
                    if (!timer.Enabled)
                    {
                        timer.Start();
                    }

                }

                this.LoadUIOnDataReady();

                OnDataLoadedInUI(EventArgs.Empty);

                this.Cursor = Cursors.Default;

                // The timer exists only when the load progress is in use. With DontUseLoadProgress
                // set, no progress is shown or hidden.
                if (timer != null)
                {
                    timer.Stop();
                    timer.Enabled = false;

                    #region Progress logic - 3 steps

                    // The animation handler is removed before the one-shot handler is added.
                    // Otherwise a late tick could lower the bar from 100% back below it.
                    timer.Elapsed -= timer_Elapsed;
                    splitProgress.Controller.Percentage = 1;
                    timer.Interval = 1000;
                    timer.AutoReset = false;
                    timer.Elapsed += timer_ElapsedOneLastTime;
                    timer.Enabled = true;

                    #endregion
                }
            },
            null);

            
        }

        /// <summary>
        /// Runs on the worker thread; derived tabs put their slow data preparation here and must
        /// not touch controls directly.
        /// </summary>
        protected virtual void PrepareData()
        {
        }

        /// <summary>
        /// LoadUIOnDataReady is always called in the main UI thread. No SafeInvoke required here.
        /// </summary>
        protected virtual void LoadUIOnDataReady()
        {
        }

        #region to implement in children form: recebimento de dados
        /// <summary>
        /// This method may be called in a thread different than the main application thread and
        /// therefore, any GUI component modification shoud be done in a safe manner (e.g. using SafeInvoke)
        /// </summary>
        public virtual void SetStartingData(object data)
        {
            
        }

        protected virtual void SetSpecializedLocalText()
        {
        }

        #endregion

        /// <summary>
        /// Only Abort sets this, and nothing in this class resets it.
        /// </summary>
        public bool Aborted { get; private set; }

        /// <summary>
        /// Must be overriden in children classes. Prevents form from displaying itself.
        /// </summary>
        public virtual void Abort()
        {
            this.Aborted = true;
        }

        /// <summary>
        /// Blocking load of a session's pages for derived tabs; it can be called off the UI thread.
        /// While loading, the form listens to the static CrawledPage.ProgNrCreated event and
        /// records this thread's id, so only progress from its own load moves the bar. Afterwards
        /// it raises DataLoadedFromDB and SessionDataComputed, then resets the tick count and bar
        /// for the next phase.
        /// </summary>
        protected virtual ICollection<CrawledPage> LoadSessionPagesFromDB(CrawlingSession crawlSession)
        {
            this.splitProgress.Controller.ActionText = Strings.TabFormReadingDataFromDB;
            this.splitProgress.Controller.ShowDecimalValues = false;
            SafeGui.SetVisible(this.splitProgress, true);
            OnDataLoadingFromDB(EventArgs.Empty);
            ICollection<CrawledPage> pages;
            SessionData sessionData;
            
            try
            {
                // The id must be recorded before subscribing, so the first event can already be
                // compared against it.
                this.lastPercentage100 = 0;
                this.threadId = Thread.CurrentThread.ManagedThreadId;
                CrawledPage.ProgNrCreated += CrawledPage_ProgNrCreated;

                sessionData = TheApp.Instance.SessionDataPool.GetSessionPages(crawlSession, this);
                pages = sessionData.EditionFilteredPagesList;
            }
            finally
            {
                // Unsubscribing in finally keeps the static event from holding this form even when
                // GetSessionPages throws.
                CrawledPage.ProgNrCreated -= CrawledPage_ProgNrCreated;
            }

            SafeGui.SetVisible(this.splitProgress, false);

            this.OnDataLoadedFromDB(EventArgs.Empty);

            // SessionDataComputed is raised only after DataLoadedFromDB, and only when loading
            // succeeded.
            this.OnSessionDataComputed(new ItemEventArgs<SessionData>(sessionData));

            if (this.timer != null)
            {
                this.ticks = 0;

                SynchronizationContextTrait.SafePost(this.synchronizationContext,
                (obj) =>
                {
                    if (splitProgress == null || !this.IsHandleCreated || this.splitProgress.IsDisposed)
                        return;

                    this.splitProgress.Controller.Percentage = 0;
                },
                null);
            }

            return pages;
        }

        private void CrawledPage_ProgNrCreated(object sender, ItemEventArgs<ProgressiveDescriptor> e)
        {
            // Events from loads running on other threads are ignored.
            if (!(this.threadId == e.Item.ThreadID))
                return;

            var perc = e.Item.Percentage;
            // A fraction is converted to whole percent by truncation. For example, 0.256 gives 25;
            // if 24 was the last value, 25 is stored and posted, while a later 0.259 also gives 25
            // and is dropped.
            var percentage100 = (int)(perc * 100);
            var increment = percentage100 > this.lastPercentage100;
            if (increment)
                this.lastPercentage100 = percentage100;

            if (!increment)
                return;

            SynchronizationContextTrait.SafePost(this.synchronizationContext, 
            (obj) =>
            {
                if (splitProgress == null || !this.IsHandleCreated || this.splitProgress.IsDisposed)
                    return;

                // Values above 1 are counted but never shown.
                if (perc <= 1)
                    this.splitProgress.Controller.Percentage = perc;

            },
            null);
        }

        #region DataLoadingFromDB event

        public event EventHandler DataLoadingFromDB;
        protected virtual void OnDataLoadingFromDB(EventArgs e)
        {
            if (DataLoadingFromDB != null)
                DataLoadingFromDB(this, e);
        }

        #endregion

        #region DataLoadedFromDB event

        public event EventHandler DataLoadedFromDB;

        protected virtual void OnDataLoadedFromDB(EventArgs e)
        {
            if (DataLoadedFromDB != null)
                DataLoadedFromDB(this, e);
        }

        #endregion

        /// <summary>
        /// When true, OnDataProcessing leaves the timer off, and the bar moves only through
        /// Processing_PercentageChanged.
        /// </summary>
        protected bool UseComputedProcessingEvents { get; set; }

        #region DataProcessing event

        public event EventHandler DataProcessing;

        /// <summary>
        /// Resets the tick count and picks the progress source before raising the event. On the UI
        /// thread it shows the progress control at 0% with the processing text and the stop button
        /// allowed by CanStopProcessing.
        /// </summary>
        protected virtual void OnDataProcessing(EventArgs e)
        {
            this.ticks = 0;
            if (this.timer == null)
            {
                this.timer = new System.Timers.Timer();
            }
            this.timer.Stop();
            this.timer.Elapsed -= timer_ElapsedOneLastTime;
            this.timer.Elapsed -= timer_Elapsed;
            this.timer.Interval = 100;
            this.timer.AutoReset = true;
            this.timer.Elapsed += timer_Elapsed;
            this.timer.Enabled = !this.UseComputedProcessingEvents;

            SynchronizationContextTrait.SafePost(this.synchronizationContext,
            (obj) =>
            {
                if (!this.IsHandleCreated || splitProgress == null || this.splitProgress.IsDisposed)
                    return;

                this.splitProgress.CanStopProcessing = this.CanStopProcessing;

                this.splitProgress.Controller.ActionText = Strings.TabFormDataProcessing;
                this.splitProgress.Controller.ShowDecimalValues = true;
                SafeGui.SetVisible(this.splitProgress, true);
                splitProgress.Controller.Percentage = 0;
            },
            null);            

            if (DataProcessing != null)
                DataProcessing(this, e);
        }
        #endregion

        #region DataProcessed event

        public event EventHandler DataProcessed;
        /// <summary>
        /// Sets the bar to 100% and turns the stop button off on the UI thread, then raises
        /// DataProcessed to its subscribers.
        /// </summary>
        protected virtual void OnDataProcessed(EventArgs e)
        {
            if (this.timer != null)
                this.timer.Enabled = false;

            SynchronizationContextTrait.SafePost(this.synchronizationContext,
            (obj) =>
            {
                if (!this.IsHandleCreated || splitProgress == null || this.splitProgress.IsDisposed)
                    return;

                splitProgress.Controller.Percentage = 1;
                this.splitProgress.CanStopProcessing = false;
            },
            null);            

            if (DataProcessed != null)
                DataProcessed(this, e);
        }
        #endregion

        #region DataLoadingInUI event
        public event EventHandler DataLoadingInUI;

        protected virtual void OnDataLoadingInUI(EventArgs e)
        {
            if (DataLoadingInUI != null)
                DataLoadingInUI(this, e);
        }

        #endregion

        #region DataLoadedInUI event

        public event EventHandler DataLoadedInUI;

        protected virtual void OnDataLoadedInUI(EventArgs e)
        {
            if (DataLoadedInUI != null)
                DataLoadedInUI(this, e);
        }

        #endregion

        #region DataIsReady event

        public event EventHandler DataIsReady;

        protected virtual void OnDataIsReady(EventArgs e)
        {
            if (DataIsReady != null)
                DataIsReady(this, e);
        }

        #endregion

        #region ProcessingStopped event
        /// <summary>
        /// Raised when the progress control's stop button is clicked; derived tabs subscribe to it
        /// to cancel their work.
        /// </summary>
        protected event EventHandler ProcessingStopped;

        protected virtual void OnProcessingStopped(EventArgs e)
        {
            if (ProcessingStopped != null)
                ProcessingStopped(this, e);
        }
        #endregion

        #region SessionDataComputed notification
        public event EventHandler<ItemEventArgs<SessionData>> SessionDataComputed;

        public virtual void OnSessionDataComputed(BrameVel.Spider.ItemEventArgs<BrameVel.Spider.DB.SessionData> e)
        {
            if (SessionDataComputed != null)
                this.SessionDataComputed(this, e);
        }
        #endregion

        #region methods to implement in children classes

        /// <summary>
        /// A handler derived tabs attach to their processing's percentage events. It may be called
        /// from any thread, since it always posts to the UI context.
        /// </summary>
        protected void Processing_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            SynchronizationContextTrait.SafePost(this.synchronizationContext,
            (obj) =>
            {
                if (!this.IsHandleCreated || splitProgress == null || this.splitProgress.IsDisposed)
                    return;

                splitProgress.Controller.Percentage = e.Percentage;
            },
            null);
        }

        /// <summary>
        /// Returns false by default; derived tabs override it to report that they can stay open
        /// across a project change.
        /// </summary>
        public virtual bool CanSurvivePrjChange
        {
            get { return false; }
        }
        #endregion

        public bool DontUseLoadProgress { get; set; }

        public bool CanStopProcessing { get; set; }

        #region Layout events
        
        private void TabForm_Resize(object sender, EventArgs e)
        {
            this.SetLoadProgressPosition();
        }

        /// <summary>
        /// Centres the progress control in the client area; for example, a client area of 800x600
        /// with a 200x50 control puts it at (300, 275).
        /// </summary>
        private void SetLoadProgressPosition()
        {
            Control c = this.splitProgress;

            var formSize = this.ClientSize;
            var progSize = c.Size;
            Point progPosition = new Point((formSize.Width - progSize.Width) / 2, (formSize.Height - progSize.Height) / 2);

            c.Location = progPosition;
        }
        private void TabForm_Load(object sender, EventArgs e)
        {
            // The designer enables the stop button, and loading turns it off; OnDataProcessing
            // turns it on again only while processing runs.
            this.splitProgress.CanStopProcessing = false;

            if (this.DontUseLoadProgress)
            {
                this.splitProgress.Visible = false;
            }
            else
            {
                // Brought to the front so that controls added by derived tabs do not cover the
                // progress control.
                this.splitProgress.BringToFront();
            }
        }
        #endregion

        /// <summary>
        /// Wired to the progress control's Stopped event in the designer.
        /// </summary>
        private void btnStopProcessing_Click(object sender, EventArgs e)
        {
            this.OnProcessingStopped(EventArgs.Empty);
        }


        public virtual bool AutoHideRightPanes { get; set; }

        public virtual bool AutoHideBottomPanes { get; set; }

        #region ITabFormView implementation
        /// <summary>
        /// Controller always returns null and ignores assignments.
        /// </summary>
        public TabFormController Controller
        {
            get { return null; }
            set {}
        }

        /// <summary>
        /// The same context used for every posted update in this class.
        /// </summary>
        public SynchronizationContext UIContext
        {
            get { return this.synchronizationContext; }
        }

        public string TabTitle
        {
            get { return null; }
            set { }
        }

        public void OnTabFormLoad()
        {
        }

        public ISplitProgressView GetTextProgressBarView()
        {
            return this.splitProgress;
        }

        public bool IsFormHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        public void SetSplitterVisible(bool visible)
        {
            SafeGui.SetVisible(this.splitProgress, visible);
        }

        public bool IsSplitProgressCreated
        {
            get { return this.splitProgress != null; }
        }

        public bool IsSplitProgressDisposed
        {
            // Also true when the control was never created, so callers can treat both cases the
            // same.
            get { return this.splitProgress == null || this.splitProgress.IsDisposed; }
        }

        public bool IsSplitProgressPanel2Collapsed
        {
            set { }
        }

        #endregion

        public void SetWaitCursor()
        {
            this.Cursor = Cursors.WaitCursor;
        }

        public void SetDefaultCursor()
        {
            this.Cursor = Cursors.Default;
        }

        public virtual void ProgressBarGone()
        {

        }

    }
}
