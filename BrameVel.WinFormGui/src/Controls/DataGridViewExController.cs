/*
 * Acts as the controller behind an audit grid view. It exports the grid's visible columns and rows
 * to files, or into an existing worksheet, through a table exporter. The generic export is
 * resolved at runtime against the view's row element type. It also fetches search-analytics,
 * URL-inspection, indexing, Bing traffic and Moz metrics into URL-keyed dictionaries, which the
 * view's extra columns read when they draw. Each fetch follows the same order: check the edition,
 * build a service, add columns and register them for export, show progress, then finish in a Post
 * or On handler that hides progress and reports. A static lock, stop flags and one cancellation
 * source let the progress bar's stop button reach whichever run is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using OfficeOpenXml;
using BrameVel.BL;
using BrameVel.BL.BWT;
using BrameVel.BL.GIA;
using BrameVel.BL.GWT;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.Mozscape;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls
{
	public class DataGridViewExController : IController, IRunnable
	{
		/// <summary>
		/// View supplied to the constructor; every grid, column and progress action goes through
		/// it.
		/// </summary>
		private IDataGridViewExView view;
		/// <summary>
		/// Turns a row item into its encoded URL; every URL-collecting helper returns an empty list
		/// while this is null.
		/// </summary>
		public IDataGridViewUrlProvider UrlProvider { get; set; }

		/// <summary>
		/// Search-analytics rows keyed by the first key of each row, using a case-sensitive
		/// invariant-culture comparer; rebuilt completely on each successful fetch.
		/// </summary>
		private Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics = new Dictionary<string, SearchAnalyticsRow>(StringComparer.InvariantCulture);
		public Dictionary<string, SearchAnalyticsRow> DicSearchAnalytics 
		{ 
			get { return dicSearchAnalytics; }
		}

		/// <summary>
		/// Criteria from the last successful search-analytics fetch, passed back to the criteria
		/// dialog as a preset.
		/// </summary>
		private SearchAnalyticsCriteria latestSaCriteria;

		/// <summary>
		/// Whether the URL-inspection columns existed before the current run; decides live
		/// refreshes and whether the final message says added or updated.
		/// </summary>
		private bool gscUrlInspectionColumnsAlreadyThere;
		public bool UrlInspectionColumnsAlreadyThere
		{
			get
			{
				return gscUrlInspectionColumnsAlreadyThere;
			}
		}
		/// <summary>
		/// True only while a URL-inspection batch is awaited; read and written under
		/// mozRequestLocker.
		/// </summary>
		private bool gscUrlInspectionInProgress;
		/// <summary>
		/// The same Ref instance is handed to the batch call, so setting Value from
		/// PrgBarWait_Stopped is seen by the running batch.
		/// </summary>
		private Ref<bool> gscUrlInspectionStopped = new Ref<bool>();
		/// <summary>
		/// Created once in the constructor so every batch call and the initial zero-progress call
		/// share one delegate instance.
		/// </summary>
		private WebmasterToolsService.req_PercentageChangedDelegate req_PercentageChangedCallback;

		/// <summary>
		/// Bing page traffic keyed by URL; cleared and refilled from each successful fetch.
		/// </summary>
		private Dictionary<string, PageTrafficInfo> dicBwtTraffic = new Dictionary<string, PageTrafficInfo>(StringComparer.InvariantCulture);
		public Dictionary<string, PageTrafficInfo> DicBwtTraffic
		{
			get
			{
				return dicBwtTraffic;
			}
		}

		/// <summary>
		/// The Moz request receives this dictionary, and the success handler reports its Count, so
		/// the request's results land here.
		/// </summary>
		private Dictionary<string, UrlMetricsResponseRow> dicMozscape = new Dictionary<string, UrlMetricsResponseRow>(StringComparer.InvariantCulture);
		public Dictionary<string, UrlMetricsResponseRow> DicMozscape
		{
			get
			{
				return dicMozscape;
			}
		}

		/// <summary>
		/// Optional row filter for Moz; when null, every row is a candidate.
		/// </summary>
		public Func<object, bool> IsUrlEligibleForMozFunc { get; set; }

		/// <summary>
		/// URL-inspection results keyed by row URL; progress events overwrite entries, and
		/// GetUrlsToInspect reads them to skip already inspected URLs.
		/// </summary>
		private Dictionary<string, GSCUrlInspectionRow> dicGSCUrlInspection = new Dictionary<string, GSCUrlInspectionRow>(StringComparer.InvariantCulture);

		public Dictionary<string, GSCUrlInspectionRow> DicGSCUrlInspection { get { return dicGSCUrlInspection; } }

		public Func<object, bool> IsUrlEligibleForUrlInspectionFunc { get; set; }

		/// <summary>
		/// Shared by URL inspection, indexing-status and index-request runs; each run creates it
		/// and disposes and nulls it when done.
		/// </summary>
		CancellationTokenSource cancelTokenSource;

		/// <summary>
		/// Indexing results keyed by URL; cleared at the start of a status check, while index
		/// requests only overwrite the URLs they send.
		/// </summary>
		private Dictionary<string, GIndexingAPIRow> dicGIndexingAPI = new Dictionary<string, GIndexingAPIRow>(StringComparer.InvariantCulture);
		public Dictionary<string, GIndexingAPIRow> DicGIndexingAPI { get { return dicGIndexingAPI; } }
		private bool gIndexingAPIColumnsAlreadyThere;
		private bool gIndexingAPIInProgress;
		private Ref<bool> gIndexingAPIStopped = new Ref<bool>();

		public Func<object, bool> IsUrlEligibleForIndexStatusCheckFunc { get; set; }

		private BL.BWT.SearchTrafficCriteria latestBwtCriteria;

		/// <summary>
		/// Static, so it is shared by every controller instance; it guards mozRequest and the
		/// inspection and indexing flags, and it is passed into the batch calls.
		/// </summary>
		static object mozRequestLocker = new object();
		/// <summary>
		/// Non-null while a Moz request is running; IsAnApiCallInProgress depends only on this
		/// field.
		/// </summary>
		UrlMetricsRequest mozRequest;
		bool mozColumnsAlreadyThere;

		/// <summary>
		/// Optional naming context; when set, the export methods derive the default file name from
		/// it.
		/// </summary>
		private ExportContext context;
		public ExportContext Context { set { context = value; } }

		readonly object owner;
		readonly object ownerParent;

		SplitProgressController prgBarCtrl;

		public EventHandler<UrlInspectionProgressEventArgs> UrlInspectionProgress;
		public EventHandler<EventArgs> ExtraColumnsAdded;

		/// <summary>
		/// Reads the owner views and progress bar from the view once; later calls use these cached
		/// references.
		/// </summary>
		public DataGridViewExController(IDataGridViewExView view)
		{
			this.view = view;
			this.owner = this.view.GetOwnerView();
			this.ownerParent = this.view.GetOwnerParentView();
			this.prgBarCtrl = this.view.GetProgressBar();
			this.req_PercentageChangedCallback = new WebmasterToolsService.req_PercentageChangedDelegate(req_PercentageChanged);
		}

		public void ExportToCsv()
		{
			// Each export entry point takes preset parameters for its format and only overrides
			// the file name when a context exists.
			ExportParams exportParams = Controls.DataGridViewExStuff.ExportParams.Csv;
			if (this.context != null)
			{
				exportParams.FileName = Controls.DataGridViewExStuff.ExportContext.FormatName(this.context, Controls.DataGridViewExStuff.ExportType.Csv);
			}
			ExportToFormat(exportParams);
		}

		public void ExportToExcel()
		{
			ExportParams exportParams = Controls.DataGridViewExStuff.ExportParams.Excel;
			if (this.context != null)
			{
				exportParams.FileName = Controls.DataGridViewExStuff.ExportContext.FormatName(this.context, Controls.DataGridViewExStuff.ExportType.Excel);
			}
			ExportToFormat(exportParams);
		}

		/// <summary>
		/// async void, so callers cannot await it; the export runs on a pool thread while a marquee
		/// shows, and the bar is hidden when that work ends.
		/// </summary>
		public async void ExportToGoogleDrive()
		{
			ExportParams exportParams = Controls.DataGridViewExStuff.ExportParams.GoogleDrive;
			if (context != null)
			{
				exportParams.FileName = Controls.DataGridViewExStuff.ExportContext.FormatName(this.context, Controls.DataGridViewExStuff.ExportType.GoogleDrive);
			}
			view.ShowProgressMarqueeProcess(false);
			await Task.Run(() => { ExportToFormat(exportParams); });
			prgBarCtrl.Hide();
		}

		/// <summary>
		/// Hands the row count, window handle and a callback to TableExporterUI, which calls the
		/// callback back with the chosen file path.
		/// </summary>
		void ExportToFormat(ExportParams exportParams)
		{
			int numRows = view.GetNumRows();
			IntPtr formHandle = view.GetFormHandle();
			Func<ExportParams, string, object> exportGenericfunc = (ep, fp) => this.InvokeExportGenericMethod(ep, fp);
			TableExporterUI.ExportToFormat(exportParams, numRows, exportGenericfunc, owner, ownerParent, formHandle);
		}

		/// <summary>
		/// Deletes any existing file first, so the exporter always writes a new file.
		/// </summary>
		private object InvokeExportGenericMethod(ExportParams exportParams, string filePath)
		{
			if (File.Exists(filePath))
				File.Delete(filePath);
			Type elementType = view.GetElementType();
			// Found by name through reflection; renaming or making ExportToFormatGeneric public
			// makes GetMethod return null, and the next line then throws.
			MethodInfo mi = GetType().GetMethod("ExportToFormatGeneric", BindingFlags.NonPublic | BindingFlags.Instance);
			// Closes the generic method over the view's runtime element type, so columns and rows
			// are typed to the actual grid items.
			MethodInfo storeMethod = mi.MakeGenericMethod(new[] { elementType });
			object[] par = new object[] { filePath, exportParams.ExportType };
			return storeMethod.Invoke(this, par);
		}

		private object ExportToFormatGeneric<T>(string filePath, ExportType exportType)
		{
			List<IColumnExporter<T>> columns = GetVisibleColumnsToExport<T>();
			ICollection<T> rows = view.GetRows<T>();
			TableExportable<T> exportable = new TableExportable<T>() { Columns = columns, Rows = rows };
			TableExporter<T> exporter = new TableExporter<T>(exportable);
			// Deleg and DelegParams are passed through as the optional per-cell formatting hook.
			return exporter.ExportToFormat(filePath, exportType, this.Deleg, this.DelegParams);
		}

		/// <summary>
		/// Optional cell-formatting callback applied during file exports; it is null unless a
		/// caller sets it.
		/// </summary>
		public ExportTableHelper.DelegCellFormatting Deleg { get; set; }
		public object[] DelegParams { get; set; }

		/// <summary>
		/// Writes the visible table into an existing sheet at the given offsets; rowOffset is
		/// replaced with the value the exporter returns, so callers can place further tables after
		/// it.
		/// </summary>
		public void ExportTableToExcelSheet<T>(ExcelWorksheet worksheet, ref int rowOffset, int colOffset, ExportTableHelper.DelegCellFormatting deleg = null, object[] delegParams = null)
		{
			List<IColumnExporter<T>> columns = GetVisibleColumnsToExport<T>();
			ICollection<T> rows = view.GetRows<T>();
			TableExportable<T> exportable = new TableExportable<T>() { Columns = columns, Rows = rows };
			TableExporter<T> exporter = new TableExporter<T>(exportable);
			rowOffset = exporter.ExportTableToExcelSheet(worksheet, rowOffset, colOffset, deleg, delegParams);
		}

		/// <summary>
		/// Builds one exporter per visible column. Unbound columns need a matching entry in
		/// UnboundExportableColumns and a non-null exporter from the view. Bound columns must be
		/// string, Uri, any value type, or a type whose name ends in Bitmap; any other reference
		/// type is left out.
		/// </summary>
		private List<IColumnExporter<T>> GetVisibleColumnsToExport<T>()
		{
			IColumnSetWrapper wrappedColumnSet = view.GetColumnSet();
			IEnumerable<IColumnWrapper> columns = wrappedColumnSet.GetColumns();
			List<IColumnExporter<T>> visibleColumns = new List<IColumnExporter<T>>();

			foreach (IColumnWrapper col in columns)
			{
				if (!col.Visible)
				{
					continue;
				}

				IColumnExporter<T> colExporter = null;

				// Unbound columns are the extra API columns; they export only if they were
				// registered in the unbound exportable list.
				if (!col.Bounded)
				{
					if (view.UnboundExportableColumns == null)
					{
						continue;
					}
					IUnboundColumnData unbounded = view.UnboundExportableColumns.Find(x => x.MatchesColumn(col));
					if (unbounded == null)
					{
						continue;
					}
					colExporter = view.CreateUnboundedColumnExporter<T>(unbounded);
					if (colExporter == null) continue;
				}

				// Reached for bound columns; an unbound column that got an exporter skips the type
				// filter.
				if (colExporter == null)
				{
					Type t = col.ItsType;
					if (t != typeof (string) && t != typeof (Uri) && !t.IsValueType &&
					    !t.ToString().EndsWith("Bitmap"))
					{
						continue;
					}
					colExporter = view.CreateBoundedColumnExporter<T>(col);
				}

				visibleColumns.Add(colExporter);
			}

			return visibleColumns;
		}

		/// <summary>
		/// Pages through the search-analytics API, then hands the rows to
		/// PostGetSearchAnalyticsCycle on the awaiting context.
		/// </summary>
		public async Task AddGSearchAnalyticsData()
		{
			IEditionMediator editionMediator = IocContainer.GetEditionMediator();
			if (!editionMediator.CanAddGSearchAnalyticsData)
			{
				TheApp.Instance.CommonUIHelper.FireApplicationException(new EditionException());
				return;
			}

			// Returns without a message when a Moz request is still running.
			if (IsAnApiCallInProgress)
				return;

			//for Analytics
			TheApp.Instance.RaiseAppEvent(new AppEventArgs() { HitType = AppServiceReference.HitType.ScreenView, ScreenName = "GoogleSearchConsoleIntegration" });

			string gcpClientId = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetAccessID();
			string gcpClientsecret = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetSecretKey();
			string gcpJsonServiceAccount = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetJsonServiceAccount();

			WebmasterToolsService wts = new WebmasterToolsService();
			// Passes -1 as the first argument; only the indexing-status run passes its per-minute
			// limit there.
			wts.SetGCPCredentials(-1, gcpClientId, gcpClientsecret, gcpJsonServiceAccount, WebmasterToolsService.CredType.JsonServiceAccount);
			wts.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

			// A null result means the user cancelled the criteria dialog.
			SearchAnalyticsCriteria saeCriteria = view.AskSearchAnalyticsCriteria(wts, latestSaCriteria);

			if (saeCriteria == null)
				return;

			List<SearchAnalyticsRow> rows = new List<SearchAnalyticsRow>();
			view.ShowProgressMarqueeProcess(false);

			Exception occurredExc = null;
			// Compared with a single tranche's count, not with the running total.
			int maxCount = 5000;
			try
			{
				// Paging example: with RowLimit 1000, tranches of 1000, 1000 and 400 move StartRow
				// 0 to 1000 to 2000, then the short tranche ends the loop with 2400 rows.
				while (true)
				{
					IList<SearchAnalyticsRow> tranche = await wts.GetSearchAnalyticsData2(saeCriteria);
					if (tranche == null)
						break;
					int cnt = tranche.Count;
					rows.AddRange(tranche);
					if (cnt == 0 || cnt < saeCriteria.RowLimit)
						break;
					if (cnt >= maxCount)
						break;
					saeCriteria.StartRow += cnt;
				}
			}
			catch (Exception exc)
			{
				occurredExc = exc;
			}
			finally
			{
				// Posts results only while the view is alive and ready; otherwise fetched rows and
				// any error are dropped, and the progress bar is not hidden here.
				if (!view.IsUiDisposed && view.IsUiReady)
				{
					PostGetSearchAnalyticsCycle(rows, saeCriteria, occurredExc);
				}
			}
		}

		/// <summary>
		/// On error, hides progress and raises a wrapped exception that keeps the original message.
		/// On success, rebuilds the dictionary, ensures the columns and export registration,
		/// refreshes, remembers the criteria and shows a summary.
		/// </summary>
		private void PostGetSearchAnalyticsCycle(List<SearchAnalyticsRow> rows, SearchAnalyticsCriteria saCriteria, Exception occurredExc)
		{
			if (occurredExc != null)
			{
				prgBarCtrl.Hide();
				ApplicationException exc = new ApplicationException(string.Format(System.Globalization.CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteGwtServiceName) + Environment.NewLine + Environment.NewLine + occurredExc.Message);
				TheApp.Instance.CommonUIHelper.FireApplicationException(exc);
			}
			else
			{
				dicSearchAnalytics.Clear();
				foreach (SearchAnalyticsRow sar in rows)
				{
					// The first key is the dictionary key; duplicate keys keep the last row.
					string key = sar.Keys[0];
					dicSearchAnalytics[key] = sar;
				}

				bool columnsAlreadyThere = view.AreSearchAnalyticsColumnsAlreadyThere();
				if (!columnsAlreadyThere)
				{
					view.AddSearchAnalyticsColumns();
				}
				// Called in both cases; the flag tells the view whether the columns were just
				// created.
				view.AddSaColumnsToUnboundExportableList(columnsAlreadyThere);

				if (columnsAlreadyThere)
				{
					view.DoRefresh();
				}
				//for preset;
				latestSaCriteria = saCriteria;
				prgBarCtrl.Hide();

				OnExtraColumnsAdded();

				string msgText = columnsAlreadyThere ? Strings.GwtSearchAnalyticsColumnsUpdated : Strings.GwtSearchAnalyticsColumnsAdded;
				// Zero rows still counts as success; the message only gains a no-data note.
				if (rows.Count == 0)
					msgText += Environment.NewLine + Environment.NewLine + Strings.GwtSearchAnalyticsNoDataReturned;
				TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, msgText);
			}
		}

		/// <summary>
		/// Inspects eligible grid URLs, or urlList when given, against the user's verified sites.
		/// skipInspected leaves out URLs that already have Json, and startUrl resumes from that
		/// row. Results stream in through wts_UrlInspectionProgress.
		/// </summary>
		public async Task AddGSCUrlInspectionData(bool skipInspected, string startUrl = null, IList urlList = null)
		{
			IEditionMediator editionMediator = IocContainer.GetEditionMediator();
			// Uses the same edition permission as search analytics.
			if (!editionMediator.CanAddGSearchAnalyticsData)
			{
				TheApp.Instance.CommonUIHelper.FireApplicationException(new EditionException());
				return;
			}

			if (IsAnApiCallInProgress || cancelTokenSource != null)
				return;

			//for Analytics
			TheApp.Instance.RaiseAppEvent(new AppEventArgs() { HitType = AppServiceReference.HitType.ScreenView, ScreenName = "GoogleSearchConsoleUrlInspectorIntegration" });

			string gcpClientId = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetAccessID();
			string gcpClientsecret = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetSecretKey();

			WebmasterToolsService wts = new WebmasterToolsService();
			// Without both a client ID and a secret, a fresh OAuth token obtained through the view
			// is used; a null token holder, a failed refresh or a null token ends the run
			// silently.
			if (string.IsNullOrEmpty(gcpClientId) || string.IsNullOrEmpty(gcpClientsecret))
			{
				GscTokenHolder tokHolder = view.GetGwtAccessToken();
				if (tokHolder == null)
				{
					return;
				}
				string accessToken;
				try
				{
					accessToken = GOAuthHelper.GetFreshToken(tokHolder);
				}
				catch (ApplicationException appExc)
				{
					TheApp.Instance.CommonUIHelper.FireApplicationException(appExc);
					return;
				}
				if (accessToken == null)
				{
					return;
				}
				wts.SetAuthenticationToken(accessToken);
			}
			// Runs in both branches with CredType.AccessToken, even when the token branch was
			// skipped.
			wts.SetGCPCredentials(-1, gcpClientId, gcpClientsecret, null, WebmasterToolsService.CredType.AccessToken);
			wts.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

			List<GSite> gSites;
			try
			{
				gSites = await GSite.GetVerifiedSites(wts);
			}
			catch (Exception)
			{
				string msgText = "Unable to get owned sites";
				TheApp.Instance.CommonUIHelper.ShowMessageBoxWarning(owner, Strings.MessageTitleWarning, msgText);
				return;
			}

			// Sites are fetched first because every URL must map to a verified site to be
			// inspected.
			List<UrlToInspect> urlsToCheck = GetUrlsToInspect(gSites, skipInspected, startUrl, urlList);
			if (urlsToCheck.Count == 0)
			{
				string msgText = Strings.MozscapeNoUrlEligible;
				TheApp.Instance.CommonUIHelper.ShowMessageBoxWarning(owner, Strings.MessageTitleWarning, msgText);
				return;
			}

			int rows = 0;
			this.cancelTokenSource = new CancellationTokenSource();
			view.ShowProgressStoppableProcess();
			
			// Shows 0 of N before the first response so the bar starts at the total.
			this.req_PercentageChangedCallback(this, new ProgressionEventArgs(0, urlsToCheck.Count, 0));
			gscUrlInspectionColumnsAlreadyThere = view.AreGSCUrlInspectionColumnsAlreadyThere();
			// Columns are added before fetching so progress events can fill rows as they arrive.
			if (!gscUrlInspectionColumnsAlreadyThere)
			{
				view.AddGSCUrlInspectionColumns();
			}
			view.AddGSCUrlInspectionColumnsToUnboundExportableList(gscUrlInspectionColumnsAlreadyThere);
			

			wts.UrlInspectionProgress += new EventHandler<UrlInspectionProgressEventArgs>(wts_UrlInspectionProgress);
			wts.NeedToWait += new EventHandler<NeedToWaitEventArgs>(wts_NeedToWait);
			wts.WaitingForResponse += new EventHandler<EventArgs>(wts_WaitingForResponse);
			wts.GotResponse += new EventHandler<EventArgs>(wts_GotResponse);
			
			Exception occurredExc = null;
			try
			{
				// Flags are set under the same lock the batch and PrgBarWait_Stopped use, so a
				// stop cannot see a half-set state.
				lock (mozRequestLocker)
				{
					gscUrlInspectionStopped.Value = false;
					gscUrlInspectionInProgress = true;
				}
				rows = await wts.GetGSCUrlInspectionRowsBatch(urlsToCheck, mozRequestLocker, gscUrlInspectionStopped, this.req_PercentageChangedCallback, this.cancelTokenSource.Token);
				
			}
			catch (Exception exc)
			{
				occurredExc = exc;
			}
			finally
			{	
				// Reset in finally so a failed or stopped run cannot leave the stop button aimed
				// at this operation.
				lock (mozRequestLocker)
				{
					gscUrlInspectionInProgress = false;
					gscUrlInspectionStopped.Value = false;
				}
				
				if (!view.IsUiDisposed && view.IsUiReady)
				{
					PostGSCUrlInspection(rows, occurredExc);
				}
			}

			// Only this handler is detached; the run is finished by this point.
			wts.UrlInspectionProgress -= new EventHandler<UrlInspectionProgressEventArgs>(wts_UrlInspectionProgress);
		}

		/// <summary>
		/// Stores each result by URL, skipping null URLs; later results for a URL replace earlier
		/// ones. Refreshes only when the columns existed beforehand or Eto is set, then forwards
		/// the batch to UrlInspectionProgress subscribers.
		/// </summary>
		void wts_UrlInspectionProgress(object sender, UrlInspectionProgressEventArgs e)
		{
			foreach (GSCUrlInspectionRow row in e.Results)
			{
				string url = row.Url;
				if (url == null)
					continue;
				dicGSCUrlInspection[url] = row;
			}
			if (gscUrlInspectionColumnsAlreadyThere || TheApp.Instance.Eto)
			{
				view.DoRefresh();
			}
			OnUrlInspectionProgess(e.Results);
		}
		/// <summary>
		/// Shows the service's wait request on the progress bar together with the number of
		/// seconds.
		/// </summary>
		void wts_NeedToWait(object sender, NeedToWaitEventArgs e)
		{
			this.prgBarCtrl.ShowCourtesyMessage(Strings.ProgressBarNeedToWait, e.Seconds);
		}
		void wts_WaitingForResponse(object sender, EventArgs e)
		{
			this.prgBarCtrl.ShowMessage(Strings.ProgressBarWaitingForResponse);
		}
		/// <summary>
		/// Clears the waiting message once a response arrives.
		/// </summary>
		void wts_GotResponse(object sender, EventArgs e)
		{
			this.prgBarCtrl.ShowMessage("");
		}
		public void RefreshView()
		{
			view.DoRefresh();
		}

		/// <summary>
		/// Makes sure the inspection columns exist and are exportable without fetching anything,
		/// for example before cached results are shown.
		/// </summary>
		public void AddUrlInspectionColumns()
		{
			this.gscUrlInspectionColumnsAlreadyThere = view.AreGSCUrlInspectionColumnsAlreadyThere();
			if (!gscUrlInspectionColumnsAlreadyThere)
			{
				view.AddGSCUrlInspectionColumns();
			}
			view.AddGSCUrlInspectionColumnsToUnboundExportableList(gscUrlInspectionColumnsAlreadyThere);
		}

		/// <summary>
		/// Copies the delegate field first so a subscriber removed between the null check and the
		/// call cannot cause a null invocation.
		/// </summary>
		void OnUrlInspectionProgess(List< GSCUrlInspectionRow> list)
		{
			EventHandler<UrlInspectionProgressEventArgs> handler = UrlInspectionProgress;
			if (handler != null)
			{
				handler(this, new UrlInspectionProgressEventArgs(list));
			}
		}

		/// <summary>
		/// Both branches hide progress and dispose the token source, so cancelTokenSource is null
		/// again afterwards. Only success raises ExtraColumnsAdded and shows the summary, with a
		/// no-data note when rows is 0.
		/// </summary>
		void PostGSCUrlInspection(int rows, Exception occurredExc)
		{
			if (occurredExc != null)
			{
				view.HideProgress();
				cancelTokenSource.Dispose();
				cancelTokenSource = null;
				ApplicationException exc =
					new ApplicationException(string.Format(System.Globalization.CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteGwtServiceName) + Environment.NewLine +
					                         Environment.NewLine + occurredExc.Message);
				TheApp.Instance.CommonUIHelper.FireApplicationException(exc);
			}
			else
			{
				view.HideProgress();
				cancelTokenSource.Dispose();
				cancelTokenSource = null;
				OnExtraColumnsAdded();

				string msgText = gscUrlInspectionColumnsAlreadyThere ? Strings.GSCUrlInspectionColumnsUpdated : Strings.GSCUrlInspectionColumnsAdded;
				if (rows == 0)
					msgText += Environment.NewLine + Environment.NewLine + Strings.GSCUrlInspectionNoDataReturned;
				TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, msgText);
			}
		}

		/// <summary>
		/// Checks indexing status for eligible grid URLs, or urlList, through the service account.
		/// It clears earlier results and streams new ones through wts_IndexingAPIProgress.
		/// </summary>
		public async Task AddGIndexingAPIData(IList urlList = null)
		{
			IEditionMediator editionMediator = IocContainer.GetEditionMediator();
			if (!editionMediator.CanAddGSearchAnalyticsData)
			{
				TheApp.Instance.CommonUIHelper.FireApplicationException(new EditionException());
				return;
			}

			if (IsAnApiCallInProgress || cancelTokenSource != null)
				return;

			//for Analytics
			TheApp.Instance.RaiseAppEvent(new AppEventArgs() { HitType = AppServiceReference.HitType.ScreenView, ScreenName = "GoogleIndexingAPIIntegration" });

			GcpCredentials credentials = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials;
			string gcpClientId = credentials.GetAccessID();
			string gcpClientsecret = credentials.GetSecretKey();
			string gcpJsonServiceAccount = credentials.GetJsonServiceAccount();
			int requestsPerMin = credentials.IndexingAPIRequestsPerMin;

			// The indexing calls only use service-account credentials, so a missing key ends the
			// run with an information message.
			if (string.IsNullOrEmpty(gcpJsonServiceAccount))
			{
				TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, Strings.NoServiceAccountKeyFound);
				return;
			}

			WebmasterToolsService wts = new WebmasterToolsService();
			// The only call that passes the configured requests-per-minute value instead of -1.
			wts.SetGCPCredentials(requestsPerMin, null, null, gcpJsonServiceAccount, WebmasterToolsService.CredType.JsonServiceAccount);
			wts.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

			List<string> urlsToCheck = GetUrlsToVerifyIndexStatus(urlList);
			if (urlsToCheck.Count == 0)
			{
				string msgText = Strings.MozscapeNoUrlEligible;
				TheApp.Instance.CommonUIHelper.ShowMessageBoxWarning(owner, Strings.MessageTitleWarning, msgText);
				return;
			}

			int rows = 0;
			this.cancelTokenSource = new CancellationTokenSource();
			view.ShowProgressStoppableProcess();

			this.req_PercentageChangedCallback(this, new ProgressionEventArgs(0, urlsToCheck.Count, 0));
			gIndexingAPIColumnsAlreadyThere = view.AreGIndexingAPIColumnsAlreadyThere();
			if (!gIndexingAPIColumnsAlreadyThere)
			{
				view.AddGIndexingAPIColumns();
			}
			view.AddGIndexingAPIColumnsToUnboundExportableList(gIndexingAPIColumnsAlreadyThere);
			// Clearing and refreshing before the batch removes stale verdicts from rows this run
			// does not return.
			dicGIndexingAPI.Clear();
			view.DoRefresh();

			wts.IndexingAPIProgress += new EventHandler<IndexingAPIProgressEventArgs>(wts_IndexingAPIProgress);

			Exception occurredExc = null;
			try
			{
				lock (mozRequestLocker)
				{
					gIndexingAPIStopped.Value = false;
					gIndexingAPIInProgress = true;
				}
				rows = await wts.GetGIndexingAPIRowsBatch(urlsToCheck, mozRequestLocker, gIndexingAPIStopped, this.req_PercentageChangedCallback, this.cancelTokenSource.Token);

			}
			catch (Exception exc)
			{
				occurredExc = exc;
			}
			finally
			{
				lock (mozRequestLocker)
				{
					gIndexingAPIInProgress = false;
					gIndexingAPIStopped.Value = false;
				}

				if (!view.IsUiDisposed && view.IsUiReady)
				{
					PostGIndexingAPI(rows, occurredExc);
				}
			}

			wts.IndexingAPIProgress -= new EventHandler<IndexingAPIProgressEventArgs>(wts_IndexingAPIProgress);
		}

		/// <summary>
		/// Writes each non-null URL's result into dicGIndexingAPI and refreshes under the same rule
		/// as URL inspection.
		/// </summary>
		void wts_IndexingAPIProgress(object sender, IndexingAPIProgressEventArgs e)
		{
			foreach (GIndexingAPIRow row in e.Results)
			{
				string url = row.Url;
				if (url == null)
					continue;

				dicGIndexingAPI[url] = row;
			}

			if (gIndexingAPIColumnsAlreadyThere || TheApp.Instance.Eto)
			{
				view.DoRefresh();
			}
		}

		/// <summary>
		/// Same cleanup as PostGSCUrlInspection, with indexing service names and strings in the
		/// messages.
		/// </summary>
		void PostGIndexingAPI(int rows, Exception occurredExc)
		{
			if (occurredExc != null)
			{
				view.HideProgress();
				cancelTokenSource.Dispose();
				cancelTokenSource = null;
				ApplicationException exc =
					new ApplicationException(string.Format(System.Globalization.CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteGIndexingAPIServiceName) + Environment.NewLine +
											 Environment.NewLine + occurredExc.Message);
				TheApp.Instance.CommonUIHelper.FireApplicationException(exc);
			}
			else
			{
				view.HideProgress();
				cancelTokenSource.Dispose();
				cancelTokenSource = null;
				OnExtraColumnsAdded();

				string msgText = gIndexingAPIColumnsAlreadyThere ? Strings.GIndexingAPIColumnsUpdated : Strings.GIndexingAPIColumnsAdded;
				if (rows == 0)
					msgText += Environment.NewLine + Environment.NewLine + Strings.GIndexingAPINoDataReturned;
				TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, msgText);
			}
		}

		/// <summary>
		/// Sends one index or unindex request and records the outcome as a row. The verdict reads
		/// NotifyTime (Type), or null when no status came back; a null status also selects the
		/// failed message.
		/// </summary>
		public async Task IndexUrlOnGoogle(string url, bool unindex = false)
		{
			// Not guarded by IsAnApiCallInProgress; its token source is its own, so it neither
			// replaces nor clears the one of an inspection or indexing run.
			var cancelTokenSource = new CancellationTokenSource();
			view.ShowProgressMarqueeProcess(true);
			
			GcpCredentials credentials = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials;
			string gcpJsonServiceAccount = credentials.GetJsonServiceAccount(); 
			
			// Ensures the indexing columns exist so the recorded verdict has a column to appear
			// in.
			gIndexingAPIColumnsAlreadyThere = view.AreGIndexingAPIColumnsAlreadyThere();
			if (!gIndexingAPIColumnsAlreadyThere)
			{
				view.AddGIndexingAPIColumns();
			}
			view.AddGIndexingAPIColumnsToUnboundExportableList(gIndexingAPIColumnsAlreadyThere);

			WebmasterToolsService wts = new WebmasterToolsService();
			wts.SetGCPCredentials(-1, null, null, gcpJsonServiceAccount, WebmasterToolsService.CredType.JsonServiceAccount);
			wts.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

			IndexUpdateResponse status = await wts.GoogleAddUpdateIndex(url, cancelTokenSource.Token, unindex);

			GIndexingAPIRow row = new GIndexingAPIRow();
			row.Url = url;
			row.Verdict = status != null ? string.Format("{0} ({1})", status.NotifyTime, status.Type) : null;
			dicGIndexingAPI[url] = row;
			
			if (gIndexingAPIColumnsAlreadyThere || TheApp.Instance.Eto)
			{
				view.DoRefresh();
			}
			view.HideProgress();
			cancelTokenSource.Dispose();
			cancelTokenSource = null;

			string msgText = unindex ?
				(status != null ? Strings.RequestToUnindexUrlsOnGoogleSent : Strings.RequestToUnindexUrlsOnGoogleFailed) :
				(status != null ? Strings.RequestToIndexUrlsOnGoogleSent : Strings.RequestToIndexUrlsOnGoogleFailed);
			TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, msgText);
		}
		/// <summary>
		/// Batch form of IndexUrlOnGoogle: the i-th response is paired with urls[i]. A null list
		/// means the whole request failed; no rows are written and the failed message is shown.
		/// </summary>
		public async Task IndexUrlsOnGoogle(List<string>urls, bool unindex = false)
		{
			var cancelTokenSource = new CancellationTokenSource();
			view.ShowProgressMarqueeProcess(true);

			GcpCredentials credentials = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials;
			string gcpJsonServiceAccount = credentials.GetJsonServiceAccount(); 

			gIndexingAPIColumnsAlreadyThere = view.AreGIndexingAPIColumnsAlreadyThere();
			if (!gIndexingAPIColumnsAlreadyThere)
			{
				view.AddGIndexingAPIColumns();
			}
			view.AddGIndexingAPIColumnsToUnboundExportableList(gIndexingAPIColumnsAlreadyThere);

			WebmasterToolsService wts = new WebmasterToolsService();
			wts.SetGCPCredentials(-1, null, null, gcpJsonServiceAccount, WebmasterToolsService.CredType.JsonServiceAccount);
			wts.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
			List<IndexUpdateResponse> statusResp = await wts.GoogleAddUpdateIndexBatch(urls, cancelTokenSource.Token, unindex);
			if (statusResp != null)
			{
				for (int i = 0; i < statusResp.Count; i++)
				{
					IndexUpdateResponse status = statusResp[i];
					GIndexingAPIRow row = new GIndexingAPIRow();
					string url = urls[i];
					row.Url = url;
					// A null entry inside a non-null list still records the URL, with a null
					// verdict.
					row.Verdict = status != null ? string.Format("{0} ({1})", status.NotifyTime, status.Type) : null;
					dicGIndexingAPI[url] = row;
				}
			}
			if (gIndexingAPIColumnsAlreadyThere || TheApp.Instance.Eto)
			{
				view.DoRefresh();
			}
			view.HideProgress();
			cancelTokenSource.Dispose();
			cancelTokenSource = null;

			string msgText = unindex ?
				(statusResp != null ? Strings.RequestToUnindexUrlsOnGoogleSent : Strings.RequestToUnindexUrlsOnGoogleFailed) :
				(statusResp != null ? Strings.RequestToIndexUrlsOnGoogleSent : Strings.RequestToIndexUrlsOnGoogleFailed);
			TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, msgText);
		}

		/// <summary>
		/// Fetches Bing page traffic on a dedicated background thread and posts the result back to
		/// the UI thread through PostBwt.
		/// </summary>
		public void AddBwtData()
		{
			IEditionMediator editionMediator = IocContainer.GetEditionMediator();
			if (!editionMediator.CanAddBwtSearchTrafficData)
			{
				TheApp.Instance.CommonUIHelper.FireApplicationException(new EditionException());
				return;
			}

			if (IsAnApiCallInProgress)
				return;

			//for Analytics
			TheApp.Instance.RaiseAppEvent(new AppEventArgs() { HitType = AppServiceReference.HitType.ScreenView, ScreenName = "BwtIntegration" });

			string bingApiKey = TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey;

			// With no API key, the user is warned and the preferences dialog opens on the Bing key
			// panel; the key is read again, and the run ends if it is still empty.
			if (string.IsNullOrEmpty(bingApiKey))
			{
				string msg = String.Format(System.Globalization.CultureInfo.CurrentCulture,
					Strings.MessageBodyMaskMissingApiKey, BLStrings.AdmSiteBwtServiceName);

				TheApp.Instance.CommonUIHelper.ShowMessageBoxHand(owner, Strings.MessageTitleWarning, msg);

				TheApp.Instance.Commands.Invoke(new CommandEventArgs(CommandType.Preferences, null, null,
						StartProjectFormController.StartMode.LoadProject, null, null, null, -1)
					{ InitialOptionsForm = OptionsDialogController.PnlForms.BwtKey });

				bingApiKey = TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey;

				if (string.IsNullOrEmpty(bingApiKey))
				{		
					return;
				}
			}

			BL.BWT.SearchTrafficCriteria criteria = view.AskBwtSearchTrafficCriteria(bingApiKey, latestBwtCriteria);

			if (criteria == null)
				return;

			Dictionary<string, PageTrafficInfo> rows = new Dictionary<string, PageTrafficInfo>(StringComparer.InvariantCulture);
			view.ShowProgressMarqueeProcess(false);

			ProxySettings prxSettings = TheApp.Instance.AppState.ProxySettings;

			// Captured on the calling UI thread so the worker can post back to it and keep the
			// same UI culture for resource strings.
			SynchronizationContext syncCtx = SynchronizationContext.Current;
			CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
			Thread bwtThread = new Thread(() =>
			{
				Thread.CurrentThread.CurrentUICulture = culture;
				Exception occurredExc = null;
				try
				{
					// Replaces the empty dictionary; on an exception the empty one remains and
					// occurredExc decides the outcome.
					rows = PageStatsHelper.GetPageStatsList(bingApiKey, prxSettings, criteria);
				}
				catch (Exception exc)
				{
					occurredExc = exc;
				}
				finally
				{
					if (!view.IsUiDisposed && view.IsUiReady)
					{
						//UI thread is not closing so we can invoke it. It's independant from this one
						syncCtx.Post(o => this.PostBwt(rows, criteria, occurredExc), null);
					}
				}
			});
			// A background thread does not keep the process alive if the app exits mid-fetch.
			bwtThread.IsBackground = true;
			bwtThread.Start();
		}

		/// <summary>
		/// Copies the fetched pairs into dicBwtTraffic. Columns and their export registration are
		/// added only when missing, and a refresh runs only when they already existed. The criteria
		/// are kept for the next dialog.
		/// </summary>
		private void PostBwt(Dictionary<string, PageTrafficInfo> rows, BL.BWT.SearchTrafficCriteria criteria, Exception occurredExc)
		{
			if (occurredExc != null)
			{
				prgBarCtrl.Hide();
				ApplicationException exc = new ApplicationException(string.Format(System.Globalization.CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + Environment.NewLine + Environment.NewLine + occurredExc.Message);
				TheApp.Instance.CommonUIHelper.FireApplicationException(exc);
			}
			else
			{
				dicBwtTraffic.Clear();
				foreach (KeyValuePair<string, PageTrafficInfo> kv in rows)
				{
					string key = kv.Key;
					dicBwtTraffic[key] = kv.Value;
				}

				bool columnsAlreadyThere = view.AreBwtColumnsAlreadyThere();
				if (!columnsAlreadyThere)
				{
					view.AddBwtTrafficColumns();
					view.AddBwtColumnsToUnboundExportableList();
				}
				if (columnsAlreadyThere)
				{
					view.DoRefresh();
				}
				//for preset
				latestBwtCriteria = criteria;
				prgBarCtrl.Hide();

				OnExtraColumnsAdded();

				string msgText = columnsAlreadyThere ? Strings.BwtSearchAnalyticsColumnsUpdated : Strings.BwtSearchAnalyticsColumnsAdded;
				if (rows.Count == 0)
					msgText += Environment.NewLine + Environment.NewLine + Strings.GwtSearchAnalyticsNoDataReturned;
				TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, msgText);
			}
		}

		/// <summary>
		/// Handles the progress bar's stop button. It stops a running Moz request, and for
		/// inspection or indexing runs it sets the shared stop flag and cancels the token. All of
		/// this happens under the lock the runs use for their flags.
		/// </summary>
		public void PrgBarWait_Stopped()
		{
			lock (mozRequestLocker)
			{
				if (mozRequest != null)
				{
					mozRequest.StopProcessing();
				}
				if (gscUrlInspectionInProgress)
				{
					this.gscUrlInspectionStopped.Value = true;
					cancelTokenSource.Cancel();
				}
				if (gIndexingAPIInProgress)
				{
					this.gIndexingAPIStopped.Value = true;
					cancelTokenSource.Cancel();
				}		
			}
		}
		/// <summary>
		/// Looks only at the Moz request: a missing request or one whose processing stopped counts
		/// as idle. The unlocked null check skips the lock in the common case, and the check is
		/// repeated inside the lock.
		/// </summary>
		public bool IsAnApiCallInProgress
		{
			get
			{
				if (mozRequest == null)
					return false;
				
				lock (mozRequestLocker)
				{
					if (mozRequest == null)
						return false;
					if (mozRequest.ProcessingStopped)
						return false;
					return true;
				}
			}
		}
		/// <summary>
		/// Starts an asynchronous Moz metrics request for the deduplicated eligible URLs;
		/// completion arrives through OnGetMozscapeDataSuccess or OnGetMozscapeDataError.
		/// </summary>
		public void AddMozscapeData()
		{
			IEditionMediator editionMediator = IocContainer.GetEditionMediator();
			if (!editionMediator.CanAddMozscapeData)
			{
				TheApp.Instance.CommonUIHelper.FireApplicationException(new EditionException());
				return;
			}

			if (IsAnApiCallInProgress)
				return;

			//for Analytics
			TheApp.Instance.RaiseAppEvent(new AppEventArgs() { HitType = AppServiceReference.HitType.ScreenView, ScreenName = "MozscapeIntegration" });

			// A null holder means no usable credentials were obtained, and the method returns
			// silently.
			MozCredentialsHolder credHolder = view.GetMozCredentials();
			if (credHolder == null)
			{
				return;
			}

			List<string> urls = GetCanonicalsForMoz();

			if (urls.Count == 0)
			{
				string msgText = Strings.MozscapeNoUrlEligible;
				TheApp.Instance.CommonUIHelper.ShowMessageBoxWarning(owner, Strings.MessageTitleWarning, msgText);
				return;
			}

			List<UrlMetricsResponseRow> rows = new List<UrlMetricsResponseRow>();

			view.ShowProgressStoppableProcess();

			mozColumnsAlreadyThere = view.AreMozColumnsAlreadyThere();
			if (!mozColumnsAlreadyThere)
			{
				view.AddMozscapeColumns();
			}

			view.AddMozColumnsToUnboundExportableList(mozColumnsAlreadyThere);
			// Raised at once for new columns, because the Moz success path does not raise it.
			if (!mozColumnsAlreadyThere) OnExtraColumnsAdded();

			// Cleared before the request is created so the count checked at success reflects only
			// this run.
			dicMozscape.Clear();
			mozRequest = new UrlMetricsRequest(dicMozscape);
			// Removing before adding keeps at most one subscription of the handler.
			mozRequest.PercentageChanged -= new EventHandler<ProgressionEventArgs>(req_PercentageChanged);
			mozRequest.PercentageChanged += new EventHandler<ProgressionEventArgs>(req_PercentageChanged);
			
			IWebProxy prx = TheApp.Instance.AppState.ProxySettings.GetProxy();
			mozRequest.AddUrlMetric(UrlMetrics.Title)
				.AddUrlMetric(UrlMetrics.HTTPStatusCode)
				.AddUrlMetric(UrlMetrics.OriginalHTTPStatusCode)
				.AddUrlMetric(UrlMetrics.StsHeader)
				.AddUrlMetric(UrlMetrics.SubdomainExternalLinks)
				.AddUrlMetric(UrlMetrics.RootDomainsLinkingToSubdomain)
				.AddUrlMetric(UrlMetrics.RootDomainExternalLinks)
				.AddUrlMetric(UrlMetrics.AllRootDomainsLinkingToRootDomain)
				.ForUrls(urls)
				.PaidAccount(credHolder.ValidationResult == MozCredentialsValidationResult.ProductAPI)
				.UseCache(true)
				.UseProxy(prx)
				.SetCredentials(credHolder.Credentials)
				.OnSuccess(response => OnGetMozscapeDataSuccess(response))
				.OnError(exc => OnGetMozscapeDataError(exc))
				.GetResponse()
				;
		}

		/// <summary>
		/// Returns encoded URLs of eligible rows in first-seen order, without duplicates; it is
		/// empty when there is no provider or no rows.
		/// </summary>
		private List<string> GetCanonicalsForMoz()
		{
			List<string> list = new List<string>();

			if (this.UrlProvider == null) return list;
			IList allrows = view.GetAllItems();
			if(allrows == null || allrows.Count == 0)
			{
				return list;
			}

			Dictionary<string, string> dic = new Dictionary<string, string>(StringComparer.InvariantCulture);
			foreach (object item in allrows)
			{
				if (IsUrlEligibleForMozFunc != null)
				{
					if (!IsUrlEligibleForMozFunc(item))
					{
						continue;
					}
				}

				string canonical = this.UrlProvider.GetItemUrlEncoded(item);
				if (dic.ContainsKey(canonical))
				{
					continue;
				}
				dic[canonical] = canonical;
				list.Add(canonical);
			}
			return list;
		}

		/// <summary>
		/// Builds the inspection list in row order. Each URL must pass the filter, fall after
		/// startUrl when one is given, and map to a verified site. It is skipped when it already
		/// has Json and skipInspected is set, and when it is a duplicate. At most 2000 URLs are
		/// taken per site.
		/// </summary>
		private List<UrlToInspect> GetUrlsToInspect(List<GSite> sites, bool skipInspected, string startUrl, IList urlList)
		{
			List<UrlToInspect> list = new List<UrlToInspect>();

			if (this.UrlProvider == null) return list;

			List<GSite> sitesFixed = sites.OrderByDescending(x => x.Length).ToList();//prioritize longest "startswith" first
			IList allrows = urlList ?? view.GetAllItems();
			if (allrows == null || allrows.Count == 0)
			{
				return list;
			}

			Dictionary<string, string> dic = new Dictionary<string, string>(StringComparer.InvariantCulture);
			Dictionary<string, int> dicNumBysite = new Dictionary<string, int>(StringComparer.InvariantCulture);
			// While true, rows are skipped. If the startUrl row fails the eligibility filter, the
			// comparison is never reached and the list comes back empty.
			bool needToResume = startUrl != null;
			foreach (object item in allrows)
			{
				if (IsUrlEligibleForUrlInspectionFunc != null)
				{
					if (!IsUrlEligibleForUrlInspectionFunc(item))
					{
						continue;
					}
				}

				string canonical = this.UrlProvider.GetItemUrlEncoded(item);
				// Cleared before the skip check, so the startUrl row itself is included.
				if (startUrl != null && startUrl == canonical)
					needToResume = false;
				if (needToResume)
				{
					continue;
				}
				string site = GetSiteUrl(sitesFixed, canonical);
				if (site == null)
				{
					continue;
				}

				if (skipInspected && dicGSCUrlInspection.ContainsKey(canonical))
				{
					// An entry without Json is inspected again even when skipInspected is set.
					if (dicGSCUrlInspection[canonical].Json != null)
					{
						continue;
					}
				}
				if (dic.ContainsKey(canonical))
				{
					continue;
				}
				dic[canonical] = canonical;
				if (!dicNumBysite.ContainsKey(site)) dicNumBysite[site] = 0;
				dicNumBysite[site] += 1;
				// The counter grows before the test, so the first 2000 URLs of a site are kept and
				// the 2001st and later are dropped.
				if (dicNumBysite[site] > 2000)
				{
					continue;
				}
				list.Add(new UrlToInspect() { Url = canonical, Site = site});
			}
			return list;
		}

		/// <summary>
		/// Returns the first site, in the given order, that matches the URL, or null. For sites
		/// starting with sc-domain:, the first 10 characters of the site string are dropped and the
		/// site is returned if the URL contains the rest; otherwise the site is returned when it is
		/// a prefix of the URL.
		/// </summary>
		private string GetSiteUrl(List<GSite> siteUrls, string url)
		{
			foreach (GSite gSite in siteUrls)
			{
				string site = gSite.Url.ToString();
				if (site.StartsWith("sc-domain:"))
				{
					string domain = site.Substring(10);
					if (url.Contains(domain))
						return site;
				}
				else
				{
					if (url.StartsWith(site))
						return site;
				}
			}
			return null;
		}

		/// <summary>
		/// Same filtering and deduplication as GetCanonicalsForMoz, but reads urlList when one is
		/// given and uses the index-status filter.
		/// </summary>
		private List<string> GetUrlsToVerifyIndexStatus(IList urlList = null)
		{
			List<string> list = new List<string>();

			if (this.UrlProvider == null) return list;
			IList allrows = urlList ?? view.GetAllItems();
			if (allrows == null || allrows.Count == 0)
			{
				return list;
			}

			Dictionary<string, string> dic = new Dictionary<string, string>(StringComparer.InvariantCulture);
			foreach (object item in allrows)
			{
				if (IsUrlEligibleForIndexStatusCheckFunc != null)
				{
					if (!IsUrlEligibleForIndexStatusCheckFunc(item))
					{
						continue;
					}
				}
				string canonical = this.UrlProvider.GetItemUrlEncoded(item);
				if (dic.ContainsKey(canonical))
				{
					continue;
				}
				dic[canonical] = canonical;
				list.Add(canonical);
			}
			return list;
		}


		/// <summary>
		/// Shared progress sink for Moz, URL inspection and indexing runs: shows the receiving
		/// message, sets percentage, maximum and value, then invalidates the view.
		/// </summary>
		private void req_PercentageChanged(object sender, ProgressionEventArgs e)
		{
			prgBarCtrl.ShowMessage(BrameVel.WinFormGui.Resources.Strings.ProgressBarReceivingData);
			prgBarCtrl.Percentage = e.Percentage;
			prgBarCtrl.SetMaximum(e.Total);
			prgBarCtrl.SetValue(e.Current);
			view.DoInvalidate();
		}

		/// <summary>
		/// Clearing mozRequest under the lock is what makes IsAnApiCallInProgress false again,
		/// which lets new API calls start and the view close.
		/// </summary>
		private void OnGetMozscapeDataSuccess(UrlMetricsResponse response)
		{
			lock (mozRequestLocker)
			{
				if (mozRequest != null)
				{
					mozRequest.PercentageChanged -= req_PercentageChanged;
					mozRequest = null;
				}
			}
			view.DoRefresh();
			prgBarCtrl.Hide();

			string msgText = mozColumnsAlreadyThere ? Strings.MozscapeColumnsUpdated : Strings.MozscapeColumnsAdded;
			// The count comes from the dictionary the request filled, so zero means no metrics
			// came back.
			if (dicMozscape.Count == 0)
				msgText += Environment.NewLine + Environment.NewLine + Strings.MozscapeNoDataReturned;
			TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, msgText);
		}

		/// <summary>
		/// Releases the request the same way as the success path; the error message comes from the
		/// Moz credentials panel's mapping of the exception.
		/// </summary>
		private void OnGetMozscapeDataError(Exception occurredExc)
		{
			lock (mozRequestLocker)
			{
				if (mozRequest != null)
				{
					mozRequest.PercentageChanged -= req_PercentageChanged;
					mozRequest = null;
				}
			}
			if (occurredExc != null)
			{
				prgBarCtrl.Hide();
				string errMessage = MozCredentialsPanelController.GetErrorMessage(occurredExc);
				string txt = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteMozServiceName);
				ApplicationException exc = new ApplicationException(txt + Environment.NewLine + Environment.NewLine + errMessage);
				TheApp.Instance.CommonUIHelper.FireApplicationException(exc);
			}
		}

		/// <summary>
		/// Virtual so subclasses can change how added columns are announced; raised after each
		/// successful Google or Bing fetch and when Moz columns are first added.
		/// </summary>
		public virtual void OnExtraColumnsAdded()
		{
			EventHandler<EventArgs> handler = ExtraColumnsAdded;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Closing is refused only while a Moz request is active; Google and Bing fetches do not
		/// block it.
		/// </summary>
		public bool CanClose
		{
			get
			{
				return !IsAnApiCallInProgress;
			}
		}
		/// <summary>
		/// Always shows the cannot-close message and returns false.
		/// </summary>
		public bool AfterUserInteractionCanIBeClosed()
		{
			TheApp.Instance.CommonUIHelper.ShowMessageBoxHand(owner, Strings.MessageTitleSorry, Strings.MessageCannotCloseApiCallInProgress);
			return false;
		}

		/// <summary>
		/// Casts the stored view; an implementation that is not an IView throws
		/// InvalidCastException here.
		/// </summary>
		public IView View
		{
			get
			{
				return (IView)view;
			}
		}
	}
}
