/*
 * Drives a crawl-report screen that lists alternate-language link problems in a summary grid, with
 * one detail tab per problem type. The screen is a passive view: the controller created in the
 * constructor pushes data in through the Bind, GraphBreakDown and GetSuggGrid methods, and the
 * form sends tab and page selections back to it. Detail tabs are reached either by clicking a
 * row's description link or by picking a tab directly. Both routes share one gate: while the
 * controller is loading nothing can be selected, and users who may not see detail tabs get the
 * promo instead. Every tab change also tells the controller which page node and which histogram
 * source now apply.
 */
#region [using]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
#endregion

namespace BrameVel.WinFormGui.Forms {
	public partial class InternationalSuggestionsForm : TabFormView, IInternationalSuggestionsFormView, ICloseView {

		#region [fields]
		/// <summary>
		/// Typed reference to the same controller that is also stored in the base Controller
		/// property, so handlers can reach its members without casting.
		/// </summary>
		private readonly InternationalSuggestionsFormController controller;
		#endregion

		#region [ctor and dtor]
		public InternationalSuggestionsForm() {
			// The designer controls are created first, so they already exist when the controller
			// receives this view.
			InitializeComponent();
			controller = new InternationalSuggestionsFormController( this );
			this.Controller = controller;
			this.Icon = ImgResources.intsugg;
		}
		#endregion

		#region [IWwwProjectView]
		public void RegisterPageSelectors() {
			// The handler is removed before it is added, so calling this more than once leaves
			// exactly one subscription per selector instead of duplicate notifications.
			UISuggestionsHelper.RegisterPageSelectors( this.tabControl.TabPages, x => {
				x.PageNodeSelected -= controller.OnPageNodeSelected;
				x.PageNodeSelected += controller.OnPageNodeSelected;
			} );
		}
		public override bool ShouldIBeActivated( object parameter ) {
			return controller.ShouldIBeActivated( parameter );
		}
		/// <summary>
		/// Queues the action on the main form's UI thread and returns without waiting, so callers
		/// on worker threads never block on the GUI.
		/// </summary>
		public void InvokeAsync(Action action) {			
			TheApp.Instance.MainForm.BeginInvoke( action );
		}
		public override void Abort() {
			// The controller is aborted before the base view, so its own work stops before the
			// base class does its part.
			controller.Abort();
			base.Abort();
		}
		public ITabPageAdapter GetTabWrapper(InterSuggEnum suggEnum) {
			// Wraps the WinForms page in an adapter so the controller deals with ITabPageAdapter
			// rather than with the TabPage itself.
			return new TabPageAdapterWinForms(GetTabPage(suggEnum));
		}
		private TabPage GetTabPage(InterSuggEnum suggEnum) {
			// Maps each problem type to its designer tab, one for one; a new InterSuggEnum member
			// needs its own case here.
			switch(suggEnum) {
				case InterSuggEnum.WithHRefLang:
					return tabWithHRefLang;
				case InterSuggEnum.WithoutHRefLang:
					return tabWithoutHRefLang;
				case InterSuggEnum.NotSelfReferringHRefLang:
					return tabNotSelfReferringHRefLang;
				case InterSuggEnum.OnlyOneHRefLang:
					return tabOnlyOneHRefLang;
				case InterSuggEnum.InconsistentHRefLang:
					return tabInconsistentHRefLang;
				case InterSuggEnum.NoIndexWithHRefLang:
					return tabNoIndexWithHRefLang;
				case InterSuggEnum.NonCanonicalWithHRefLang:
					return tabNonCanonicalWithHRefLang;
				case InterSuggEnum.MissingGenericHRefLang:
					return tabMissingGenericHRefLang;
				case InterSuggEnum.MissingXDefaultHRefLang:
					return tabMissingXDefaultHRefLang;
				case InterSuggEnum.WithUnknownLanguageCodes:
					return tabWithUnknownLanguageCodes;
				case InterSuggEnum.WithUnknownCountryCodes:
					return tabWithUnknownCountryCodes;
				case InterSuggEnum.WithUnusualLanguageCountryPairs:
					return tabWithUnusualLanguageCountryPairs;
				case InterSuggEnum.HRefLangToOutOfSessionUrls:
					return tabHRefLangToOutOfSessionUrls;
				case InterSuggEnum.HRefLangToNonCrawledUrls:
					return tabHRefLangToNonCrawledUrls;
				case InterSuggEnum.HRefLangToNonHtmlPages:
					return tabHRefLangToNonHtmlPages;
				case InterSuggEnum.HRefLangToNoIndexPages:
					return tabHRefLangToNoIndexPages;
				case InterSuggEnum.HRefLangToNonCanonicalPages:
					return tabHRefLangToNonCanonicalPages;
				case InterSuggEnum.HRefLangToHttpIssueUrls:
					return tabHRefLangToHttpIssueUrls;
				case InterSuggEnum.HRefLangToNoReturnTag:
					return tabHRefLangToNoReturnTag;
				case InterSuggEnum.XDefaultToCachableRedirect:
					return tabXDefaultToCachableRedirect;
				case InterSuggEnum.NonMatchingLanguageDirectives:
					return tabNonMatchingLanguageDirectives;

				// Unmapped values, Unknown included, throw rather than return null.
				default:
					throw new NotImplementedException();
			}
		}
		#endregion

		#region [IInternationalSuggestionsFormView]
		public void BindSummary( ExportContext context, List<ISuggestionSummaryItem> iSummaryList ) {
			// Cast throws InvalidCastException if any element is not a SuggestionSummaryItem, so
			// only the WinForms builder's items can be bound here.
			var summaryList = iSummaryList.Cast<SuggestionSummaryItem>().ToList();
			gridSummary.SortableBind(summaryList, context);
		}
		public SuggestionGridPController GetSuggGridWithHRefLang() {
			// Each getter hard-casts the grid's Controller and throws InvalidCastException if it
			// is some other type; the twenty-one getters follow the same pattern.
			return (SuggestionGridPController)suggGridWithHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridWithoutHRefLang() {
			return (SuggestionGridPController)suggGridWithoutHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridNotSelfReferringHRefLang() {
			return (SuggestionGridPController)suggGridNotSelfReferringHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridOnlyOneHRefLang() {
			return (SuggestionGridPController)suggGridOnlyOneHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridInconsistentHRefLang() {
			return (SuggestionGridPController)suggGridInconsistentHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridNoIndexWithHRefLang() {
			return (SuggestionGridPController)suggGridNoIndexWithHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridNonCanonicalWithHRefLang() {
			return (SuggestionGridPController)suggGridNonCanonicalWithHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridMissingGenericHRefLang() {
			return (SuggestionGridPController)suggGridMissingGenericHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridMissingXDefaultHRefLang() {
			return (SuggestionGridPController)suggGridMissingXDefaultHRefLang.Controller;
		}
		public SuggestionGridPController GetSuggGridWithUnknownLanguageCodes() {
			return (SuggestionGridPController)suggGridWithUnknownLanguageCodes.Controller;
		}
		public SuggestionGridPController GetSuggGridWithUnknownCountryCodes() {
			return (SuggestionGridPController)suggGridWithUnknownCountryCodes.Controller;
		}
		public SuggestionGridPController GetSuggGridWithUnusualLanguageCountryPairs() {
			return (SuggestionGridPController)suggGridWithUnusualLanguageCountryPairs.Controller;
		}
		public SuggestionGridPController GetSuggGridHRefLangToOutOfSessionUrls() {
			return (SuggestionGridPController)suggGridHRefLangToOutOfSessionUrls.Controller;
		}
		public SuggestionGridPController GetSuggGridHRefLangToNonCrawledUrls() {
			return (SuggestionGridPController)suggGridHRefLangToNonCrawledUrls.Controller;
		}
		public SuggestionGridPController GetSuggGridHRefLangToNonHtmlPages() {
			return (SuggestionGridPController)suggGridHRefLangToNonHtmlPages.Controller;
		}
		public SuggestionGridPController GetSuggGridHRefLangToNoIndexPages() {
			return (SuggestionGridPController)suggGridHRefLangToNoIndexPages.Controller;
		}
		public SuggestionGridPController GetSuggGridHRefLangToNonCanonicalPages() {
			return (SuggestionGridPController)suggGridHRefLangToNonCanonicalPages.Controller;
		}
		public SuggestionGridPController GetSuggGridHRefLangToHttpIssueUrls() {
			return (SuggestionGridPController)suggGridHRefLangToHttpIssueUrls.Controller;
		}
		public SuggestionGridPController GetSuggGridHRefLangToNoReturnTag() {
			return (SuggestionGridPController)suggGridHRefLangToNoReturnTag.Controller;
		}
		public SuggestionGridPController GetSuggGridXDefaultToCachableRedirect() {
			return (SuggestionGridPController)suggGridXDefaultToCachableRedirect.Controller;
		}
		public SuggestionGridPController GetSuggGridNonMatchingLanguageDirectives() {
			return (SuggestionGridPController)suggGridNonMatchingLanguageDirectives.Controller;
		}
		public ISuggestionSummaryItemBuilder GetSummaryItemBuilder() {
			// A new builder is returned on every call, so callers share no builder state.
			ISuggestionSummaryItemBuilder builder = new SuggestionSummaryItemBuilderWinForms();
			return builder;
		}
		#endregion

		#region [Breakdown]
		public void BindBreakDown( List<BreakDownDescriptor> breakDownList ) {
			// Replaces the whole data source; the rows bind to the Value and Description
			// properties through the designer columns.
			gridBreakDown.DataSource = breakDownList;
		}
		public void GraphBreakDown( CountersBreakDownHRefLang breakDown ) {
			GraphBreakDown( breakDown, this.pieChartViewer );
		}
		/// <summary>
		/// Static and internal, so any form can draw the same four-slice breakdown into its own
		/// PieChartViewer.
		/// </summary>
		internal static void GraphBreakDown( CountersBreakDownHRefLang breakDown, PieChartViewer pieChartViewer ) {
			pieChartViewer.Visible = true;
			// With no items there is nothing to divide, so the viewer is only repainted and no
			// slice is added.
			if( breakDown.TotalItems == 0 ) {
				pieChartViewer.Refresh();
				return;
			}

			// Every slice gets the same TotalItems as its total, in a fixed order: non-HTML, no
			// alternate tags, tags with issues, tags without issues.
			HtmlSuggestionsForm.AddSlice( pieChartViewer, breakDown.NonHtmlItems, Color.Gray, 
				Strings.BreakDownPieNonHtml, breakDown.TotalItems);
			HtmlSuggestionsForm.AddSlice( pieChartViewer, breakDown.NoHRefLang, Color.LightBlue, 
				Strings.BreakDownPieIntSuggNoHreflang, breakDown.TotalItems);
			HtmlSuggestionsForm.AddSlice( pieChartViewer, breakDown.HRefLangWithIssues, Color.Red, 
				Strings.BreakDownPieIntSuggHreflangWIthIssues, breakDown.TotalItems);
			HtmlSuggestionsForm.AddSlice( pieChartViewer, breakDown.HRefLangWithoutIssues, Color.Green, 
				Strings.BreakDownPieIntSuggHreflangNoIssues, breakDown.TotalItems );
		}
		#endregion


		private void lnkShowSummary_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			tabControl.SelectTab( tabSummary );
		}
		
		private void gridSummary_CellContentClick( object sender, DataGridViewCellEventArgs e ) {
			if( !this.IsActivated && !( Type.GetType( "Mono.Runtime" ) != null && gridSummary.Focused ) ) {
				//	In certi casi (ad es. premendo barra spaziatrice su di una cella del DataGridView), il 
				//	gestore CellContentClick viene chiamato anche se non c'e' stato alcun click e la griglia
				//	non ha il focus.
				//	NOn capisco come mai, ma per ora per evitare questo problema basta controllare che la
				//	form sia effettivamente attiva (sotto Mono, dove la libreria di docking non attiva alcun
				//	contenuto, che la griglia abbia il focus): se non lo e', esco (non dovrebbe mai essere una cosa
				//	desiderabile che un oggetto reagisca all'evento di un altro oggetto, quando non ha
				//	il focus).
				return;
			}
			
			// A negative row index means the header row was clicked.
			if( e.RowIndex < 0 ) {
				return;
			}

			// Only the description column acts as a link; clicks on count, percentage or image
			// cells do nothing.
			if( e.ColumnIndex != colSummaryDescription.Index ) {
				return;
			}
			
			// This is checked before any navigation, so restricted users see the promo and never
			// reach SelectTab; the Selecting handler enforces the same rule for direct tab clicks.
			if( !controller.UserCanSeeDetailTabs ) {
				controller.InvokePromo();
				return;
			}
			
			// The `as` cast plus the null check skip rows that are not bound to a
			// SuggestionSummaryItem.
			var item = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;
			if( item == null ) {
				return;
			}
			
			// Navigating this way still raises Selecting and Selected, so the loading gate and the
			// controller notifications apply here too.
			this.tabControl.SelectTab( item.TabPage );
		}

		private void gridSummary_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e ) {
			//	Mi costruisco il colore del link "a mano", perche' se provo ad impostare LinkColor
			//	per colonna, mi si inverte il colore quando la riga viene selezionata
			var col = gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
			// Only link columns are recoloured; every other cell keeps its default formatting.
			if( col != null ) {
				var lnk = (DataGridViewLinkCell)gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex];
				lnk.LinkColor = (lnk.Selected ? SystemColors.HighlightText : col.LinkColor);
				// The visited colour is set to match, so a link already clicked looks the same as
				// one not yet clicked.
				lnk.VisitedLinkColor = lnk.LinkColor;
			}
		}		

		private void tabControl_Selected( object sender, TabControlEventArgs e ) {
			var page = UISuggestionsHelper.GetSelectedPage( e.TabPage );
			// The controller learns about the page first, then the histogram source, then the help
			// topic, in the order written.
			controller.OnPageNodeSelected( sender, new BrameVel.Spider.Events.CrawledPageEventArgs( page ) );

			//	Refresh istogramma
			var sugg = GetSelectedSuggEnum( e.TabPage );
			// When the tab carries no InterSuggEnum in its Tag, Unknown is looked up, and the
			// histogram argument is null unless some report has that value.
			var par = GetSelectedTabHistoBucket( sugg );
			var ev = new Spider.ItemEventArgs<HistoBucketCollection<CrawledPage>>( par );
			controller.OnHistographSourceChanged( sender, ev );			
			controller.RaiseVSSHelpEvent_Tab( sugg );
		}

		private void tabControl_Selecting( object sender, TabControlCancelEventArgs e ) {
			// While data is loading every change is cancelled, the summary tab included, so the
			// tabs cannot change mid-load.
			if( this.controller.LoadingData ) {
				e.Cancel = true;
				return;
			}

			// The summary tab is always allowed once loading is over.
			if( e.TabPage == this.tabSummary ) {
				return;
			}

			if( controller.UserCanSeeDetailTabs ) {
				return;
			}

			// Detail tabs for restricted users are cancelled before the Selected handler runs, so
			// the controller gets no page or histogram update for them.
			e.Cancel = true;
			controller.InvokePromo();
		}

		private HistoBucketCollection<CrawledPage> GetSelectedTabHistoBucket( InterSuggEnum sugg ) {
			HistoBucketCollection<CrawledPage> histo = null;
			// Find returns the first report whose SuggEnum matches, or null, in which case null is
			// returned.
			var report = controller.Reports.Find( x => x.SuggEnum == sugg );
			if( report != null ) {
				histo = report.HistoBucket;
			}
			return histo;
		}

		private static InterSuggEnum GetSelectedSuggEnum( TabPage tabPage ) {
			object tag = tabPage.Tag;
			// An exact type check, so a Tag of any other type, even a number with the same value,
			// counts as Unknown.
			if( tag == null || tag.GetType() != typeof( InterSuggEnum ) ) {
				return InterSuggEnum.Unknown;
			}

			return (InterSuggEnum)tag;
		}



		#region [ICloseView]
		/// <summary>
		/// Both close hooks do nothing, and IsSomethingDisposed always reports false; only
		/// IsFormDisposed reflects real state.
		/// </summary>
		public void CloseForm() {}
		public void DisposeForm() {}
		public bool IsFormDisposed {
			get { return this.IsDisposed; }
		}
		public bool IsSomethingDisposed() {
			return false;
		}
		#endregion

		#region [Dispose]

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Designer components are released only on explicit disposal, never from a finalizer;
			// the base class is always called afterwards.
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion




	}
}
