/*
 * Provides a docked tab base class that loads data on a background thread and then builds its UI
 * on the captured UI context, showing a centered progress bar with an optional stop button. With
 * DataLoadsAsynchronically set, OnLoad starts a culture-matched worker that runs PrepareData and
 * raises DataIsReady, and its handler runs LoadUIOnDataReady on the UI thread. A
 * System.Timers.Timer drives the bar: ticks fill it along an easing curve while the UI is built or
 * processing runs, then a one-shot tick hides the bar a second later. Database reads and
 * processing report exact progress through LoadSessionPagesFromDB,
 * OnDataProcessing/OnDataProcessed and Processing_PercentageChanged, and every control update is
 * marshalled through the stored synchronization context.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
#pragma warning disable 0105
#pragma warning restore 0105
using BrameVel.WinFormGui.Helpers;
using System.Threading;
using BrameVel.WinFormGui.Helper;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Controls;
using BrameVel.Spider.DB.Entities;
using System.Globalization;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Timers;

namespace BrameVel.WinFormGui.Forms
{
    public class TabForm : DockContent
    {
        #region SynchronizationContext
        /// <summary>
        /// Captured in the constructor so that worker threads and timer callbacks can post control
        /// updates back to the thread that created the form.
        /// </summary>
        private System.Threading.SynchronizationContext synchronizationContext;
        protected System.Threading.SynchronizationContext SynchronizationContext
        {
            get { return this.synchronizationContext; }
        }
        #endregion
        #region DataLoading
        private bool loadingData;
        protected bool LoadingData { get { return this.loadingData; } }
        public TabForm()
        {
            this.synchronizationContext = System.Threading.SynchronizationContext.Current;
            // With no current context, the base SynchronizationContext runs posted work on the
            // thread pool rather than the UI thread.
            if (this.synchronizationContext == null)
            {
                this.synchronizationContext = new System.Threading.SynchronizationContext();
            }
            InitializeComponent();
            // The form listens to its own DataIsReady event, so raising it from the worker thread
            // is what starts the UI stage.
            DataIsReady += new EventHandler(TabForm_DataIsReady);
            TheApp.Instance.LanguageChanged += Instance_LanguageChanged;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetLoadProgressPosition();
            // Data preparation starts only after the base load logic has run and the progress
            // panel is centered.
            if (DataLoadsAsynchronically)
                PrepareDataMain();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                TheApp.Instance.LanguageChanged -= Instance_LanguageChanged;

                if (this.timer != null)
                {
                    this.timer.Stop();
                    this.timer.Enabled = false;
                    this.timer.Elapsed -= new ElapsedEventHandler(timer_Elapsed);
                    this.timer.Dispose();
                    this.timer = null;
                }
            }
            // Runs even when disposing is false, so base disposal always happens once the form is
            // not already disposed.
            SafeBaseDisposing(disposing);
        }

        private delegate void DisposingCallback(bool disposing);
        private void SafeBaseDisposing(bool disposing)
        {
            if (this.IsDisposed)
            {
                return;
            }

            // Off the UI thread, Dispose is re-entered through Invoke, so the disposing steps run
            // again on the UI thread before base.Dispose is reached there.
            if (this.InvokeRequired)
            {
                DisposingCallback cb = new DisposingCallback(Dispose);
                base.Invoke(cb, disposing);
                return;
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        private void Instance_LanguageChanged(object sender, EventArgs e)
        {
            RefreshLocalizedContent();
        }
        protected virtual void RefreshLocalizedContent()
        {
            FormLanguageSwitchSingleton.Instance.ChangeLanguage(this);
            SetSpecializedLocalText();
        }
        public bool DataLoadsAsynchronically { get; set; }
        /// <summary>
        /// The wait cursor set here is reset either by the UI stage in TabForm_DataIsReady or by
        /// the error path of the worker.
        /// </summary>
        protected void PrepareDataMain()
        {
            this.Cursor = Cursors.WaitCursor;
            System.Threading.Thread t =
                        new System.Threading.Thread(new ThreadStart(PrepareDataMainAsynch));
            // The worker copies the caller's cultures so that text and formatting done in
            // PrepareData match the UI language.
            t.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
            t.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
            t.IsBackground = true;
            t.Start();
        }
        private void PrepareDataMainAsynch()
        {
            this.loadingData = true;
            try
            {
                PrepareData();
            }
            catch (Exception ex)
            {
                // On failure DataIsReady is never raised, so the progress panel is hidden and the
                // cursor restored here instead.
                this.loadingData = false;
                TheApp.Instance.CommonUIHelper.ShowExceptionBox(this, ex);
                SynchronizationContextTrait.SafePost(synchronizationContext,
                    obj =>
                    {
                        if (splitProgress == null || !IsHandleCreated || splitProgress.IsDisposed)
                        {
                            return;
                        }
                        splitProgress.Visible = false;
                        this.Cursor = Cursors.Default;
                    }, null);
                return;
            }
            this.loadingData = false;
            OnDataIsReady(EventArgs.Empty);
        }
        private System.Timers.Timer timer = null;
        private int ticks = 0;
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.timer == null)
            {
                return;
            }
            // The Enabled check drops ticks that arrive after the timer has been stopped, because
            // System.Timers.Timer raises Elapsed on pool threads and can still deliver a pending
            // tick.
            if (this.timer != null && !this.timer.Enabled)
            {
                return;
            }

            SynchronizationContextTrait.SafePost(synchronizationContext,
                (obj) =>
                {
                    if (this.pbLoad == null || !IsHandleCreated || pbLoad.IsDisposed)
                    {
                        return;
                    }
                    // Ticks queued while LoadUIOnDataReady blocked the UI thread run only after
                    // the timer has been switched to its one-shot mode, and the AutoReset check
                    // discards them so they cannot move the full bar backwards.
                    if (this.timer == null || !this.timer.Enabled || !this.timer.AutoReset)
                    {
                        return;
                    }
                    ticks++;
                    int max = pbLoad.Maximum;
                    int progress = GetProgressValue(ticks, max);
                    // Values equal to Maximum are skipped, so the timer alone never shows a
                    // complete bar.
                    if (progress < pbLoad.Maximum)
                    {
                        pbLoad.Value = progress;
                    }
                }, null);
        }
        /// <summary>
        /// Eases toward max without reaching it: with max 100, tick 1 gives floor(10.0) = 10 and
        /// tick 10 gives floor(65.13) = 65, and each later tick closes a tenth of the remaining
        /// gap.
        /// </summary>
        private int GetProgressValue(int ticks, int max)
        {
            double val = 1 - Math.Pow(0.9, ticks);
            val *= max;
            return (int)Math.Floor(val);
        }
        /// <summary>
        /// One-shot handler attached by TabForm_DataIsReady; it hides the panel a second after the
        /// bar was set to full, then tears the timer down.
        /// </summary>
        private void timer_ElapsedOneLastTime(object sender, ElapsedEventArgs e)
        {
            if (this.pbLoad != null && !this.pbLoad.IsDisposed)
            {
                SynchronizationContextTrait.SafePost(synchronizationContext,
                    obj =>
                    {
                        if (splitProgress == null || !IsHandleCreated || splitProgress.IsDisposed)
                        {
                            return;
                        }
                        splitProgress.Visible = false;
                        this.Cursor = Cursors.Default;
                    }, null);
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
        /// <summary>
        /// The timer is released on close as well, so no tick posts to the form after it has been
        /// closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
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
        /// Runs on the worker thread, but its whole body is posted to the UI context, so
        /// LoadUIOnDataReady and the event hooks always run on the UI thread.
        /// </summary>
        private void TabForm_DataIsReady(object sender, EventArgs e)
        {
            SynchronizationContextTrait.SafePost(synchronizationContext,
               obj =>
               {
                   OnDataLoadingInUI(EventArgs.Empty);
                   if (!this.DontUseLoadProgress)
                   {
                       pbLoad.ActionText = Strings.TabFormDataDisplayingInUI;
                       SafeGui.SetVisible(this.splitProgress, true);
                       // The name aside, this is the animation interval in milliseconds, 100.
                       const double estimation = 100d;
                       this.timer = new System.Timers.Timer();
                       this.timer.Interval = estimation;
                       this.timer.AutoReset = true;
                       this.timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                       this.ticks = 0;
                       this.pbLoad.Value = 0;
                       if (!this.timer.Enabled)
                       {
                           this.timer.Start();
                       }
                   }
                   // While this runs on the UI thread, the timer keeps ticking on pool threads and
                   // its posted updates wait in the queue.
                   LoadUIOnDataReady();
                   OnDataLoadedInUI(EventArgs.Empty);
                   this.Cursor = Cursors.Default;

                   // The timer exists here only when the progress bar is in use or a processing
                   // run created one.
                   if (this.timer != null)
                   {
                       // So that the animation ends
                       this.timer.Stop();
                       this.timer.Enabled = false;
                       // The animation handler is detached before the one-shot handler is
                       // attached, so the reused timer raises only the final hide after 1000 ms.
                       this.timer.Elapsed -= new ElapsedEventHandler(timer_Elapsed);
                       this.pbLoad.Value = this.pbLoad.Maximum;
                       this.timer.Interval = 1000;
                       this.timer.AutoReset = false;
                       this.timer.Elapsed += new ElapsedEventHandler(timer_ElapsedOneLastTime);
                       this.timer.Enabled = true;
                   }
               }, null);
        }
        protected virtual void PrepareData()
        {
        }
        protected virtual void LoadUIOnDataReady()
        {
        }
        public virtual void SetStartingData(object data) { }
        protected virtual void SetSpecializedLocalText()
        {
        }
        public bool Aborted { get; private set; }
        public virtual void Abort()
        {
            this.Aborted = true;
        }
        #endregion
        #region DataAccess
        /// <summary>
        /// Runs on the calling thread, normally the PrepareData worker, and its id is stored so
        /// that progress events from other threads' loads are ignored.
        /// </summary>
        protected virtual ICollection<CrawledPage> LoadSessionPagesFromDB(CrawlingSession crawlSession)
        {
            pbLoad.ActionText = Strings.TabFormReadingDataFromDB;
            SafeGui.SetVisible(this.splitProgress, true);
            ICollection<CrawledPage> ret;
            OnDataLoadingFromDB(EventArgs.Empty);
            try
            {
                this.threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                this.lastPbValue = 0;
                int totalItems = GetTotalItems(crawlSession);
                CrawledPage.InitDbSequence(totalItems);
                // ProgNrCreated is a static event, so the finally block detaches it even when the
                // load throws; otherwise this form would stay attached and keep receiving other
                // loads' progress.
                CrawledPage.ProgNrCreated += CrawledPage_ProgNrCreated;
                ret = TheApp.Instance.SessionDataPool.GetSessionPages(crawlSession, this);
            }
            finally
            {
                CrawledPage.ProgNrCreated -= CrawledPage_ProgNrCreated;
                CrawledPage.InitDbSequence(-1);
            }
            SafeGui.SetVisible(this.splitProgress, false);
            OnDataLoadedFromDB(EventArgs.Empty);
            // When a timer is already running, ticks and the bar restart from zero so the
            // animation that follows begins empty.
            if (this.timer != null)
            {
                this.ticks = 0;
                SynchronizationContextTrait.SafePost(synchronizationContext,
                    obj =>
                    {
                        if (pbLoad == null || !IsHandleCreated || pbLoad.IsDisposed)
                        {
                            return;
                        }
                        pbLoad.Value = 0;
                    }, null);
            }
            return ret;
        }
        /// <summary>
        /// Adds a 1.5% margin, rounded up, to the fetched URL count: 100 URLs give 100 + ceil(1.5)
        /// = 102. An empty session yields 1, so the total is never zero.
        /// </summary>
        private static int GetTotalItems(CrawlingSession session)
        {
            double percantage = 0.015;
            int total = session.FetchedUrls + (int)Math.Ceiling(session.FetchedUrls * percantage);
            if (total == 0)
            {
                total = 1;
            }
            return total;
        }
        int threadId;
        private int lastPbValue;
        private void CrawledPage_ProgNrCreated(object sender, Spider.ItemEventArgs<ProgressiveDescriptor> e)
        {
            if (this.threadId != e.Item.ThreadID)
            {
                return;
            }
            // With max 100, a percentage of 0.257 maps to floor(25.7) = 25.
            double pct = e.Item.Percentage;
            int max = this.pbLoad.Maximum;
            int pbVal = (int)Math.Floor(pct * max);
            // Only increases are posted, which keeps the UI queue from filling with one post per
            // page and stops the bar from moving backwards.
            if (this.lastPbValue >= pbVal)
            {
                return;
            }
            this.lastPbValue = pbVal;
            SynchronizationContextTrait.SafePost(synchronizationContext,
                obj =>
                {
                    if (pbLoad == null || !IsHandleCreated || pbLoad.IsDisposed)
                    {
                        return;
                    }
                    if (pbVal < pbLoad.Maximum)
                    {
                        pbLoad.Value = pbVal;
                    }
                }, null);

        }

        protected event EventHandler DataLoadingFromDB;
        protected virtual void OnDataLoadingFromDB(EventArgs e)
        {
            EventHandler handler = DataLoadingFromDB;
            if (handler != null)
                handler(this, e);
        }

        protected event EventHandler DataLoadedFromDB;
        protected virtual void OnDataLoadedFromDB(EventArgs e)
        {
            EventHandler handler = DataLoadedFromDB;
            if (handler != null)
                handler(this, e);
        }
        #endregion
        #region DataProcessing
        protected bool UseComputedProcessingEvents { get; set; }

        protected event EventHandler DataProcessing;
        protected virtual void OnDataProcessing(EventArgs e)
        {
            // Reuses the existing timer or creates one; detaching both handlers first leaves
            // exactly one timer_Elapsed subscription and cancels any pending one-shot hide.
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
            // With computed events the timer stays disabled, and progress comes from
            // Processing_PercentageChanged instead of the easing animation.
            this.timer.Enabled = !this.UseComputedProcessingEvents;
            SynchronizationContextTrait.SafePost(synchronizationContext,
               (obj) =>
               {
                   if (pbLoad == null || !IsHandleCreated || pbLoad.IsDisposed ||
                       splitProgress == null || splitProgress.IsDisposed)
                   {
                       return;
                   }
                   // The stop button panel is shown only for forms that set CanStopProcessing.
                   splitProgress.Panel2Collapsed = !CanStopProcessing;
                   pbLoad.ActionText = Strings.TabFormDataProcessing;
                   SafeGui.SetVisible(this.splitProgress, true);
                   pbLoad.Value = 0;
               }, null);
            EventHandler handler = DataProcessing;
            if (handler != null)
                handler(this, e);
        }

        protected event EventHandler DataProcessed;
        protected virtual void OnDataProcessed(EventArgs e)
        {
            // The timer is only disabled, not released, so a later OnDataProcessing can reuse it.
            if (this.timer != null)
                this.timer.Enabled = false;
            SynchronizationContextTrait.SafePost(synchronizationContext,
               (obj) =>
               {
                   if (pbLoad == null || !IsHandleCreated || pbLoad.IsDisposed)
                   {
                       return;
                   }
                   pbLoad.Value = pbLoad.Maximum;
                   // The bar is left visible at full, and only the stop button panel collapses.
                   splitProgress.Panel2Collapsed = true;
               }, null);
            EventHandler handler = DataProcessed;
            if (handler != null)
                handler(this, e);
        }

        protected event EventHandler DataLoadingInUI;
        protected virtual void OnDataLoadingInUI(EventArgs e)
        {
            EventHandler handler = DataLoadingInUI;
            if (handler != null)
                handler(this, e);
        }
        protected event EventHandler DataLoadedInUI;
        protected virtual void OnDataLoadedInUI(EventArgs e)
        {
            EventHandler handler = DataLoadedInUI;
            if (handler != null)
                handler(this, e);
        }

        protected event EventHandler DataIsReady;
        protected virtual void OnDataIsReady(EventArgs e)
        {
            EventHandler handler = DataIsReady;
            if (handler != null)
                handler(this, e);
        }

        protected event EventHandler ProcessingStopped;
        protected virtual void OnProcessingStopped(EventArgs e)
        {
            EventHandler handler = ProcessingStopped;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// Handler for exact percentages from processing code; the value is assigned to the bar as
        /// given, with no clamping against Minimum and Maximum.
        /// </summary>
        protected void Processing_PercentageChanged(object sender, BrameVel.Spider.ItemEventArgs<int> e)
        {
            SynchronizationContextTrait.SafePost(synchronizationContext,
                obj =>
                {
                    if (pbLoad == null || !IsHandleCreated || pbLoad.IsDisposed)
                    {
                        return;
                    }
                    pbLoad.Value = e.Item;
                }, null);
        }
        #endregion
        /// <summary>
        /// Defaults to false; subclasses override it to report true.
        /// </summary>
        public virtual bool CanSurvivePrjChange
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// When set before the form loads, the progress panel is hidden at load and the DataIsReady
        /// stage skips the animation timer.
        /// </summary>
        public bool DontUseLoadProgress { get; set; }
        public bool CanStopProcessing { get; set; }

        private void TabForm_Resize(object sender, EventArgs e)
        {
            SetLoadProgressPosition();
        }
        /// <summary>
        /// Centers the progress panel in the client area: a 300×50 panel in an 800×600 client is
        /// placed at (250, 275), and a panel larger than the client gets negative coordinates.
        /// </summary>
        private void SetLoadProgressPosition()
        {
            Size ctl = this.splitProgress.Size;
            Size dlg = this.ClientSize;
            Point position = new Point((dlg.Width - ctl.Width) / 2,
                (dlg.Height - ctl.Height) / 2);
            this.splitProgress.Location = position;
        }

        private void TabForm_Load(object sender, EventArgs e)
        {
            // The stop button starts collapsed; OnDataProcessing shows it when CanStopProcessing
            // is set.
            splitProgress.Panel2Collapsed = true;
            if (DontUseLoadProgress)
            {
                splitProgress.Visible = false;
            }
            else
            {
                splitProgress.BringToFront();
            }
        }

        /// <summary>
        /// Only raises ProcessingStopped; stopping the work is left to subscribers.
        /// </summary>
        private void btnStopProcessing_Click(object sender, EventArgs e)
        {
            OnProcessingStopped(EventArgs.Empty);
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private TextProgressBar pbLoad;
        private System.Windows.Forms.Button btnStopProcessing;
        private System.Windows.Forms.SplitContainer splitProgress;

        /// <summary>
        /// The bar sits in Panel1 and the stop button in Panel2; because Panel2 is the fixed panel,
        /// resizing the split container resizes only the bar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabForm));
            this.btnStopProcessing = new System.Windows.Forms.Button();
            this.splitProgress = new System.Windows.Forms.SplitContainer();
            this.pbLoad = new TextProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.splitProgress)).BeginInit();
            this.splitProgress.Panel1.SuspendLayout();
            this.splitProgress.Panel2.SuspendLayout();
            this.splitProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStopProcessing
            // 
            this.btnStopProcessing.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnStopProcessing, "btnStopProcessing");
            this.btnStopProcessing.Name = "btnStopProcessing";
            this.btnStopProcessing.UseVisualStyleBackColor = true;
            this.btnStopProcessing.Click += new System.EventHandler(this.btnStopProcessing_Click);
            // 
            // splitProgress
            // 
            this.splitProgress.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            resources.ApplyResources(this.splitProgress, "splitProgress");
            this.splitProgress.Name = "splitProgress";
            this.splitProgress.Panel1.Controls.Add(this.pbLoad);
            this.splitProgress.Panel2.Controls.Add(this.btnStopProcessing);
            // 
            // pbLoad
            // 
            this.pbLoad.ActionText = null;
            resources.ApplyResources(this.pbLoad, "pbLoad");
            this.pbLoad.ForeColor = System.Drawing.Color.Black;
            this.pbLoad.Name = "pbLoad";
            this.pbLoad.ShowPercentageOnly = true;
            this.pbLoad.Step = 1;
            this.pbLoad.TextMask = "{3}{0} / {1} ({2:0.##%})";
            // 
            // TabForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitProgress);
            this.Name = "TabForm";
            this.Load += new System.EventHandler(this.TabForm_Load);
            this.Resize += new System.EventHandler(this.TabForm_Resize);
            this.splitProgress.Panel1.ResumeLayout(false);
            this.splitProgress.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitProgress)).EndInit();
            this.splitProgress.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
