using System;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using System.Timers;
using System.Drawing;
using Timer = System.Timers.Timer;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.DB;

namespace BrameVel.WinFormGui.Forms
{
	public class TabForm : WeifenLuo.WinFormsUI.Docking.DockContent, ITabFormView, IDataProcessor
	{
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public TabForm()
		{
			// The context is captured on the creating (UI) thread so background work can post back
			// to it. Without a UI context a plain SynchronizationContext is used, whose Post runs
			// callbacks on the thread pool, not the UI thread.
			this.synchronizationContext = SynchronizationContext.Current;
			if (this.synchronizationContext == null)
			{
				this.synchronizationContext = new SynchronizationContext();
			}

			InitializeComponent();

			this.DataIsReady += TabForm_DataIsReady;
			TheApp.Instance.LanguageChanged += new EventHandler(Instance_LanguageChanged);
			this.BackColor = ThemeManager.CurrentTheme.TabPage_BackColor;
		}



		#region Private Fields

		private System.Timers.Timer timer;
		private int ticks = 0;
		private SynchronizationContext synchronizationContext;
		private bool loadingData;
		private int threadId;
		private int lastPercentage100;

		#endregion Private Fields







		#region Public And Non-public Methods And Properties

		/// <summary>
		/// By this flag moust be known if the view tab form wants to be activated from a tool window (e.g. from graph of site structure).
		/// Would activate only if the place where its graph is active is the project view tab opened.
		/// </summary>
		/// <param name="parameter"></param>
		/// <returns></returns>
		public virtual bool ShouldIBeActivated(object parameter)
		{
			return false;
		}

		/// <summary>
		/// Gets the synchronization context offered by UI thread in geting new UI threads that run asynchornous tasks and finish UI work on UI thread.
		/// </summary>
		protected SynchronizationContext SynchronizationContext { get { return this.synchronizationContext; } }

		protected bool LoadingData { get { return this.loadingData; } }


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			SetLoadProgressPosition();

			// Loading starts only after the base Load handlers have run, so TabForm_Load has
			// already set the overlay's state.
			if (DataLoadsAsynchronically == true) PrepareDataMain();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// Unsubscribing from the application-wide event is required; otherwise TheApp
				// keeps every closed tab reachable and keeps calling RefreshLocalizedContent on
				// it.
				TheApp.Instance.LanguageChanged -= new EventHandler(Instance_LanguageChanged);

				if (timer != null)
				{
					timer.Stop();
					timer.Enabled = false;
					timer.Elapsed -= timer_Elapsed;
					timer.Dispose();
					timer = null;
				}
			}

			SafeBaseDisposing(disposing);
		}



		private void SafeBaseDisposing(bool disposing)
		{
			// Dispose can run on a non-UI thread (for example from the finalizer path or a
			// worker). The base Control dispose is marshalled to the UI thread, and Dispose runs
			// again there, repeating the cleanup above before reaching base.Dispose.
			if (this.IsDisposed == true) return;

			if (this.InvokeRequired == true)
			{
				DisposingCallback d = new DisposingCallback(this.Dispose);
				this.Invoke(d, new object[] { disposing });
				return;
			}
			else
				base.Dispose(disposing);
		}


		/// <summary>
		/// Every control must have this method that reacts to language change.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Instance_LanguageChanged(object sender, EventArgs e)
		{
			this.RefreshLocalizedContent();
		}

		public virtual void RefreshLocalizedContent()
		{
			FormLanguageSwitchSingleton.Instance.ChangeLanguage(this);
			this.SetSpecializedLocalText();
		}










		#region IDataProcessor Implementations

		protected bool UseComputedProcessingEvents { get; set; }

		public bool DataLoadsAsynchronically { get; set; }
		//Called by external forms to signal that data loading will be done asynchronically


		protected void PrepareDataMain()
		{
			this.Cursor = Cursors.WaitCursor;

			// The loader thread inherits the UI culture so localized strings and formatting match.
			// IsBackground lets the process exit while a load is running.
			var t = new Thread(PrepareDataMainAsynch)
			{
				CurrentCulture = CultureInfo.CurrentCulture,
				CurrentUICulture = CultureInfo.CurrentUICulture,
				IsBackground = true
			};
			t.Start();

		}


		/// <summary>
		/// PrepareData runs off the UI thread, so overrides must not touch controls directly. If it
		/// throws, loadingData stays true and DataIsReady is never raised.
		/// </summary>
		private void PrepareDataMainAsynch()
		{
			loadingData = true;

			try
			{
				PrepareData();
			}
			catch (Exception)
			{
				return;
			}

			loadingData = false;
			OnDataIsReady(EventArgs.Empty);
		}

		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Elapsed runs on a thread-pool thread and can still fire after Stop or after the
			// timer is replaced, so stale ticks are dropped.
			if (this.timer == null) return;
			if (this.timer != null && this.timer.Enabled == false)
				return;

			this.synchronizationContext.SafePost((object obj) =>
			 {
				 // Posted callbacks can arrive after the form or overlay is gone, so each one
				 // checks for a handle and for a live overlay first.
				 if (IsHandleCreated == false || splitProgress == null || splitProgress.IsDisposed) return;
				 if (this.timer == null || this.timer.AutoReset == false) return;
				 ticks++;
				 int max = splitProgress.Controller.GetMaximum();
				 double perc = GetProgressValue(ticks, max);
				 // The result is always below 1 in exact terms; once rounding makes it 1.0 the bar
				 // is left where it was, so only OnDataProcessed or the end of loading fills it.
				 if (perc < 1)
					 splitProgress.Controller.Percentage = perc;
			 });
		}

		private double GetProgressValue(int ticks, int max)
		{
			// Eased fake progress with no real total: after n ticks of 100 ms it is 1 - 0.9^n, so
			// 1 tick gives 0.1, 10 ticks about 0.65 and 22 ticks about 0.90. It approaches 1 but
			// never reaches it, and the max argument is not used.
			double res = 1 - Math.Pow(0.9, ticks);
			return res;
		}

		private void timer_ElapsedOneLastTime(object sender, ElapsedEventArgs e)
		{
			if (this.splitProgress != null && this.splitProgress.IsDisposed == false)
			{
				this.synchronizationContext.SafePost((object obj) =>
				 {
					 if (this.splitProgress == null || this.IsHandleCreated == false || this.splitProgress.IsDisposed)
						 return;

					 this.splitProgress.Visible = false;
					 this.Cursor = Cursors.Default;
				 });
			}

			if (this.timer != null)
			{
				this.timer.Enabled = false;
				this.timer.Stop();
				this.timer.Close(); //Not recommended to call close by MSDN, but recommended method does not dispose the Timer object so I added it.
				this.timer.Dispose();
				this.timer = null;
			}
		}





		protected override void OnClosed(EventArgs e)
		{
			if (this.timer != null)
			{
				this.timer.Stop();
				this.timer.Close(); //Not recommended to call close by MSDN, but recommended method does not dispose the Timer object so I added it.
				this.timer.Dispose();
				this.timer = null;
			}

			base.OnClosed(e);
		}

		private void TabForm_DataIsReady(object sender, EventArgs e)
		{
			// DataIsReady is raised on the loader thread, so all UI work in this handler is posted
			// to the captured UI context.
			this.synchronizationContext.SafePost((object obj) =>
			{
				OnDataLoadingInUI(EventArgs.Empty);

				if (DontUseLoadProgress == false)
				{
					splitProgress.Controller.ActionText = Strings.TabFormDataDisplayingInUI;
					splitProgress.Controller.ShowDecimalValues = true;
					SafeGui.SetVisible(splitProgress, true);

					double totalMilliseconds = 100;

					this.timer = new System.Timers.Timer();
					timer.Interval = totalMilliseconds;
					timer.AutoReset = true;
					timer.Elapsed += timer_Elapsed;
					ticks = 0;
					splitProgress.Controller.Percentage = 0;

					if (timer.Enabled == false)
						timer.Start();
				}

				this.LoadUIOnDataReady();

				OnDataLoadedInUI(EventArgs.Empty);

				this.Cursor = Cursors.Default;

				// The timer is recycled rather than disposed: the repeating Elapsed handler is
				// detached before the one-shot handler is attached, so the two never run on the
				// same timer together.
				if (timer != null)
				{
					timer.Stop();
					timer.Enabled = false;
					timer.Elapsed -= timer_Elapsed;
					// Jumping to 1 before the one-shot 1000 ms timer lets the overlay show a full
					// bar for about a second; timer_ElapsedOneLastTime then hides it and disposes
					// the timer.
					splitProgress.Controller.Percentage = 1;
					timer.Interval = 1000;
					timer.AutoReset = false;
					timer.Elapsed += timer_ElapsedOneLastTime;
					timer.Enabled = true;
				}
			});
		}

		protected virtual void PrepareData()
		{
		}

		protected virtual void LoadUIOnDataReady()
		{
		}
		#endregion










		public virtual void SetStartingData(object data)
		{

		}


		protected virtual void SetSpecializedLocalText()
		{
		}



		public bool Aborted { get; private set; }
		public virtual void Abort()
		{
			this.Aborted = true;
		}


		protected virtual ICollection<CrawledPage> LoadSessionPagesFromDB(CrawlingSession crawlSession)
		{
			ICollection<CrawledPage> pages;

			SessionData sessionData = null;

			// This method must run on the loader thread. The overlay is set directly and not
			// posted, relying on SafeGui for visibility.
			splitProgress.Controller.ActionText = Strings.TabFormReadingDataFromDB;
			splitProgress.Controller.ShowDecimalValues = false;

			SafeGui.SetVisible(splitProgress, true);

			this.OnDataLoadingFromDB(EventArgs.Empty);

			try
			{
				// Record the loading thread so CrawledPage_ProgNrCreated can ignore progress
				// raised by other threads.
				this.threadId = Thread.CurrentThread.ManagedThreadId;
				this.lastPercentage100 = 0;
				// The subscription lasts only for the database read and the finally block always
				// removes it, even if GetSessionPages throws; otherwise the static event would
				// keep this form alive.
				CrawledPage.ProgNrCreated += CrawledPage_ProgNrCreated;

				sessionData = TheApp.Instance.SessionDataPool.GetSessionPages(crawlSession, this);
				pages = sessionData.EditionFilteredPagesList;
			}
			finally
			{
				CrawledPage.ProgNrCreated -= CrawledPage_ProgNrCreated;
			}

			SafeGui.SetVisible(splitProgress, false);

			this.OnDataLoadedFromDB(EventArgs.Empty);

			//We need it in some derivations
			this.OnSessionDataComputed(new ItemEventArgs<SessionData>(sessionData));

			if (timer != null)
			{
				// Restart the tick count so the eased progress begins again from 0 for the next
				// phase.
				this.ticks = 0; //reset ticks, so progress can go from 0 again;

				this.synchronizationContext.SafePost((object obj) =>
					 {
						 if (this.splitProgress == null || this.IsHandleCreated == false || this.splitProgress.IsDisposed) return;

						 this.splitProgress.Controller.Percentage = 0;
					 });
			}

			return pages;
		}





		void CrawledPage_ProgNrCreated(object sender, ItemEventArgs<ProgressiveDescriptor> e)
		{
			// Progress events are static and shared by all tabs; only events from the thread that
			// is loading for this form are shown.
			if (this.threadId != e.Item.ThreadID) return;


			double perc = e.Item.Percentage;
			// Updates go to the UI only when the whole percent rises (e.g. 0.237 -> 23). This
			// limits the number of posts; lastPercentage100 is reset at the start of each
			// database load.
			int perc100 = (int)(perc * 100);

			var changed = perc100 > lastPercentage100;

			if (changed == true)
				lastPercentage100 = perc100;

			if (changed == false) return;

			this.synchronizationContext.SafePost((object obj) =>
			{
				if (splitProgress == null || this.IsHandleCreated == false || splitProgress.IsDisposed) return;

				// Percentages above 1 are ignored so the bar is never set out of range.
				if (perc <= 1)
				{
					splitProgress.Controller.Percentage = perc;
				}
			});
		}




		/// <summary>
		/// Started asynchronous loading of data.
		/// </summary>
		public event EventHandler DataLoadingFromDB;
		protected virtual void OnDataLoadingFromDB(EventArgs e)
		{
			EventHandler handler = DataLoadingFromDB;
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// Finished asynchronous loading of data.
		/// </summary>
		public event EventHandler DataLoadedFromDB;
		protected virtual void OnDataLoadedFromDB(EventArgs e)
		{
			EventHandler handler = DataLoadedFromDB;
			if (handler != null) handler(this, e);
		}


		/// <summary>
		/// Starts processing of data left from loading, loaded from DB, set as starting data. 
		/// For example, graph calculations are started after this event has been raised. 
		/// Graph drawing is considered another process.
		/// </summary>
		public event EventHandler DataProcessing;
		protected virtual void OnDataProcessing(EventArgs e)
		{
			//if complex work will be done, then progress must be tracked
			if (this.timer != null)
			{
				this.ticks = 0; //reset ticks, so progress can go from 0 again;
				// With computed processing events, real percentages come through
				// Processing_PercentageChanged, so the fake tick timer is paused to keep the two
				// from fighting over the bar.
				this.timer.Enabled = !UseComputedProcessingEvents;
			}

			this.synchronizationContext.SafePost((object obj) =>
				 {
					 if (this.IsHandleCreated == false || this.splitProgress == null || this.splitProgress.IsDisposed) return;


					 this.splitProgress.CanStopProcessing = this.CanStopProcessing;

					this.splitProgress.Controller.ActionText = Strings.TabFormDataProcessing;
					this.splitProgress.Controller.ShowDecimalValues = true;
					SafeGui.SetVisible(this.splitProgress, true);
					this.splitProgress.Controller.Percentage = 0;

				 });

			EventHandler handler = DataProcessing;
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// Finishes processing of data left from loading, loaded from DB, set as starting data. 
		/// When the event is raised it is considered that everything is ready and
		/// give the view a message to be displayed.
		/// </summary>
		public event EventHandler DataProcessed;
		protected virtual void OnDataProcessed(EventArgs e)
		{
			this.synchronizationContext.SafePost((object obj) =>
				{
					if (this.IsHandleCreated == false || this.splitProgress == null || this.splitProgress.IsDisposed) return;

					this.splitProgress.Controller.Percentage = 1;

				this.splitProgress.CanStopProcessing = false;
				});

			EventHandler handler = DataProcessed;

			if (handler != null) handler(this, e);
		}





		/// <summary>
		/// Data has been loaded in data source, and UI is being formed now. This usually takes a long time. 
		/// </summary>
		public event EventHandler DataLoadingInUI;
		protected virtual void OnDataLoadingInUI(EventArgs e)
		{
			EventHandler handler = DataLoadingInUI;
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// UI has been built.
		/// </summary>
		public event EventHandler DataLoadedInUI;
		protected virtual void OnDataLoadedInUI(EventArgs e)
		{
			EventHandler handler = DataLoadedInUI;
			if (handler != null) handler(this, e);
		}





		/// <summary>
		/// Data has been created in data source independent of UI, it is marshalled into UI to finish up on UI thread.
		/// </summary>
		public event EventHandler DataIsReady;
		protected virtual void OnDataIsReady(EventArgs e)
		{
			//PrepareData has been called asynchronically.
			EventHandler handler = DataIsReady;
			if (handler != null) handler(this, e);
		}






		/// <summary>
		/// User can stop processing. This event must be raised.
		/// </summary>
		protected event EventHandler ProcessingStopped;
		protected virtual void OnProcessingStopped(EventArgs e)
		{
			EventHandler handler = ProcessingStopped;
			if (handler != null) handler(this, e);
		}




		/// <summary>
		/// All loaded data needed to do work on UI. This event is raised after the DataLoadedFromDB and before DataProcessing events, so it is suitable to
		/// make actions in the UI ready to process data now.
		/// </summary>
		public event EventHandler<ItemEventArgs<SessionData>> SessionDataComputed;
		public virtual void OnSessionDataComputed(ItemEventArgs<SessionData> e)
		{
			EventHandler<ItemEventArgs<SessionData>> handler = SessionDataComputed;
			if (handler != null) handler(this, e);
		}






		/// <summary>
		/// UI needs progress indication in real time while data are being processed.
		/// </summary>
		protected void Processing_PercentageChanged(object sender, ProgressionEventArgs e)
		{
			this.synchronizationContext.SafePost((object obj) =>
				 {
					 if (this.IsHandleCreated == false || this.splitProgress == null || this.splitProgress.IsDisposed) return;

					 this.splitProgress.Controller.Percentage = e.Percentage;
				 });
		}




		#endregion





		public virtual bool CanSurvivePrjChange
		{
			get
			{
				return false;
			}
		}



		public bool DontUseLoadProgress { get; set; }

		public bool CanStopProcessing { get; set; }





		private void TabForm_Resize(object sender, EventArgs e)
		{
			SetLoadProgressPosition();
		}



		private void SetLoadProgressPosition()
		{
			var spl = this.splitProgress;
			var thisSize = this.ClientSize;
			// Centres the overlay in the client area. If the form is smaller than the overlay, the
			// coordinates go negative and the overlay is clipped on both sides.
			var progSplitSize = spl.Size;
			var p = new Point(
				(thisSize.Width - progSplitSize.Width) / 2,
				(thisSize.Height - progSplitSize.Height) / 2);
			spl.Location = p;
		}


		private void TabForm_Load(object sender, EventArgs e)
		{
			// The stop button is always off at load time; OnDataProcessing turns it on only when
			// CanStopProcessing is set.
			this.splitProgress.CanStopProcessing = false;
			if (this.DontUseLoadProgress == true)
			{
				this.splitProgress.Visible = false;
				return;
			}
			else
				this.splitProgress.BringToFront();
		}

		private void btnStopProcessing_Click(object sender, EventArgs e)
		{
			OnProcessingStopped(EventArgs.Empty);
		}

		public virtual bool AutoHideRightPanes { get; set; }

		public virtual bool AutoHideBottomPanes { get; set; }

		#region ITabFormView Members

		public TabFormController Controller
		{
			get
			{
				return null;
			}

			set
			{

			}
		}

		public SynchronizationContext UIContext
		{
			get { return this.synchronizationContext; }
		}


		/// <summary>
		/// The text of the tab page
		/// </summary>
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
			return null;
		}

		public bool IsFormHandleCreated
		{
			get { return this.IsHandleCreated; }
		}





		public void SetSplitterVisible(bool visible)
		{
			this.splitProgress.Visible = visible;
		}

		public bool IsSplitProgressCreated
		{
			get
			{
				return this.splitProgress != null;
			}
		}

		public bool IsSplitProgressDisposed
		{
			get
			{
				return this.splitProgress == null || this.splitProgress.IsDisposed;
			}
		}

		public bool IsSplitProgressPanel2Collapsed
		{
			set
			{
			}
		}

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







		#endregion


		private System.ComponentModel.IContainer components;
		private SplitProgress splitProgress;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabForm));
			this.splitProgress = new SplitProgress();
			this.SuspendLayout();
			// 
			// splitProgress
			// 
			this.splitProgress.CanStopProcessing = true;
			resources.ApplyResources(this.splitProgress, "splitProgress");
			this.splitProgress.Name = "splitProgress";
			this.splitProgress.Percentage = 0D;
			this.splitProgress.ShowPercentageOnly = true;
			this.splitProgress.Stopped += new EventHandler(this.btnStopProcessing_Click);
			// 
			// TabForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.splitProgress);
			this.Name = "TabForm";
			this.Load += new EventHandler(this.TabForm_Load);
			this.Resize += new EventHandler(this.TabForm_Resize);
			this.ResumeLayout(false);
		}


		private delegate void DisposingCallback(bool disposing);
	}
}
