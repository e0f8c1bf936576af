/*
 * Controller for a tab form that loads its data on a background thread and drives a split progress
 * bar while the data is read, processed and shown. PrepareDataMain starts a worker that runs the
 * overridable PrepareData, then raises DataIsReady, which the constructor wires to
 * TabForm_DataIsReady; that handler moves to the view's UI context, runs LoadUIOnDataReady and
 * then hides the bar after a final one-second tick. Progress comes from a System.Timers.Timer that
 * fakes steady growth, from database page events, or from processing percentage events, and every
 * update is posted through synchronizationContext and guarded against a disposed form. The timer
 * field is shared across threads and is taken with Interlocked.Exchange before it is disposed.
 */
using System;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Report.Xml;
using BrameVel.Spider.WebBot;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using System.Threading;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.DB.UnitOfWork;
using System.Timers;
using BrameVel.WinFormGui.Resources;
using System.Globalization;

namespace BrameVel.WinFormGui.Forms
{
	public class TabFormController: BrameVel.WinFormGui.IController, IDataProcessor, IDisposableForm
	{
		private System.Threading.SynchronizationContext synchronizationContext = null;
		private bool loadingData = false;
		private ITabFormView view = null;
		private bool disposed = false;
		private System.Timers.Timer timer = null;
		/// <summary>
		/// Timer ticks counted in the current phase; reset to 0 whenever a new phase starts so the
		/// simulated progress restarts from the bottom.
		/// </summary>
		private int ticks = 0;
		/// <summary>
		/// Managed id of the thread running LoadSessionPagesFromDB, used to ignore page events
		/// raised by other loads.
		/// </summary>
		private int threadId = 0;
		/// <summary>
		/// Last whole percentage (0 to 100) posted from page events, so the same percentage is not
		/// posted twice.
		/// </summary>
		private int lastPercentage100 = 0;

		private BrameVel.WinFormGui.Controls.SplitProgressController pbLoad = null;

		protected SynchronizationContext SynchronizationContext
		{
			get { return synchronizationContext; }
		}

		public bool LoadingData
		{
			get { return loadingData; }
		}

		public TabFormController(object view)
		{
			// When view is not an ITabFormView, view and pbLoad both stay null.
			if (view is ITabFormView)
			{
				this.view = (ITabFormView)view;

				ISplitProgressView pbView = this.view.GetTextProgressBarView();

				// A view without its own progress control still gets a controller built with a
				// null view, so later calls on pbLoad do not need a null check.
				if (pbView != null)
					pbLoad = pbView.Controller;
				else
					pbLoad = new SplitProgressController(null);
			}

			// If instantiated in the UI thread, SynchronizationContext.Current will not be null.
			// That situation is more likely for Unit Testing purposes than in a real application
			synchronizationContext = SynchronizationContext.Current;
			// Outside a UI thread the base SynchronizationContext is used; its Post queues the
			// callback to the thread pool instead of a UI thread.
			if (synchronizationContext == null)
				synchronizationContext = new SynchronizationContext();

			this.DataIsReady += new EventHandler(TabForm_DataIsReady);
			TheApp.Instance.LanguageChanged += new EventHandler(Instance_LanguageChanged);
		}

		public void OnLoad()
		{
			// When DataLoadsAsynchronically is false, loading is not started here.
			if (DataLoadsAsynchronically)
				PrepareDataMain();
		}


		public void Dispose(  bool disposing )
		{
			if (disposed)
				return;

			if (disposing)
			{
				// Unhooking from the application-wide event stops TheApp.Instance from holding
				// this controller and calling it after disposal.
				TheApp.Instance.LanguageChanged -= new EventHandler(Instance_LanguageChanged);

				if (timer != null)
				{
					timer.Stop();

					timer.Enabled = false;
					timer.Elapsed -= new ElapsedEventHandler(timer_Elapsed);
					timer.Dispose();
					timer = null;
				}
			}

			disposed = true;
		}

		private void Instance_LanguageChanged(object sender, EventArgs e)
		{
			RefreshLocalizedContent();
		}

		protected virtual void RefreshLocalizedContent()
		{
			if (view != null)
				view.RefreshLocalizedContent();
		}

		private bool dataLoadsAsynchronically = false;
		public bool DataLoadsAsynchronically
		{
			get { return dataLoadsAsynchronically; }
			set { dataLoadsAsynchronically = value; }
		}


		public void PrepareDataMain()
		{
			view.SetWaitCursor();

			// The worker copies both cultures of the calling thread so localized strings and
			// number formats match the UI; as a background thread it does not keep the process
			// alive.
			Thread thr = new Thread(new ThreadStart(PrepareDataMainAsynch));
			thr.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
			thr.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
			thr.IsBackground = true;
			thr.Start();
		}

		private void PrepareDataMainAsynch()
		{
			// loadingData is true only while PrepareData runs; only ComputeReportException is
			// caught here.
			loadingData = true;

			try
			{
				PrepareData();
			}
			catch (BrameVel.Spider.Exceptions.ComputeReportException e)
			{
				// On a report failure the method returns without raising DataIsReady.
				loadingData = false;
				TheApp.Instance.CommonUIHelper.ShowExceptionBox(this, e);
				HideProgressBar();
				return;
			}

			loadingData = false;

			OnDataIsReady(EventArgs.Empty);
		}


		#region Progress Bar

		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (timer == null)
				return;

			// A stopped timer can still deliver an Elapsed already queued on the thread pool; this
			// check drops such a late tick.
			if (timer != null && timer.Enabled == false)
				return;

			synchronizationContext.SafePost
			(
					obj =>
					{
						if (pbLoad == null || view.IsFormHandleCreated == false || pbLoad.IsFormDisposed)
							return;

						ticks++;
						int max = pbLoad.GetMaximum();
						// The value grows as 1 - 0.9^ticks: 0.1 after one tick, 0.19 after two,
						// about 0.65 after ten, approaching but never passing 1.
						double val = this.GetProgressValue(ticks, max);

						if (val < 1.0)
						{
							double currentPercentage = pbLoad.Percentage;
							int intCurrentPercentage = (int)Math.Floor(currentPercentage * 100);
							int intVal = (int)Math.Floor(val * 100);

							// Only a rise of at least one whole percent is applied, e.g. current
							// 0.19 (19) and new 0.271 (27) updates, while 0.195 (19) would not, so
							// the bar never moves backward.
							if (intVal > intCurrentPercentage)
								pbLoad.Percentage = val;
						}
					},
					null
			);
		}

		private double GetProgressValue(int ticks, int max)
		{
			double val = 1.0 - Math.Pow(0.9, ticks);

			return val;
		}

		private void timer_ElapsedOneLastTime(object sender, ElapsedEventArgs e)
		{
			HideProgressBar();
		}

		private void HideProgressBar()
		{
			if (pbLoad != null && pbLoad.IsFormDisposed == false)
			{
				synchronizationContext.SafePost
				(
						obj =>
						{
							if (view.IsSplitProgressCreated == false || view.IsFormHandleCreated == false || view.IsSplitProgressDisposed == true)
								return;

							view.SetSplitterVisible(false);
							view.SetDefaultCursor();
							view.ProgressBarGone();
						},
						null
				);
			}

			// Exchange takes the timer and leaves null in a single step, so when HideProgressBar
			// and OnClosed race only one of them stops and disposes it.
			System.Timers.Timer oldTimer = Interlocked.Exchange(ref timer, null);
			if (oldTimer != null)
			{
				oldTimer.Enabled = false;

				oldTimer.Stop();

				oldTimer.Close();
				oldTimer.Dispose();
			}
		}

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

		private void TabForm_DataIsReady(object sender, EventArgs e)
		{
			// The handler is raised on the worker thread, so all UI work is posted to the view's
			// own context.
			view.UIContext.SafePost
			(
					obj =>
					{
						OnDataLoadingInUI(EventArgs.Empty);

						// With DontUseLoadProgress set, no timer is created here and the bar is
						// left untouched.
						if (DontUseLoadProgress == false)
						{
							pbLoad.ActionText = Strings.TabFormDataDisplayingInUI;
							pbLoad.ShowDecimalValues = true;

							// Views that have the progress control, already have it made invisible
							view.SetSplitterVisible(true);

							double total = 100;   // arbitrary value, in milliseconds
							timer = new System.Timers.Timer();
							timer.Interval = total;
							timer.AutoReset = true;
							timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);

							ticks = 0;
							pbLoad.Percentage = 0;

							if (timer.Enabled == false)
								timer.Start();
						}

						try
						{
							this.LoadUIOnDataReady();
						}
						catch (NullCrawlingSessionExtractedException exc)
						{
							TheApp.Instance.CommonUIHelper.ShowExceptionBox(TheApp.Instance.CommonUIHelper.MainForm, exc);
						}

						// This runs after the catch, so DataLoadedInUI is raised and the cursor
						// reset even when the session extraction failed.
						OnDataLoadedInUI(EventArgs.Empty);
						view.SetDefaultCursor();

						// Let the user watch a little the solution
						if (timer != null)
						{
							// The repeating handler is unhooked and replaced by a single 1000 ms
							// shot to timer_ElapsedOneLastTime, so the bar shows 100% for one
							// second before HideProgressBar removes it.
							timer.Stop();

							timer.Enabled = false;
							timer.Elapsed -= new ElapsedEventHandler(timer_Elapsed);
							pbLoad.Percentage = 1;

							timer.Interval = 1000;
							timer.AutoReset = false;
							timer.Elapsed += new ElapsedEventHandler(timer_ElapsedOneLastTime);
							timer.Enabled = true;
						}
					},
					null
			);

		}
		#endregion

		protected virtual void PrepareData()
		{
		}

		protected virtual void LoadUIOnDataReady()
		{
		}

		public virtual void SetStartingData(object data)
		{
		}

		public virtual void SetSpecializedLocalText()
		{
		}


		protected virtual SessionData LoadSessionPagesFromDB(CrawlingSession crawlSession)
		{
			// Decimal values are off here because page events report only whole-percent steps.
			pbLoad.ActionText = Strings.TabFormReadingDataFromDB;
			pbLoad.ShowDecimalValues = false;
			view.SetSplitterVisible(true);
			OnDataLoadingFromDB(EventArgs.Empty);

			SessionData sessionData;

			try
			{
				// The thread id and starting percentage must be set before subscribing, because
				// CrawledPage.ProgNrCreated is static and may fire during GetSessionPages.
				threadId = Thread.CurrentThread.ManagedThreadId;
				lastPercentage100 = 0;
				CrawledPage.ProgNrCreated += new EventHandler<ItemEventArgs<ProgressiveDescriptor>>(CrawledPage_ProgNrCreated);

				sessionData = TheApp.Instance.SessionDataPool.GetSessionPages(crawlSession, view);
			}
			finally
			{
				// The finally removes the handler even when loading throws; a static event left
				// subscribed would keep this controller alive and keep posting updates.
				CrawledPage.ProgNrCreated -= new EventHandler<ItemEventArgs<ProgressiveDescriptor>>(CrawledPage_ProgNrCreated);
			}

			view.SetSplitterVisible(false);
			OnDataLoadedFromDB(EventArgs.Empty);
			this.OnSessionDataComputed(new ItemEventArgs<SessionData>(sessionData));


			// When a timer from an earlier phase exists, ticks and the bar restart at 0 for the
			// next phase.
			if (timer != null)
			{
				this.ticks = 0;

				synchronizationContext.SafePost
				(
						obj =>
						{
							if (pbLoad == null || view.IsFormHandleCreated == false || pbLoad.IsFormDisposed)
								return;

							pbLoad.Percentage = 0;
						},
						null
				);
			}

			return sessionData;
		}

		private void CrawledPage_ProgNrCreated(object sender, ItemEventArgs<ProgressiveDescriptor> e)
		{
			// Ignore events fired in another thread
			if (threadId != e.Item.ThreadID)
				return;

			double percValue = e.Item.Percentage;
			// The fraction is truncated to whole percent, e.g. 0.456 becomes 45; a later 0.459
			// also gives 45 and is skipped.
			int percentage100 = (int)(percValue * 100);
			bool isUpdateDue = percentage100 > lastPercentage100;

			if (isUpdateDue)
				lastPercentage100 = percentage100;

			if (isUpdateDue == false)
				return;

			synchronizationContext.SafePost
			(
					obj =>
					{
						if (pbLoad == null || view.IsFormHandleCreated == false || pbLoad.IsFormDisposed)
							return;

						// Values above 1.0 are not applied to the bar.
						if (percValue <= 1.0)
							pbLoad.Percentage = percValue;
					},
					null
			);
		}

		#region Events


		public event EventHandler DataLoadingFromDB;

		protected virtual void OnDataLoadingFromDB(EventArgs e)
		{
			// Copying the delegate to a local keeps a concurrent unsubscribe between the null
			// check and the call from causing a null invocation; the other On methods follow the
			// same pattern.
			EventHandler handler = DataLoadingFromDB;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler DataLoadedFromDB;
		protected virtual void OnDataLoadedFromDB(EventArgs e)
		{
			EventHandler handler = DataLoadedFromDB;
			if (handler != null)
				handler(this, e);
		}

		protected bool UseComputedProcessingEvents { get; set; }

		public event EventHandler DataProcessing;
		protected virtual void OnDataProcessing(EventArgs e)
		{
			if (timer != null)
			{
				this.ticks = 0;

				// These events are not reliable
				timer.Enabled = !UseComputedProcessingEvents;
			}

			synchronizationContext.SafePost
			(
					obj =>
					{
						if (pbLoad == null || view.IsFormHandleCreated == false || pbLoad.IsFormDisposed == true
							|| view.IsSplitProgressCreated == false || view.IsSplitProgressDisposed == true)
							return;

						// Panel 2 of the split progress is shown only when CanStopProcessing is
						// true.
						view.IsSplitProgressPanel2Collapsed = !CanStopProcessing;
						pbLoad.ActionText = Strings.TabFormDataProcessing;
						pbLoad.ShowDecimalValues = true;
						view.SetSplitterVisible(true);
						pbLoad.Percentage = 0;
					},
					null
			);

			EventHandler handler = DataProcessing;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler DataProcessed;
		protected virtual void OnDataProcessed(EventArgs e)
		{
			synchronizationContext.SafePost
			(
					obj =>
					{
						if (pbLoad == null || view.IsFormHandleCreated == false || pbLoad.IsFormDisposed == true)
							return;

						pbLoad.Percentage = 1;
						// Panel 2 is collapsed again once processing has finished.
						view.IsSplitProgressPanel2Collapsed = true;
					},
					null
			);

			EventHandler handler = DataProcessed;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler DataLoadingInUI;
		protected virtual void OnDataLoadingInUI(EventArgs e)
		{
			EventHandler handler = DataLoadingInUI;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler DataLoadedInUI;
		protected virtual void OnDataLoadedInUI(EventArgs e)
		{
			EventHandler handler = DataLoadedInUI;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler DataIsReady;
		protected virtual void OnDataIsReady(EventArgs e)
		{
			EventHandler handler = DataIsReady;
			if (handler != null)
				handler(this, e);
		}

		protected event EventHandler ProcessingStopped;
		// Can only be fired in UI thread
		public virtual void OnProcessingStopped(EventArgs e)
		{
			EventHandler handler = ProcessingStopped;
			if (handler != null)
				handler(this, e);
		}


		public event EventHandler<ItemEventArgs<SessionData>> SessionDataComputed;
		public virtual void OnSessionDataComputed(ItemEventArgs<SessionData> e)
		{
			EventHandler<ItemEventArgs<SessionData>> handler = SessionDataComputed;
			if (handler != null)
				handler(this, e);
		}


		protected virtual void Processing_PercentageChanged(object sender, BrameVel.BL.ProgressionEventArgs e)
		{
			synchronizationContext.SafePost
			(
					obj =>
					{
						if (pbLoad == null || view.IsFormHandleCreated == false || pbLoad.IsFormDisposed == true)
							return;

						pbLoad.Percentage = e.Percentage;
					},
					null
			);
		}

		public bool DontUseLoadProgress { get; set; }

		public bool CanStopProcessing { get; set; }

		#endregion

		public IView View
		{
			// The stored ITabFormView is cast to IView; a null view yields null.
			get { return (IView)view; }
		}
	}
}
