/*
 * Drives the HTML suggestions report tab for one crawl session. SetStartingData supplies the
 * session. PrepareData then loads the session's filtered pages, sets up a fresh HtmlSuggestions
 * calculator with measurers from the view and limits from the application state, and runs it.
 * LoadUIOnDataReady then builds one report descriptor per check and binds the summary and
 * breakdown to the view. It also writes each tree's criteria caption and raises the count and
 * histogram events. The constructor wires the view's suggestion trees and grids before any data
 * exists, and CloseForm detaches the view.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Controls;
using BrameVel.Spider.DB;
using StructureMap;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Forms
{
	public class HtmlSuggestionsFormController : TabFormController, IController, ICloseController, IHistogramSource, IPageNodeSelector, IPageSingleSerpPreviewFeeder, IHeadingsFeeder, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IExportable
	{
		IHtmlSuggestionsFormView view;

		CrawlingSession crawlSession;
		HtmlSuggestions htmlSugg;

		/// <summary>
		/// Number of pages left after the edition filter, set in PrepareData. It is used as the
		/// total in the summary and in the "analyzed X out of Y" text.
		/// </summary>
		private int totItems;

		/// <summary>
		/// Taken from the loaded session data and reported only through CountsComputed.
		/// </summary>
		private int totHttpRequests;

		public BrameVel.BL.HtmlSuggestions HtmlSugg
		{
			get { return htmlSugg; }
		}

		public List<RepDescr<HtmlSuggEnum>> Reports
		{
			get { return reports; }
		}
		/// <summary>
		/// Filled by BuildReportList after the calculator has run, because each descriptor captures
		/// the calculator's collections. It is then sorted with the view's comparer.
		/// </summary>
		List<RepDescr<HtmlSuggEnum>> reports = new List<RepDescr<HtmlSuggEnum>>();

		public HtmlSuggestionsFormController(IHtmlSuggestionsFormView view)
			: base(view)
		{
			this.view = view;

			SuggestionTreeController ctlWideTitle = view.GetSuggTreeWideTitles();
			SuggestionTreeController ctlLongDescr = view.GetSuggTreeTooManyWords();
			SuggestionTreeController ctlTruncatedDescr = view.GetSuggTreeTruncatedDescrs();

			// The too-many-words tree is held in the variable named ctlLongDescr. It gets the same
			// pixel measurer as the wide-titles tree, and the truncated-descriptions tree measures
			// fitting lines instead.
			ctlWideTitle.PixelMeasurer = GetPixelsWidth;
			ctlLongDescr.PixelMeasurer = GetPixelsWidth;
			ctlTruncatedDescr.FittingLinesMeasurer = GetDescrFittingLines;

			SuggestionGridPController ctlMissingTitle = view.GetSuggGridMissingTitle();
			SuggestionGridPController ctlMissingDescr = view.GetSuggGridMissingDescr();
			SuggestionGridPController ctlMissingH1 = view.GetSuggGridMissingH1();

			// Each missing-value grid shows the other fields. The missing-title grid shows
			// descriptions only, the missing-description grid shows titles only, and the
			// missing-H1 grid shows both.
			ctlMissingTitle.ShowDescription = true;
			ctlMissingTitle.ShowTitle = false;

			ctlMissingDescr.ShowDescription = false;
			ctlMissingDescr.ShowTitle = true;

			ctlMissingH1.ShowDescription = true;
			ctlMissingH1.ShowTitle = true;
		}

		public CrawlingSession CrawlSession
		{
			get { return crawlSession; }
		}

		public ISiteCrawler Crawler
		{
			// Always null, so ICrawlSessionViewer callers receive no crawler from this controller.
			get { return null; }
		}

		CrawlingSession ICrawlSessionViewer.CrawlSession
		{
			get { return CrawlSession; }
		}

		ISiteCrawler ICrawlSessionViewer.Crawler
		{
			get { return Crawler; }
		}

		public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

		public event EventHandler<CrawlCountsEventArgs> CountsComputed;

		protected void OnCountsComputed(CrawlCountsEventArgs e)
		{
			// Delegate BeginInvoke queues the handlers on a thread-pool thread. The caller does
			// not wait, and the handlers run off the UI thread.
			EventHandler<CrawlCountsEventArgs> handler = CountsComputed;
			if(handler != null)
				handler.BeginInvoke(this, e, null, null);
		}

		void BuildReportList()
		{
			// Builds one descriptor per check in a fixed order that is later re-sorted by the
			// view's comparer. Grid reports pass a page list. Tree reports pass null for that list
			// and a dictionary of grouped pages instead. Short and long titles share the
			// title-characters histogram, and short and long descriptions share the
			// description-characters histogram. Must run after PrepareData, because it reads
			// htmlSugg.
			reports.Clear();
			Func<HtmlSuggEnum, ITabPageAdapter> funcForTabWrapper = view.GetTabWrapper;

			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MissingTitle, funcForTabWrapper, EnumAlertLevel.Info, htmlSugg.PagesMissingTitle)
			{
				SuggGridP = view.GetSuggGridMissingTitle(),
				Text = Strings.HtmlSuggestionsPagesMissingTitleTag,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MissingDescr, funcForTabWrapper, EnumAlertLevel.Info, htmlSugg.PagesMissingDescr)
			{
				SuggGridP = view.GetSuggGridMissingDescr(),
				Text = Strings.HtmlSuggestionsPagesMissingMetaDescriptionTag,
			});

			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TitleDupes, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicTitleDupes)
			{
				SuggTree = view.GetSuggTreeTitleDupes(),
				DupValueName = () => LocStrings.DisplayNameTitle + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TitleDupesCan, funcForTabWrapper, EnumAlertLevel.Info, null, htmlSugg.DicTitleDupesCan)
			{
				SuggTree = view.GetSuggTreeTitleDupesCan(),
				DupValueName = () => LocStrings.DisplayNameTitle + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.ShortTitles, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicShortTitles)
			{
				HistoBucket = htmlSugg.BucketsCollTitleChars,
				HistoBucketTitle = () => Strings.HtmlSuggTitleLength,
				SuggTree = view.GetSuggTreeShortTitles(),
				DupValueName = () => LocStrings.DisplayNameTitle + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.LongTitles, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicLongTitles)
			{
				HistoBucket = htmlSugg.BucketsCollTitleChars,
				HistoBucketTitle = () => Strings.HtmlSuggTitleLength,
				SuggTree = view.GetSuggTreeLongTitles(),
				DupValueName = () => LocStrings.DisplayNameTitle + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.NonInfoTitles, funcForTabWrapper, EnumAlertLevel.Info, null, htmlSugg.DicTitleNonInformative)
			{
				SuggTree = view.GetSuggTreeNonInfoTitles(),
				DupValueName = () => LocStrings.DisplayNameTitle + " / " + LocStrings.ColumnName_PageURL,
			});

			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.DescrDupes, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicDescrDupes)
			{
				SuggTree = view.GetSuggTreeDescrDupes(),
				DupValueName = () => LocStrings.DisplayNameMetaDescription + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.DescrDupesCan, funcForTabWrapper, EnumAlertLevel.Info, null, htmlSugg.DicDescrDupesCan)
			{
				SuggTree = view.GetSuggTreeDescrDupesCan(),
				DupValueName = () => LocStrings.DisplayNameMetaDescription + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.ShortDescrs, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicShortDescrs)
			{
				HistoBucket = htmlSugg.BucketsCollDescriptionChars,
				HistoBucketTitle = () => Strings.HtmlSuggDescriptionsLength,
				SuggTree = view.GetSuggTreeShortDescrs(),
				DupValueName = () => LocStrings.DisplayNameMetaDescription + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.LongDescrs, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicLongDescrs)
			{
				HistoBucket = htmlSugg.BucketsCollDescriptionChars,
				HistoBucketTitle = () => Strings.HtmlSuggDescriptionsLength,
				SuggTree = view.GetSuggTreeLongDescrs(),
				DupValueName = () => LocStrings.DisplayNameMetaDescription + " / " + LocStrings.ColumnName_PageURL,
			});

			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TruncatedTitles, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicWideTitles)
			{
				HistoBucket = htmlSugg.BucketsCollTitlePixels,
				HistoBucketTitle = () => Strings.HtmlSuggTitleWidth,
				SuggTree = view.GetSuggTreeWideTitles(),
				DupValueName = () => LocStrings.DisplayNameTitle + " / " + LocStrings.ColumnName_PageURL,
			});

			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TooManyWords, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicTitleTooManyWords)
			{
				HistoBucket = htmlSugg.BucketsCollTitleWords,
				HistoBucketTitle = () => Strings.HtmlSuggTitleWords,
				SuggTree = view.GetSuggTreeTooManyWords(),
				DupValueName = () => LocStrings.DisplayNameTitle + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TruncatedDescrs, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.DicTruncatedDescrs)
			{
				HistoBucket = htmlSugg.BucketsCollDescriptionLines,
				HistoBucketTitle = () => Strings.HtmlSuggDescriptionLines,
				SuggTree = view.GetSuggTreeTruncatedDescrs(),
				DupValueName = () => LocStrings.DisplayNameMetaDescription + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MissingFirstH1, funcForTabWrapper, EnumAlertLevel.Info, htmlSugg.PagesMissing1stH1)
			{
				SuggGridP = view.GetSuggGridMissingH1(),
				Text = Strings.HtmlSuggestionsPagesMissingH1Tag,
			});
			// The only grid report that carries a histogram and criteria text; its CriteriaLimit
			// of 1 goes with that text.
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MultipleH1, funcForTabWrapper, EnumAlertLevel.Warning, htmlSugg.PagesWithMultipleH1)
			{
				HistoBucket = htmlSugg.BucketsCollMultipleH1,
				HistoBucketTitle = () => LocStrings.DescriptionH1Nr,
				SuggGrid = view.GetSuggGridMultipleH1(),
				Text = Strings.HtmlSuggestionsPagesWithMultipleH1Tags,
				CriteriaText = Strings.HtmlSuggestionsCriteriaMultipleH1Tags,
				CriteriaLimit = 1,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.FirstH1Dupes, funcForTabWrapper, EnumAlertLevel.Warning, null, htmlSugg.Dic1stH1Dupes)
			{
				SuggTree = view.GetSuggTreeFirstH1Dupes(),
				DupValueName = () => LocStrings.DisplayNameFirstH1 + " / " + LocStrings.ColumnName_PageURL,
			});
			reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.FirstH1DupesCan, funcForTabWrapper, EnumAlertLevel.Info, null, htmlSugg.Dic1stH1DupesCan)
			{
				SuggTree = view.GetSuggTreeFirstH1DupesCan(),
				DupValueName = () => LocStrings.DisplayNameFirstH1 + " / " + LocStrings.ColumnName_PageURL,
			});
		}

		public bool ShouldIBeActivated(object parameter)
		{
			// Reference comparison: the tab matches only the same CrawlingSession instance it was
			// started with, not an equal copy.
			return crawlSession == parameter;
		}

		public override void SetStartingData(object data)
		{
			// The cast throws InvalidCastException for any other type. Null is accepted and leaves
			// PrepareData with nothing to compute.
			crawlSession = (CrawlingSession)data;

			base.SetStartingData(data);
		}

		public override void SetSpecializedLocalText()
		{
			string tabTitle = GetSpecializedLocalText(crawlSession);
			view.TabTitle = tabTitle;

			base.SetSpecializedLocalText();
		}

		public static string GetSpecializedLocalText(CrawlingSession crawlSession)
		{
			// Static, so a title can be built without an instance. The mask receives the domain as
			// argument 0 and the UI session name as argument 1.
			string sessionName = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);

			string mask = Strings.TitleHtmlSuggestionsMask;

			string tabTitle = string.Format(CultureInfo.CurrentCulture, mask, crawlSession.Domain, sessionName);
			return tabTitle;
		}

		protected override void PrepareData()
		{
			// Loading and analysis happen only when a session is set; the base PrepareData always
			// runs.
			if(crawlSession != null)
			{
				SessionData sd = LoadSessionPagesFromDB(crawlSession);
				ICollection<CrawledPage> pages = sd.EditionFilteredPagesList;

				this.totItems = pages.Count;
				this.totHttpRequests = sd.TotHttpRequests;
				// A new calculator for every run, so results from a previous PrepareData are never
				// mixed in.
				htmlSugg = new HtmlSuggestions();
				htmlSugg.PixelMeasurer = GetPixelsWidth;
				htmlSugg.FittingLinesMeasurer = this.GetDescrFittingLines;

				AppState state = TheApp.Instance.AppState;
				// Limits come from the shared application state at preparation time. Later changes
				// there do not affect results already computed.
				htmlSugg.CriteriaTitleMinChars = state.HtmlCriteriaTitleMinChars;
				htmlSugg.CriteriaDescriptionMinChars = state.HtmlCriteriaDescriptionMinChars;
				htmlSugg.CriteriaTitleMaxChars = state.HtmlCriteriaTitleMaxChars;
				htmlSugg.CriteriaDescriptionMaxChars = state.HtmlCriteriaDescriptionMaxChars;
				htmlSugg.CriteriaTitleMaxPixels = state.HtmlCriteriaTitleMaxPixels;
				htmlSugg.CriteriaTitleMaxWords = state.HtmlCriteriaTitleMaxWords;

				// Calculator progress is forwarded to the base progress handler.
				htmlSugg.PercentageChanged += new EventHandler<ProgressionEventArgs>(Processing_PercentageChanged);
				UseComputedProcessingEvents = true;
				try
				{
					try
					{
						OnDataProcessing(EventArgs.Empty);
						htmlSugg.Compute(pages);
					}
					catch(Exception ex)
					{
						ComputeReportException exc = new ComputeReportException(ex);
						exc.BaseUri = this.crawlSession.BaseUri;
						exc.TotPages = this.totItems;
						throw exc;
					}
				}
				finally
				{
					OnDataProcessed(EventArgs.Empty);
				}
			}

			base.PrepareData();
		}

		public void Abort()
		{
			// Does nothing before PrepareData has created the calculator.
			if(htmlSugg != null)
				htmlSugg.Abort();
		}

		/// <summary>
		/// Both measurers delegate to the view and depend on it being set. Once CloseForm has
		/// cleared it, a call would throw NullReferenceException.
		/// </summary>
		private int GetPixelsWidth(string text)
		{
			return view.GetPixelsWidth(text);
		}

		private int GetDescrFittingLines(string text)
		{
			return view.GetDescrFittingLines(text);
		}

		protected override void LoadUIOnDataReady()
		{
			// Returns early when the view is gone or disposed, or when processing was aborted, so
			// no report is built or bound.
			if(this.view == null || view.IsFormDisposed)
				return;
			if(view.Aborted)
				return;

			this.BuildReportList();
			reports.Sort(view.myComp);

			ExportContext ec = new ExportContext()
			{
				ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportHtmlSuggestions, crawlSession)
			};

			// ValidPages is the number of pages the calculator analysed. For example, 80 valid out
			// of 100 filtered pages gives the summary and the counts text 80 and 100.
			int validPages = htmlSugg.ValidPages;
			ISuggestionSummaryItemBuilder builder = view.GetSummaryItemBuilder();
			List<ISuggestionSummaryItem> summary = RepDescr<HtmlSuggEnum>.GetSummaryList(reports, validPages, totItems, crawlSession, builder);

			view.BindSummary(ec, summary);

			List<BreakDownDescriptor> breakDown = GetBreakDownList(htmlSugg.BreakDown);

			view.BindBreakDown(breakDown);
			view.GraphBreakDown(htmlSugg.BreakDown);

			// Each tree caption is its mask formatted with the limit actually used. For example, a
			// CriteriaTitleMinChars of 30 is written into the min-chars mask of the short-titles
			// tree.
			SetCriteriaFields(view.GetSuggTreeShortTitles(), Strings.HtmlSuggestionsCriteriaMinChars, htmlSugg.CriteriaTitleMinChars);
			SetCriteriaFields(view.GetSuggTreeShortDescrs(), Strings.HtmlSuggestionsCriteriaMinChars, htmlSugg.CriteriaDescriptionMinChars);

			SetCriteriaFields(view.GetSuggTreeLongTitles(), Strings.HtmlSuggestionsCriteriaMaxChars, htmlSugg.CriteriaTitleMaxChars);
			SetCriteriaFields(view.GetSuggTreeLongDescrs(), Strings.HtmlSuggestionsCriteriaMaxChars, htmlSugg.CriteriaDescriptionMaxChars);

			SetCriteriaFields(view.GetSuggTreeWideTitles(), Strings.HtmlSuggestionsCriteriaMaxPixels, htmlSugg.CriteriaTitleMaxPixels);

			SetCriteriaFields(view.GetSuggTreeTooManyWords(), Strings.HtmlSuggestionsCriteriaMaxWords, htmlSugg.CriteriaTitleMaxWords);

			// CriteriaDescrMaxLines is not assigned from AppState in PrepareData, so the caption
			// shows the calculator's own value.
			SetCriteriaFields(view.GetSuggTreeTruncatedDescrs(), Strings.HtmlSuggestionsCriteriaMaxLines, htmlSugg.CriteriaDescrMaxLines);

			string filterText = string.Format(CultureInfo.CurrentCulture, Strings.PerfSuggestionsAnalyzedXOutOfY, htmlSugg.ValidPages, totItems);
			// Items and Requests come from the loaded pages, while Pages is the session's
			// fetched-URL count.
			OnCountsComputed(new CrawlCountsEventArgs()
			{
				Items = totItems,
				Requests = totHttpRequests,
				Pages = crawlSession.FetchedUrls,
				FilterText = filterText,
			});

			// The title pixel-width histogram is the one published to histogram listeners when the
			// data is ready.
			var histo = htmlSugg.BucketsCollTitlePixels;
			ItemEventArgs<HistoBucketCollection<CrawledPage>> evt = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(histo);
			this.OnHistographSourceChanged(this, evt);

			base.LoadUIOnDataReady();
		}

		private static void SetCriteriaFields(SuggestionTreeController suggestionTree, string mask, int limit)
		{
			// The limit is formatted with the current culture, so digit grouping follows the UI
			// locale.
			suggestionTree.SetCriteriaFields(String.Format(CultureInfo.CurrentCulture, mask, limit));
		}

		internal static List<BreakDownDescriptor> GetBreakDownList(CountersBreakDown breakDown)
		{
			// List order is the display order, with TotalItems last. Each text is read through a
			// lambda when displayed, so it follows the UI culture in effect at that time.
			List<BreakDownDescriptor> list = new List<BreakDownDescriptor>();
			list.Add(new BreakDownDescriptor(){ Value = breakDown.NonHtmlItems, DescrFunc = () => Strings.HtmlSuggBreakdownNonHtmlItems  });
			list.Add(new BreakDownDescriptor(){ Value = breakDown.NoIndexItems, DescrFunc = () => Strings.HtmlSuggBreakdownNoIndexItems  });
			list.Add(new BreakDownDescriptor(){ Value = breakDown.CanonicalItems, DescrFunc = () => Strings.HtmlSuggBreakdownCanonicalItems  });
			list.Add(new BreakDownDescriptor(){ Value = breakDown.NonCanonicalItems, DescrFunc = () => Strings.HtmlSuggBreakdownNonCanonicalItems });
			list.Add(new BreakDownDescriptor(){ Value = breakDown.HtmlItems, DescrFunc = () => Strings.HtmlSuggBreakdownHtmlItems });
			list.Add(new BreakDownDescriptor(){ Value = breakDown.TotalItems, DescrFunc = () => Strings.HtmlSuggBreakdownTotalItems });
			return list;
		}

		#region efforts toward aggregation with performanceformcontroller

		public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
		{
			// Raised synchronously on the caller's thread, unlike CountsComputed.
			EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> handler = this.HistographSourceChanged;
			if(handler != null) handler(sender, e);
		}

		public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

		public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
		{
			EventHandler<CrawledPageEventArgs> handler = this.PageNodeSelected;
			if(handler != null) handler(sender, e);
		}

		public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

		#endregion

		#region Implements ICloseController

		/// <summary>
		/// Node selection requests are ignored by this report.
		/// </summary>
		public void SelectNode(CrawledPage page) { }
		public void SelectNode(Uri uri) { }

		/// <summary>
		/// Invoked by the ICloseController when the control must be closed and disposed.
		/// </summary>
		public new void CloseForm()
		{
			// The view is closed and disposed while still referenced. Then the reference is
			// cleared, so a late LoadUIOnDataReady returns early. Finally the base resources are
			// released.
			view.CloseForm();
			view.DisposeForm();

			this.view = null;
			base.Dispose(true);
		}

		public void OnFormClosed()
		{
		}

		/// <summary>
		/// Gets the UI view.
		/// </summary>
		public new IView View
		{
			get { return view; }
		}

		internal void RaiseVSSHelpEvent_Tab(HtmlSuggEnum sugg)
		{
			// Builds a help key such as "HtmlSuggestions_TitleDupes". Unknown stands for the
			// summary tab and gives "HtmlSuggestions_Summary".
			string specificPage = sugg.ToString();
			if(sugg == HtmlSuggEnum.Unknown)
				specificPage = "Summary";

			String calcHelpPage = CommandType.HtmlSuggestions.ToString() + "_" + specificPage;
			TheApp.Instance.RaiseVSSHelpEvent(calcHelpPage);
		}

		#endregion
	}

	/// <summary>
	/// One breakdown row: a counter value plus a supplier of its localized text.
	/// </summary>
	public class BreakDownDescriptor
	{
		public int Value { get; set; }
		public Func<string> DescrFunc { get; set; }

		public virtual string Description
		{
			get
			{
				// Without a supplier the description is null, not an empty string.
				if(DescrFunc!=null)
				{
					return DescrFunc();
				}
				return null;
			}
		}
	}
}
