/*
 * Runs the GA and GTM suggestions analysis for one stored crawl session and shows the results in a
 * tab. SetStartingData stores the session. PrepareData then loads its pages, runs
 * GASuggestions.Compute on the edition-filtered list while relaying progress, and announces any
 * bot pages. LoadUIOnDataReady reads the finished gaSugg to bind the summary, breakdown and
 * per-code tables, and raises CountsComputed. Stop, abort and node selection all go through the
 * same gaSugg instance, so each of them does nothing until PrepareData has created it.
 */
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using System.Linq;

using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Folder;
using BrameVel.Spider.Statistics;
using BrameVel.Spider.DB.Repositories;
using BrameVel.WinFormGui.Configurator;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Enums;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Reporting;
using BrameVel.WinFormGui.Resources;


namespace BrameVel.WinFormGui.Forms
{
	public class GASuggestionsFormController : TabFormController, IController, ICloseController, IRobotsTxtFounder, IPageNodeSelector, IPageSingleSerpPreviewFeeder, IPageAssetsFeeder, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IExportable
	{
		/// <summary>
		/// Set to null by CloseForm, which is why LoadUIOnDataReady checks it before touching the
		/// form.
		/// </summary>
		private IGASuggestionsFormView view;
		private CrawlingSession crawlSession;
		private GASuggestions gaSugg;
		/// <summary>
		/// Both are filled in PrepareData: totItems is the size of the edition-filtered page list,
		/// not of the whole session.
		/// </summary>
		private int totItems, totHttpRequests;
		/// <summary>
		/// One descriptor per suggestion category, filled by BuildReportList and read when the
		/// summary is built.
		/// </summary>
		private List<RepDescr<GASuggEnum>> reports = new List<RepDescr<GASuggEnum>>();

		public GASuggestionsFormController(IGASuggestionsFormView view)
			: base(view)
		{
			this.view = view;
			// Stopping is forwarded to gaSugg, which is null until PrepareData runs, so an early
			// stop request is ignored.
			this.CanStopProcessing = true;
			this.ProcessingStopped += (s, e)
				=>
				{
					if(this.gaSugg != null)
					{
						this.gaSugg.StopProcessing();
					}
				};
		}

		/// <summary>
		/// The method groups such as gaSugg.ListMissingCode bind to the current gaSugg instance, so
		/// this must run after PrepareData has created it. Each call appends seven more entries
		/// without clearing the list. MultipleCode, NoGaAndNoGtm and BothGaAndGtm get the Warning
		/// level; the rest keep the enum's default.
		/// </summary>
		public void BuildReportList()
		{
			var getWrapperFunc = new Func<GASuggEnum, ITabPageAdapter>(view.GetTabWrapper);

			reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.MissingCode, getWrapperFunc, default(EnumAlertLevel), this.gaSugg.ListMissingCode, null) { SuggGridP = view.GetSuggGridMissingGACode(), Text = Strings.GASuggestionsPagesMissingGACode });
			reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.RepeatedCode, getWrapperFunc, default(EnumAlertLevel), this.gaSugg.ListRepeatedCode, null) { SuggGridP = view.GetSuggGridRepeatedGACode(), Text = Strings.GASuggestionsPagesWithRepeatedGACode });
			reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.MultipleCode, getWrapperFunc, EnumAlertLevel.Warning, this.gaSugg.ListMultipleCodes, null) { SuggGridP = view.GetSuggGridMultipleGACode(), Text = Strings.GASuggestionsPagesWithMultipleGACodes });
			reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.SynchScript, getWrapperFunc, default(EnumAlertLevel), this.gaSugg.ListSynchScript, null) { SuggGridP = view.GetSuggGridHavingSynchScript(), Text = Strings.GASuggestionsPagesWithSynchronousScript });
			reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.UrchinCode, getWrapperFunc, default(EnumAlertLevel), this.gaSugg.ListUrchinCode, null) { SuggGridP = view.GetSuggGridHavingUrchinCode(), Text = Strings.GASuggestionsPagesWithOldUrchinCode });
			reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.NoGaAndNoGtm, getWrapperFunc, EnumAlertLevel.Warning, this.gaSugg.ListNoGaAndNoGtm, null) { SuggGridP = view.GetSuggGridNoGaAndNoGtm(), Text = Strings.GASuggestionsPagesWithNoGaAndNoGtm });
			reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.BothGaAndGtm, getWrapperFunc, EnumAlertLevel.Warning, this.gaSugg.ListBothGaAndGtm, null) { SuggGridP = view.GetSuggGridBothGaAndGtm(), Text = Strings.GASuggestionsPagesWithBothGaAndGtm });
		}

		#region SessionChanged event

		public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

		#endregion

		#region ICrawlSessionViewer Members

		/// <summary>
		/// La sessione di pagine ottenute tramite la scansione
		/// </summary>
		public CrawlingSession CrawlSession
		{
			get { return this.crawlSession; }
		}

		public ISiteCrawler Crawler
		{
			get { return null; }
		}

		CrawlingSession ICrawlSessionViewer.CrawlSession
		{
			get { return this.CrawlSession; }
		}

		ISiteCrawler ICrawlSessionViewer.Crawler
		{
			get { return this.Crawler; }
		}
		#endregion

		#region "IActivable Members"

		public event EventHandler<CrawlCountsEventArgs> CountsComputed;
		protected void OnCountsComputed(CrawlCountsEventArgs e)
		{
			var handler = this.CountsComputed;
			if(handler != null)
			{
				// The handlers run synchronously on the caller's thread, one after another.
				handler(this, e);
			}
		}

		//- ShouldIBeActivated: questo metodo viene invocato dell'app quando si cerca di attivare un form. 
		//- Il compito è di determinare se si tratta del form corretto basandosi sul parametro passato.
		//- Si può passare qualunque tipo, l'importante è che prima si faccia il casting
		public bool ShouldIBeActivated(object parameter)
		{
			// Matching is by reference, so another CrawlingSession object with the same data does
			// not activate this form.
			return object.ReferenceEquals(this.crawlSession, parameter);
		}

		#endregion //"IActivable Members"

		public override void SetStartingData(object data)
		{
			// The cast throws InvalidCastException for anything other than a CrawlingSession,
			// before the base class sees the data.
			this.crawlSession = (CrawlingSession)data;
			base.SetStartingData(data);
		}

		public override void SetSpecializedLocalText()
		{
			string txt = GetSpecializedLocalText(crawlSession);
			this.view.TabTitle = txt;
			base.SetSpecializedLocalText();
		}

		public static string GetSpecializedLocalText(CrawlingSession crawlSession)
		{
			var sessionName = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);

			var maskTitle = Strings.TitleGASuggestionsMask;
			// The mask receives the domain as argument 0 and the UI form of the session name as
			// argument 1.
			var txt = string.Format(CultureInfo.CurrentCulture, maskTitle, crawlSession.Domain, sessionName);
			return txt;
		}

		protected override void PrepareData()
		{
			if (this.crawlSession != null)
			{
				SessionData pagList = LoadSessionPagesFromDB(crawlSession);

				// Only the edition-filtered pages are analysed, and this count becomes totItems,
				// the "out of Y" figure shown later.
				var filteredList = pagList.EditionFilteredPagesList;

				this.totItems = filteredList.Count;
				this.totHttpRequests = pagList.TotHttpRequests;

				this.gaSugg = new GASuggestions();
				// Progress from the analysis goes into the base class's processing handler, so the
				// view's progress display follows Compute.
				this.gaSugg.PercentageChanged += this.Processing_PercentageChanged;
				this.UseComputedProcessingEvents = true;
				try
				{
					this.OnDataProcessing(EventArgs.Empty);
					// Any failure is rethrown as ComputeReportException carrying the base URI and
					// page count, so the error report shows which session failed.
					this.gaSugg.Compute(filteredList);
				}
				catch (Exception ex)// cath exceptions from worker thread only to rethrow them with some extra-info
				{
					throw new ComputeReportException(ex) { BaseUri = crawlSession.BaseUri, TotPages = this.totItems };
				}
				finally
				{
					//dato che Compute puo' anche lanciare eccezioni la notifica di fine processing la facciamo nel finally
					this.OnDataProcessed(EventArgs.Empty);
				}

				// Listeners are told about bot pages only when some were found, so an empty or
				// null list raises nothing.
				if(this.gaSugg.BotPages != null && this.gaSugg.BotPages.Count != 0)
				{
					OnRobotsTxtsFound(new CrawledPageListEventArgs(this.gaSugg.BotPages));
				}
			}

			base.PrepareData();
		}

		public void Abort()
		{
			if (this.gaSugg != null)
			{
				// Does nothing if PrepareData has not yet created the analysis.
				this.gaSugg.Abort();
			}
		}

		protected override void LoadUIOnDataReady()
		{
			// The form may have been closed or disposed while data was being prepared in the
			// background, so no binding is attempted then.
			if (this.view == null || this.view.IsFormDisposed)
			{
				return;
			}
			if (this.view.Aborted)
			{
				return;
			}

			this.BuildReportList();

			var p = new ExportContext() { ReportName = this.CalculateExportName(Strings.ExportGASuggestions, this.crawlSession) };

			var filteredPages = this.gaSugg.ValidPages;
			var builder = view.GetSummaryItemBuilder();
			var summaryList = RepDescr<GASuggEnum>.GetSummaryList(this.reports, filteredPages, this.totItems, this.crawlSession, builder);
			view.BindSummary(p, summaryList);


			// The same BreakDown counters feed both the table and the chart, so they always agree.
			var breakDownList = GetBreakDownList(gaSugg.BreakDown);
			view.BindBreakDown(breakDownList);
			view.GraphBreakDown(gaSugg.BreakDown);

			// GA codes come first, then GTM codes, each group sorted by page count from high to
			// low; for example GA counts 3 and 7 and a GTM count 9 give the order 7, 3, 9.
			List<CodeCounter> lst = new List<CodeCounter>();
			List<CodeCounter> tmpLst = new List<CodeCounter>();

			//ga
			foreach(var code in this.gaSugg.DicGACodes.Keys)
			{
				tmpLst.Add(new CodeCounter() { Code = code, Count = this.gaSugg.DicGACodes[code].Count, CodeType = CodeCounter.EnumCodeType.GA });
			}
			// The comparison is reversed (y against x) to get descending order. List.Sort is not
			// stable, so codes with equal counts may come out in any order.
			tmpLst.Sort((x, y) => y.Count.CompareTo(x.Count));
			lst.AddRange(tmpLst);

			//gmt
			tmpLst = new List<CodeCounter>();
			foreach(var code in this.gaSugg.DicGmtCodes.Keys)
			{
				tmpLst.Add(new CodeCounter() { Code = code, Count = this.gaSugg.DicGmtCodes[code].Count, CodeType = CodeCounter.EnumCodeType.GTM });
			}
			tmpLst.Sort((x, y) => y.Count.CompareTo(x.Count));
			lst.AddRange(tmpLst);

			ExportContext p2 = new ExportContext() { ReportName = this.CalculateExportName(Strings.ExportGASuggestions, this.crawlSession) };
			view.BindCodes(lst, p2);

			// The analysed figure is the same ValidPages value given to the summary, and the total
			// is the edition-filtered count from PrepareData.
			string filterText = string.Format(CultureInfo.CurrentCulture, Strings.PerfSuggestionsAnalyzedXOutOfY, this.gaSugg.ValidPages, this.totItems);
			this.OnCountsComputed(new CrawlCountsEventArgs() { Items = this.totItems, Requests = this.totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = filterText });


			base.LoadUIOnDataReady();
		}




		/// <summary>
		/// Returns five rows in fixed order: non-HTML, truncated, empty, HTML, then total. Each
		/// label is a lambda, so the resource string is read when it is displayed rather than when
		/// the list is built.
		/// </summary>
		internal static List<BreakDownDescriptor> GetBreakDownList(CountersBreakDownGA breakDown)
		{
			var lst = new List<BreakDownDescriptor>(
				new[] {
						new BreakDownDescriptor { Value = breakDown.NonHtmlItems, DescrFunc = () => Strings.GASuggBreakdownNonHtmlItems },
						new BreakDownDescriptor { Value = breakDown.TruncatedItems, DescrFunc = () => Strings.GASuggBreakdownTruncatedItems },
						new BreakDownDescriptor { Value = breakDown.EmptyItems, DescrFunc = () => Strings.GASuggBreakdownEmptyItems },
						new BreakDownDescriptor { Value = breakDown.HtmlItems, DescrFunc = () => Strings.GASuggBreakdownHtmlItems },
						new BreakDownDescriptor { Value = breakDown.TotalItems, DescrFunc = () => Strings.GASuggBreakdownTotalItems }
					}
				);
			return lst;
		}



		#region IPageNodeSelector Members

		public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
		{
			var handler = this.PageNodeSelected;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

		public void SelectNode(CrawledPage page)
		{

		}

		/// <summary>
		/// Finds the page by the URI's string form in the bot-page dictionary. A null URI, an
		/// unready analysis or an unknown key all return silently without raising PageNodeSelected.
		/// </summary>
		public void SelectNode(System.Uri uri)
		{
			if (uri == null)
			{
				return;
			}

			// "gaSugg" could not be ready if the user very quickly double-click the report to open...
			if (gaSugg == null || gaSugg.BotPagesDic == null)
			{
				return;
			}

			CrawledPage page;
			if (gaSugg.BotPagesDic.TryGetValue(uri.ToString(), out page))
			{
				// The controller, not the original sender, is passed as the sender here.
				this.OnPageNodeSelected(this, new CrawledPageEventArgs(page, null));
			}
		}
		#endregion IPageNodeSelector Members







		#region IRobotsTxtFounder
		/// <summary>
		/// Raised from PrepareData only, with the bot pages gathered by the analysis.
		/// </summary>
		public event EventHandler<Spider.Events.CrawledPageListEventArgs> BotPageFound;

		protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
		{
			var handler = this.BotPageFound;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion IRobotsTxtFounder

		
		#region Implementazione di "ICloseController"

		/// <summary>
		/// The order matters: the view is closed and disposed before the reference is cleared. The
		/// null view makes a later LoadUIOnDataReady return early, and only then is the controller
		/// disposed.
		/// </summary>
		public void CloseForm()
		{
			this.view.CloseForm();
			this.view.DisposeForm();
			this.view = null;

			this.Dispose(true);
		}

		public void OnFormClosed()
		{
		}

		#endregion

		#region IController in TabFormController

		public IView View
		{
			get { return this.view; }
		}
		#endregion IController in TabFormController
	}

	/// <summary>
	/// One row of the codes table: a tracking code, the number of entries recorded for it in
	/// DicGACodes or DicGmtCodes, and which of the two dictionaries it came from.
	/// </summary>
	public class CodeCounter
	{
		public enum EnumCodeType { GA, GTM }
		public string Code { get; set; }
		public int Count { get; set; }
		public EnumCodeType CodeType { get; set; }
	}

	#region exception classes
	/// <summary>
	/// Wraps a failure while building a filtered page list, keeping the cause as the inner
	/// exception.
	/// </summary>
	public class GetFilteredListException : Exception
	{
		public GetFilteredListException(Exception innerException)
			: base("Exception getting filtered list", innerException)
		{
		}
	}

	/// <summary>
	/// Wraps a failure while building a URL list, keeping the cause as the inner exception.
	/// </summary>
	public class GetUrlListException : Exception
	{
		public GetUrlListException(Exception innerException)
			: base("Exception getting url list", innerException)
		{
		}
	}
	#endregion
}
