/*
 * Loads the pages of a crawl session, then scores their readability on demand and shows one row
 * per scored page in a sortable grid. The flag clicked decides what PrepareData and
 * LoadUIOnDataReady do. While it is false they load the session's pages from the database and
 * report counts. btnCompute_Click validates the XPath and path filter, stores a
 * ReadabilityAnalisysOptions snapshot, sets clicked and calls PrepareDataMain. PrepareData then
 * runs ReadabilitySuggestions.Compute over the cached pagesList, and LoadUIOnDataReady binds its
 * OverallView to the grid. The language combo decides which score columns are visible, cell
 * formatting colours the scores, and entering a cell notifies page-selection and histogram
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.Readability;
using BrameVel.BL.Utils;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.Spider;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms {
	public class ReadabilityForm : TabForm, IPageNodeSelector, ICrawlSessionViewer, IPlainTextViewer, IPageShotViewer,IHistogramSource, IHeadingsFeeder, IPageSingleSerpPreviewFeeder, IExportable
	{
		CrawlingSession crawlSession;
		/// <summary>
		/// Null until the first compute; replaced by a new instance on every compute, and read by
		/// the grid binding, the histogram lookup, Abort and the ProcessingStopped handler.
		/// </summary>
		ReadabilitySuggestions readSugg;
		/// <summary>
		/// Filled once, while clicked is still false, and reused unchanged by every later compute.
		/// </summary>
		ICollection<CrawledPage> pagesList;

		int totItems;
		int totHttpRequests;
		/// <summary>
		/// False until the first Compute that passes validation, and never reset afterwards. It
		/// switches PrepareData and LoadUIOnDataReady from loading to computing and picks the
		/// empty-grid message.
		/// </summary>
		bool clicked = false;
		/// <summary>
		/// Built in btnCompute_Click before clicked is set, so PrepareData always finds it filled
		/// when it takes the compute branch.
		/// </summary>
		ReadabilityAnalisysOptions options;
		/// <summary>
		/// Maps a two-letter language code to its score columns, ignoring case, so "EN" also finds
		/// the English set. A code with no entry hides every tagged score column.
		/// </summary>
		readonly Dictionary<string, DataGridViewColumn[]> dicColLan = new Dictionary<string, DataGridViewColumn[]>(StringComparer.InvariantCultureIgnoreCase);
		readonly Dictionary<EnumScoreSystem, ColorGradient> dicColors = new Dictionary<EnumScoreSystem, ColorGradient>();
		EmptyControlC2A<DataGridView> emptyGridC2A;
		/// <summary>
		/// Cached copy of chkColorize.Checked, read by every CellFormatting call.
		/// </summary>
		bool colorize;
		
		public ReadabilityForm() {
			InitializeComponent();
			colorize = chkColorize.Checked;
			this.Icon = ImgResources.spectacles_16;
			// Stopping from the base form reaches the computation only when one has been created.
			this.ProcessingStopped += (s, e) => {if (readSugg != null) readSugg.StopProcessing();};

			//languages
			var enLanguageItem = new LanguageItem("en");
			// The member names come from property expressions, so renaming the LanguageItem
			// properties keeps the combo binding in step.
			cmbLanguage.DisplayMember = ObjectTrait.ExtractPropertyName(enLanguageItem, () => enLanguageItem.NativeName);
			cmbLanguage.ValueMember = ObjectTrait.ExtractPropertyName(enLanguageItem, () => enLanguageItem.TwoLetterISOLanguageName);
			cmbLanguage.Items.Add(enLanguageItem);
			cmbLanguage.Items.Add(new LanguageItem("fr"));
			cmbLanguage.Items.Add(new LanguageItem("it"));
			cmbLanguage.Items.Add(new LanguageItem("es"));
			// GetSelectedTextLanguage casts every item to LanguageItem, so this entry must be one
			// as well.
			cmbLanguage.Items.Add(new OtherLanguageItem());
			// PreSelectLanguage already fires SelectedIndexChanged at this point, but no column
			// has a Tag yet, so no column changes visibility here.
			PreSelectLanguage();

			//path filter
			LocalizedEnumComboHelper.SetDataSource<PathFilterSyntaxType>(cmbPathFilterSyntaxType);
			// Using the index of Simple in Enum.GetValues relies on the combo listing the enum
			// values in that same order.
			var values = (PathFilterSyntaxType[])Enum.GetValues(typeof (PathFilterSyntaxType));
			var iSimple = Array.IndexOf(values, PathFilterSyntaxType.Simple);
			if (iSimple > -1) cmbPathFilterSyntaxType.SelectedIndex = iSimple;

			// colums
			int marginW = 2;
			var dummyRI = new ReadabilityItem();
			colURL.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Url);
			colURL.DividerWidth = marginW;
			colDetectedLanguage.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.DetectedLanguage);
			colDetectedLanguage.DividerWidth = marginW;
			colWords.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Words);
			colSentences.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Sentences);
			colLetters.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Letters);
			colLetters.DividerWidth = marginW;
			colTitle.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Title);
			colTitle.DividerWidth = marginW;

			//English
			colFRE.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.EN_FleschReadingEase);
			// The Tag marks a column as a score column. Visibility switching, colouring and the
			// histogram lookup all key on it.
			colFRE.Tag = EnumScoreSystem.EN_FleschReadingEase;
			colFRE.DividerWidth = marginW;
			colFleschKincaid.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.EN_FleschKincaid);
			colFleschKincaid.Tag = EnumScoreSystem.EN_FleschKincaid;
			colFog.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Fog);
			colFog.Tag = EnumScoreSystem.Fog;
			colSmog.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Smog);
			colSmog.Tag = EnumScoreSystem.Smog;
			colARI.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.ARI);
			colARI.Tag = EnumScoreSystem.ARI;
			colCLI.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.CLI);
			colCLI.Tag = EnumScoreSystem.CLI;
			colCLI.DividerWidth = marginW;
			colAvgReadLev.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.AvgReadLev);
			colAvgReadLev.Tag = EnumScoreSystem.AvgReadLev;
			colAvgReadLev.DividerWidth = marginW;

			// Italian
			colIT_FleschVaccaFranchina1972.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_FleschVaccaFranchina1972);
			colIT_FleschVaccaFranchina1972.Tag = EnumScoreSystem.IT_FleschVaccaFranchina1972;
			colIT_FleschVaccaFranchina1986.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_FleschVaccaFranchina1986);
			colIT_FleschVaccaFranchina1986.Tag = EnumScoreSystem.IT_FleschVaccaFranchina1986;
			colIT_Gulpease.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_Gulpease);
			colIT_Gulpease.Tag = EnumScoreSystem.IT_Gulpease;
			colIT_Gulpease.DividerWidth = marginW;

			//French
			colFR_KandelMoles.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.FR_KandelMoles);
			colFR_KandelMoles.Tag = EnumScoreSystem.FR_KandelMoles;
			colFR_Szigriszt.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.FR_Szigriszt);
			colFR_Szigriszt.Tag = EnumScoreSystem.FR_Szigriszt;
			colFR_Szigriszt.DividerWidth = marginW;

			// Spanish
			colES_Huerta.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.ES_Huerta);
			colES_Huerta.Tag = EnumScoreSystem.ES_Huerta;
			colES_Szigriszt.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.ES_Szigriszt);
			colES_Szigriszt.Tag = EnumScoreSystem.ES_Szigriszt;
			colES_Szigriszt.DividerWidth = marginW;

			//colors
			dicColors[EnumScoreSystem.EN_FleschReadingEase] = new ColorGradient(0, 100, Color.Red, Color.Green);
			dicColors[EnumScoreSystem.EN_FleschKincaid] = new ColorGradient(0, 16, Color.Green, Color.Red);
			dicColors[EnumScoreSystem.CLI] = new ColorGradient(0, 16, Color.Green, Color.Red);
			dicColors[EnumScoreSystem.ARI] = new ColorGradient(0, 16, Color.Green, Color.Red);
			dicColors[EnumScoreSystem.Fog] = new ColorGradient(0, 16, Color.Green, Color.Red);
			dicColors[EnumScoreSystem.Smog] = new ColorGradient(0, 16, Color.Green, Color.Red);
			dicColors[EnumScoreSystem.AvgReadLev] = new ColorGradient(0, 16, Color.Green, Color.Red);
			// Italiano
			dicColors[EnumScoreSystem.IT_FleschVaccaFranchina1972] = new ColorGradient(0, 100, Color.Red, Color.Green);
			dicColors[EnumScoreSystem.IT_FleschVaccaFranchina1986] = new ColorGradient(0, 100, Color.Red, Color.Green);
			dicColors[EnumScoreSystem.IT_Gulpease] = new ColorGradient(0, 100, Color.Red, Color.Green);
			//Francese
			dicColors[EnumScoreSystem.FR_KandelMoles] = new ColorGradient(0, 100, Color.Red, Color.Green);
			dicColors[EnumScoreSystem.FR_Szigriszt] = new ColorGradient(0, 100, Color.Red, Color.Green);
			//Spanish
			dicColors[EnumScoreSystem.ES_Huerta] = new ColorGradient(0, 100, Color.Red, Color.Green);
			dicColors[EnumScoreSystem.ES_Szigriszt] = new ColorGradient(0, 100, Color.Red, Color.Green);
			
			// Each array lists the score columns shown for that language; the 14 tagged columns
			// split 7 English, 3 Italian, 2 French and 2 Spanish.
			dicColLan["it"] = new[]{
				colIT_FleschVaccaFranchina1972,
				colIT_FleschVaccaFranchina1986,
				colIT_Gulpease};
			dicColLan["en"] = new[]{
				colFRE,
				colFleschKincaid,
				colARI,colCLI,
				colFog,
				colSmog,
				colAvgReadLev};

			dicColLan["fr"] = new[]{
				colFR_KandelMoles,
				colFR_Szigriszt};

			dicColLan["es"] = new[]{
				colES_Huerta,
				colES_Szigriszt};

			// Called explicitly because the earlier event fired before the Tags and dicColLan
			// existed. This applies the pre-selected language's column set.
			cmbLanguage_SelectedIndexChanged(null,EventArgs.Empty);
			
			grid.CellEnter += grid_CellEnter;

			// Shows a message and a link in the empty grid. The link text copies the Compute
			// button text, and AppLanguageChanged refreshes both after a UI language change.
			emptyGridC2A = new EmptyControlC2A<DataGridView>(new RowDataGridViewWrapper(grid))
			                   	{
			                   		LabelMessage = Strings.ReadSuggestionsSelectCriteria,
									LinkMessage = btnCompute.Text
			                   	};
			emptyGridC2A.AddTheFirstItem += EmptyGridC2A_AddTheFirstItem;
						
			// Removed again in Dispose.
			TheApp.Instance.LanguageChanged += AppLanguageChanged;

			// Gives the grid each row's full page URI.
			grid.UrlProvider = new DataGridViewUrlProvider<ReadabilityItem>(x => x.Page.GetPageFullUri());
			

		}

		/// <summary>
		/// Routes the empty-grid link through the same validation as the button.
		/// </summary>
		void EmptyGridC2A_AddTheFirstItem(object sender, EventArgs e) {
			btnCompute_Click(sender, e);
		}

		void AppLanguageChanged(object sender, EventArgs e) {
			// The application-wide event can still fire after this form is disposed.
			if (base.IsDisposed) return;

			//Special button EmptyControl 
			if (emptyGridC2A != null) {
				emptyGridC2A.LinkMessage = btnCompute.Text;
				// Before any compute the user is asked to choose criteria; afterwards an empty
				// grid means no page matched.
				emptyGridC2A.LabelMessage = clicked ? Strings.ReadSuggestionsEmptyResultSet : Strings.ReadSuggestionsSelectCriteria;
			}

			// Rebinding the combo to the newly localised names drops its selection, so the value
			// is read first and restored afterwards.
			var oldPathFilterSyntaxType = LocalizedEnumComboHelper.GetSelectedValue<PathFilterSyntaxType>(cmbPathFilterSyntaxType);
			LocalizedEnumComboHelper.SetDataSource<PathFilterSyntaxType>(cmbPathFilterSyntaxType);
			LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue(cmbPathFilterSyntaxType, oldPathFilterSyntaxType);

			SetLinkOptionsText();
		}

		/// <summary>
		/// Selects the entry whose code matches the UI culture, ignoring case. With an Italian UI,
		/// "it" selects index 2; with a German UI, "de" matches nothing and index 0 (English) is
		/// chosen.
		/// </summary>
		void PreSelectLanguage(){
			// pre-select language
			var uiLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			for (int i = 0; i < cmbLanguage.Items.Count; i++){
				string item = ((LanguageItem) cmbLanguage.Items[i]).TwoLetterISOLanguageName;
				if (string.Compare(uiLanguage,item,StringComparison.InvariantCultureIgnoreCase)==0){
					cmbLanguage.SelectedIndex = i;
					return;
				}
			}
			cmbLanguage.SelectedIndex = 0;

		}

		public override void SetStartingData(object data){
			// A non-CrawlingSession argument makes the cast throw. A null argument passes the cast
			// but then fails on BaseUri.
			crawlSession = (CrawlingSession) data;
			if (!string.IsNullOrEmpty(crawlSession.BaseUri))
				grid.GwtPreferredSiteProperty = crawlSession.BaseUri;
			base.SetStartingData(data);
		}

		/// <summary>
		/// Runs in one of two modes chosen by clicked: before the first compute it loads pages and
		/// counts, afterwards it scores the cached pages.
		/// </summary>
		protected override void PrepareData() {
			if (crawlSession != null && ! clicked) {
				pagesList = LoadSessionPagesFromDB(crawlSession);
				totItems = pagesList.Count;
				// Counts pages whose crawl status is NotHtmlContentType.
				totHttpRequests = pagesList.Count(x => x.EunumCrawlStatus == NonExploredReason.NotHtmlContentType);
			}
			if (clicked){
				readSugg = new ReadabilitySuggestions();
				readSugg.Options = options;
				// On a freshly created instance the removal does nothing; the pair simply leaves
				// exactly one subscription.
				readSugg.PercentageChanged -= Processing_PercentageChanged;
				readSugg.PercentageChanged += Processing_PercentageChanged;

				UseComputedProcessingEvents = true;
				try
				{
					OnDataProcessing(EventArgs.Empty);
					readSugg.Compute(pagesList);
				}
				catch (Exception ex)
				{
					// Any failure is rethrown with the site base URI and page count attached. This
					// needs crawlSession to be set, otherwise the initializer itself throws.
					throw new ComputeReportException(ex)
					          {
					          	BaseUri = crawlSession.BaseUri,
					          	TotPages = totItems
					          };
				}
				finally
				{
					// Raised in the finally block, so listeners always get the end signal, even
					// when Compute throws.
					OnDataProcessed(EventArgs.Empty);
				}
			}

			base.PrepareData();
		}

		public override void Abort()
		{
			if (readSugg != null) readSugg.Abort();
			base.Abort();
		}

		string GetSelectedTextLanguage(){
			// Throws if nothing is selected (index -1). cmbLanguage_SelectedIndexChanged checks
			// for that case before calling it.
			return ((LanguageItem) cmbLanguage.Items[cmbLanguage.SelectedIndex]).TwoLetterISOLanguageName;
		}

		/// <summary>
		/// Shows only the score columns mapped to the selected language and leaves untagged columns
		/// (URL, counts, title) alone. Choosing "fr" shows its 2 columns and hides the other 12
		/// score columns.
		/// </summary>
		void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e) {
			if (cmbLanguage.SelectedIndex < 0) return;
			string twoletterlang = GetSelectedTextLanguage();
			var languageColumns = dicColLan.ContainsKey(twoletterlang) ? dicColLan[twoletterlang] : new DataGridViewColumn[0];
			foreach (DataGridViewColumn col in grid.Columns) {
				if (col.Tag!=null && col.Tag is EnumScoreSystem){
					col.Visible = languageColumns.Contains(col);	 // for the language's columns make visibile
				}
			}
		}

		protected override void LoadUIOnDataReady()
		{
			if (IsDisposed) return;
			if (Aborted) return;
			// Binding happens only after a compute has produced results; the export name is
			// derived from the session.
			if (clicked && readSugg!=null) {
				var ctx = new DataGridViewEx.ExportContext
				{
					ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportReadabilitySuggestions,crawlSession)
				};
				grid.SortableBind(readSugg.OverallView, ctx);
				if (emptyGridC2A != null) emptyGridC2A.LabelMessage = Strings.ReadSuggestionsEmptyResultSet;
				// Re-enables the button that btnCompute_Click disabled.
				SafeGui.SetEnable(btnCompute, true);
			}

			// Only the loading pass reports counts, and it needs crawlSession for FetchedUrls.
			if (!clicked){
				const string filter = null;
				OnCountsComputed(new CrawlCountsEventArgs
				                 	{
										Items = totItems, 
										Requests = totHttpRequests, 
										Pages = crawlSession.FetchedUrls, 
										FilterText	=filter
									});			
			}
			base.LoadUIOnDataReady();
		}

		void txtXPath_TextChanged(object sender, EventArgs e)
		{
			// Clears any earlier XPath error as soon as the text is edited.
			errorProvider.Clear();
		}

		/// <summary>
		/// Validates in this order: the XPath (an empty one is allowed), then the path filter. Only
		/// RegEx syntax is checked; Simple and Xpath filters are accepted as typed. On an error it
		/// returns before options or clicked change.
		/// </summary>
		void btnCompute_Click(object sender, EventArgs e) {
			string xPath = txtXPath.Text.Trim();
			if (!string.IsNullOrEmpty(xPath) && ! XPathHelper.ValidateXPathAsNodeSet(xPath)) {
				errorProvider.SetIconPadding(txtXPath, -20);
				errorProvider.SetError(txtXPath, Strings.MessageInvalidXPath);
				txtXPath.Focus();
				return;
			}
			
			var pathFilterSyntax = LocalizedEnumComboHelper.GetSelectedValue<PathFilterSyntaxType>(cmbPathFilterSyntaxType);
			string pathFilter = txtPathFilter.Text.Trim();
			if (!string.IsNullOrEmpty(pathFilter)){
				string pathFilterErrorMessage = null;
				switch (pathFilterSyntax){
					case PathFilterSyntaxType.RegEx:
						if (!RegExHelper.IsRegexPatternValid(pathFilter)) {
							pathFilterErrorMessage = Strings.MessageInvalidRegEx;
						}
						break;	
					case PathFilterSyntaxType.Simple:
						break;
					case PathFilterSyntaxType.Xpath:
						break;
				}
				if (pathFilterErrorMessage!=null){
					// Opens the options panel if it is hidden, so the faulty filter field is
					// visible behind the message box.
					if (!pnlMiddle.Visible) SwitchOptionsVisibility();
					TheApp.Instance.ShowMessageBox(()=>MessageBox.Show(this, pathFilterErrorMessage, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error));
					txtPathFilter.Focus();
					return;
				}
			}
			var selectedLang = GetSelectedTextLanguage();
			// Snapshots every option, so later edits do not affect a computation that is already
			// running. The pickers use 0 decimal places, so the int casts lose nothing.
			options = new ReadabilityAnalisysOptions {
				XPath = xPath,
				PathFilter = pathFilter,
				PathFilterSyntax = pathFilterSyntax,
				TextLanguage = selectedLang,
				SkipNonCanonicalUrls = chkSkipNonCanonical.Checked,
				SkipNoIndexPages = chkSkipNoIndex.Checked,
				SkipEmptyElements = chkSkipEmptyElements.Checked,
				SkipLessThanWords	= chkSkipLessWordsThan.Checked, 
				SkipLessThanSentences	= chkSkipLessSentencesThan.Checked,
				MinThresholdWords = (int)nudSkipLessWordsThan.Value, 
				MinThresholdSentences= (int)nudSkipLessSentencesThan.Value
			};

			SafeGui.SetEnable(btnCompute, false);
			
			// Must be set before PrepareDataMain, so PrepareData takes the compute branch.
			clicked = true;
			PrepareDataMain();
		}

		void grid_CellEnter(object sender, DataGridViewCellEventArgs e) {
			// Rows without a bound ReadabilityItem raise no page selection.
			var item = GetSelectedItem();
			if (item!=null){
				var page = item.Page;
				OnPageNodeSelected(new ReadabilityPageItemEventArgs(page, item));

			}
			
			//histograph changed 
			int col = e.ColumnIndex;
			var dataGridViewColumn = grid.Columns[col];
			// for the 3 founded on the query results
			var bc = GetSelectedColumnHistoBucket(dataGridViewColumn);
			if (bc != null)
			{
				var evArgs = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(bc);
				OnHistographSourceChanged(sender, evArgs);
			}

		}

		/// <summary>
		/// get the readabilityItem, if the user selects a valid datasource data item
		/// </summary>
		/// <returns></returns>
		ReadabilityItem GetSelectedItem() {
			if (grid.CurrentRow == null) return null;
			// The as-cast yields null for a row not bound to a ReadabilityItem.
			return grid.CurrentRow.DataBoundItem as ReadabilityItem;
		}

		CrawledPage GetSelectedPage(){
			var item = GetSelectedItem();	
			return item == null ? null : item.Page;
		}


		/// <summary>
		/// notifies listeners about the new histomatrix to compute the distribution...
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e) {
			// Copying the delegate to a local means a listener that unsubscribes between the check
			// and the call cannot make it null.
			EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> handler = HistographSourceChanged;
			if (handler!=null) handler(sender, e);
		}

		public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;


		/// <summary>
		/// The three count columns have their own collections. Score columns are looked up by their
		/// Tag, and null comes back when the column is untagged, no collections exist, or its score
		/// system has no entry.
		/// </summary>
		HistoBucketCollection<CrawledPage> GetSelectedColumnHistoBucket(DataGridViewColumn col){
			if (col==colWords) return readSugg.BucketCollectionWords;
			if (col==colSentences) return readSugg.BucketCollectionSentences;
			if (col==colLetters) return readSugg.BucketCollectionLetters;

			//from dictionary
			if (col.Tag==null) return null;
			if (readSugg==null || readSugg.DicBucketCollections == null || readSugg.DicBucketCollections.Count == 0) return null;

			if (! (col.Tag is EnumScoreSystem)) return null;
			var iVal = (EnumScoreSystem)col.Tag;
			
			if (!readSugg.DicBucketCollections.ContainsKey(iVal)) return null;

			return readSugg.DicBucketCollections[iVal];
		}

		public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

		protected void OnPageNodeSelected(CrawledPageEventArgs e){
			EventHandler<CrawledPageEventArgs> handler = PageNodeSelected;
			if (handler!=null) handler(this, e);
		}

		/// <summary>
		/// Both overloads do nothing, because selections start from this form's grid.
		/// </summary>
		public void SelectNode(CrawledPage page)
		{
			//no need to implement, this form is the node supervisor!!!
		}

		public void SelectNode(Uri uri)
		{
			//no need to implement, this form is the node supervisor!!!
		}

		/// <summary>
		/// Returns immediately when colouring is off. The language column shows the parsed language
		/// name and turns red when the detected code differs from the selected one, except when
		/// "xx" is selected. Score cells get a gradient colour, and NaN scores are shown blank.
		/// </summary>
		void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (!colorize) return;
			if (e.ColumnIndex == -1) return;
			var col = grid.Columns[e.ColumnIndex];
			if (col.Tag==null) {	//if it is not a ScoreColumn...
				if (e.ColumnIndex == colDetectedLanguage.Index) {
					//review highlighting
					var langs = e.Value as string;
					if (!string.IsNullOrEmpty(langs)){
						var ob = new HrefLangAttributeParser(langs);	
						if (ob.LanguageName != null) {
							e.Value = ob.LanguageName;
							e.FormattingApplied = true;
						}
						var selectedLang = GetSelectedTextLanguage();
						if (selectedLang!="xx" && string.Compare(ob.LanguageCode2Letters,selectedLang,StringComparison.InvariantCultureIgnoreCase)!=0 ){
							e.CellStyle.BackColor = Color.Red;
						}
					}
				}
				return;
			}
			if (! (col.Tag is EnumScoreSystem)) return;
			var val = (EnumScoreSystem)col.Tag;
			if (! dicColors.ContainsKey(val)) return;

			// The value is unboxed as a double, so score properties must be bound as boxed
			// doubles; other types would fail the cast.
			if (e.Value == null || double.IsNaN((double)e.Value)) {
				e.Value = null;
				return;
			}

			var oCol = dicColors[val];
			e.CellStyle.BackColor = oCol.GetColor((double)e.Value);
		}

		

		#region ICrawlSessionViewer Members

		public CrawlingSession CrawlSession
		{
			get { return crawlSession; }
		}

		public ISiteCrawler Crawler{
			// Always null here, because this form only views a finished session and does not
			// crawl.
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

		#endregion


		#region ICountsReporter Members

		public event EventHandler<CrawlCountsEventArgs> CountsComputed;

		protected void OnCountsComputed(CrawlCountsEventArgs e)
		{
			EventHandler<CrawlCountsEventArgs> handler = CountsComputed;
			// BeginInvoke runs the handler asynchronously, off the calling thread, so a handler
			// must marshal any UI work itself.
			if (handler != null) handler.BeginInvoke(this, e,null,null);
		}


		#endregion

		/// <summary>
		/// Mostra/nasconde le opzioni di crawling
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void lnkCrawlOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// inverte la visualizzazione del pannello opzioni
			SwitchOptionsVisibility();
		}
		
		/// <summary>
		/// shows the hidden options, if they were hidden ...
		/// </summary>
		void SwitchOptionsVisibility(){
			// Toggles the options panel and keeps the link text matched to the new state.
			pnlMiddle.Visible = !pnlMiddle.Visible;
			SetLinkOptionsText();
		}

		void SetLinkOptionsText()
		{
			lnkCrawlOptions.Text = pnlMiddle.Visible ? Strings.CrawlFormHideCrawlOptions : Strings.CrawlFormShowCrawlOptions;
		}

		void chkSkipLessWordsThan_CheckedChanged(object sender, EventArgs e) {
			nudSkipLessWordsThan.Enabled = chkSkipLessWordsThan.Checked;
		}

		void chkSkipLessSentencesThan_CheckedChanged(object sender, EventArgs e) {
			nudSkipLessSentencesThan.Enabled = chkSkipLessSentencesThan.Checked;
		}

		void chkColorize_CheckedChanged(object sender, EventArgs e) {
			colorize = chkColorize.Checked;
			// The refresh repaints the grid, so CellFormatting runs again with the new flag.
			if (grid.RowCount!=0) grid.Refresh();
		}

		void miCopyURL_Click(object sender, EventArgs e){
			var page = GetSelectedPage();
			if (page == null) return;
			var url = page.GetPageFullUri();
			SafeClipboard.SetText(this, url.ToString());						
		}

		void miBrowseURL_Click(object sender, EventArgs e){
			var page = GetSelectedPage();
			if (page == null) return;
			var url = page.GetPageFullUri();
			BrowserLauncher.Start(url.ToString(), this);
		}
		
		void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
			// Header cells (index -1) and non-right clicks do nothing.
			if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
			if (e.Button == MouseButtons.Right) {
				SetCellContextMenu(e, grid, contextMenuStrip);
			}
		}


		protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu) {
			// The clicked cell becomes current first, so the menu handlers' GetSelectedPage reads
			// this row. The menu opens at the click point, because e.X/e.Y are relative to the
			// cell rectangle.
			grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			if (!grid.Columns[e.ColumnIndex].IsDataBound) return;
			var dataItem = grid.Rows[e.RowIndex].DataBoundItem;
			var readItem = dataItem as ReadabilityItem;
			if (readItem == null) return;
			var page = readItem.Page;
			if (page == null) return;
			List<ToolStripItem> items = ChoseMenuItemsForPage(page);
			// Makes only the listed menu items visible in the strip.
			SiteTree.SetMenuItemsVisibility(contextMenu, items);
			Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
			contextMenu.Show(grid, new Point(r.Left + e.X, r.Top + e.Y));
		}

		private List<ToolStripItem> ChoseMenuItemsForPage(CrawledPage page) {
			return new List<ToolStripItem>{
				miCopyURL,
				miBrowseURL,
			};
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null)
					components.Dispose();
				// Unsubscribing stops the application-wide event from keeping a disposed form
				// reachable and calling into it.
				TheApp.Instance.LanguageChanged -= AppLanguageChanged;
				if (emptyGridC2A != null) {
					emptyGridC2A.AddTheFirstItem -= EmptyGridC2A_AddTheFirstItem;
					emptyGridC2A.Dispose();
					emptyGridC2A = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private Panel pnlTop;
		private Label lblLanguage;
		private ComboBox cmbLanguage;
		private TextBox txtPathFilter;
		private Label lblPathFilter;
		private TextBox txtXPath;
		private Label lblXPath;
		/// <summary>
		/// An extended grid supplying SortableBind, export context, URL provider and row numbers.
		/// </summary>
		private DataGridViewEx grid;
		private Button btnCompute;
		private CheckBox chkSkipNoIndex;
		private CheckBox chkSkipNonCanonical;
		private CheckBox chkSkipEmptyElements;
		private Panel pnlMiddle;
		private LinkLabel lnkCrawlOptions;
		private Label lblPathFilterSyntaxType;
		private ComboBox cmbPathFilterSyntaxType;
		private CheckBox chkSkipLessSentencesThan;
		private CheckBox chkSkipLessWordsThan;
		/// <summary>
		/// The sentence picker ranges 1–30 in steps of 3 and the word picker 1–100 in steps of 10;
		/// both default to their maxima.
		/// </summary>
		private NumericPicker nudSkipLessSentencesThan;
		private NumericPicker nudSkipLessWordsThan;
		private CheckBox chkColorize;
		private ErrorProvider errorProvider;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem miCopyURL;
		private ToolStripMenuItem miBrowseURL;
		private DataGridViewTextBoxColumn colURL;
		private DataGridViewTextBoxColumn colDetectedLanguage;
		private DataGridViewTextBoxColumn colIT_FleschVaccaFranchina1972;
		private DataGridViewTextBoxColumn colIT_FleschVaccaFranchina1986;
		private DataGridViewTextBoxColumn colIT_Gulpease;
		private DataGridViewTextBoxColumn colFR_KandelMoles;
		private DataGridViewTextBoxColumn colFR_Szigriszt;
		private DataGridViewTextBoxColumn colES_Huerta;
		private DataGridViewTextBoxColumn colES_Szigriszt;
		private DataGridViewTextBoxColumn colFRE;
		private DataGridViewTextBoxColumn colFleschKincaid;
		private DataGridViewTextBoxColumn colFog;
		private DataGridViewTextBoxColumn colSmog;
		private DataGridViewTextBoxColumn colARI;
		private DataGridViewTextBoxColumn colCLI;
		private DataGridViewTextBoxColumn colAvgReadLev;
		private DataGridViewTextBoxColumn colWords;
		private DataGridViewTextBoxColumn colSentences;
		private DataGridViewTextBoxColumn colLetters;
		private DataGridViewTextBoxColumn colTitle;

		/// <summary>
		/// Builds the controls, wiring cmbLanguage_SelectedIndexChanged before the constructor adds
		/// the language items. It also sets the order of the columns in the grid.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ReadabilityForm));
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.pnlTop = new Panel();
			this.lnkCrawlOptions = new LinkLabel();
			this.btnCompute = new Button();
			this.txtXPath = new TextBox();
			this.lblXPath = new Label();
			this.lblLanguage = new Label();
			this.cmbLanguage = new ComboBox();
			this.grid = new DataGridViewEx();
			this.pnlMiddle = new Panel();
			this.chkColorize = new CheckBox();
			this.nudSkipLessSentencesThan = new NumericPicker();
			this.nudSkipLessWordsThan = new NumericPicker();
			this.chkSkipLessSentencesThan = new CheckBox();
			this.chkSkipLessWordsThan = new CheckBox();
			this.lblPathFilterSyntaxType = new Label();
			this.chkSkipNonCanonical = new CheckBox();
			this.cmbPathFilterSyntaxType = new ComboBox();
			this.chkSkipEmptyElements = new CheckBox();
			this.chkSkipNoIndex = new CheckBox();
			this.txtPathFilter = new TextBox();
			this.lblPathFilter = new Label();
			this.errorProvider = new ErrorProvider(this.components);
			this.contextMenuStrip = new ContextMenuStrip(this.components);
			this.miCopyURL = new ToolStripMenuItem();
			this.miBrowseURL = new ToolStripMenuItem();
			this.colURL = new DataGridViewTextBoxColumn();
			this.colDetectedLanguage = new DataGridViewTextBoxColumn();
			this.colIT_FleschVaccaFranchina1972 = new DataGridViewTextBoxColumn();
			this.colIT_FleschVaccaFranchina1986 = new DataGridViewTextBoxColumn();
			this.colIT_Gulpease = new DataGridViewTextBoxColumn();
			this.colFR_KandelMoles = new DataGridViewTextBoxColumn();
			this.colFR_Szigriszt = new DataGridViewTextBoxColumn();
			this.colES_Huerta = new DataGridViewTextBoxColumn();
			this.colES_Szigriszt = new DataGridViewTextBoxColumn();
			this.colFRE = new DataGridViewTextBoxColumn();
			this.colFleschKincaid = new DataGridViewTextBoxColumn();
			this.colFog = new DataGridViewTextBoxColumn();
			this.colSmog = new DataGridViewTextBoxColumn();
			this.colARI = new DataGridViewTextBoxColumn();
			this.colCLI = new DataGridViewTextBoxColumn();
			this.colAvgReadLev = new DataGridViewTextBoxColumn();
			this.colWords = new DataGridViewTextBoxColumn();
			this.colSentences = new DataGridViewTextBoxColumn();
			this.colLetters = new DataGridViewTextBoxColumn();
			this.colTitle = new DataGridViewTextBoxColumn();
			this.tableLayoutPanel.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.pnlMiddle.SuspendLayout();
			((ISupportInitialize)(this.nudSkipLessSentencesThan)).BeginInit();
			((ISupportInitialize)(this.nudSkipLessWordsThan)).BeginInit();
			((ISupportInitialize)(this.errorProvider)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.pnlTop, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.grid, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.pnlMiddle, 0, 1);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lnkCrawlOptions);
			this.pnlTop.Controls.Add(this.btnCompute);
			this.pnlTop.Controls.Add(this.txtXPath);
			this.pnlTop.Controls.Add(this.lblXPath);
			this.pnlTop.Controls.Add(this.lblLanguage);
			this.pnlTop.Controls.Add(this.cmbLanguage);
			resources.ApplyResources(this.pnlTop, "pnlTop");
			this.pnlTop.Name = "pnlTop";
			// 
			// lnkCrawlOptions
			// 
			resources.ApplyResources(this.lnkCrawlOptions, "lnkCrawlOptions");
			this.lnkCrawlOptions.Name = "lnkCrawlOptions";
			this.lnkCrawlOptions.TabStop = true;
			this.lnkCrawlOptions.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkCrawlOptions_LinkClicked);
			// 
			// btnCompute
			// 
			this.btnCompute.Image = ImgResources.spectacles_16_img;
			resources.ApplyResources(this.btnCompute, "btnCompute");
			this.btnCompute.Name = "btnCompute";
			this.btnCompute.UseVisualStyleBackColor = true;
			this.btnCompute.Click += new EventHandler(this.btnCompute_Click);
			// 
			// txtXPath
			// 
			resources.ApplyResources(this.txtXPath, "txtXPath");
			this.txtXPath.Name = "txtXPath";
			this.txtXPath.TextChanged += new EventHandler(this.txtXPath_TextChanged);
			// 
			// lblXPath
			// 
			resources.ApplyResources(this.lblXPath, "lblXPath");
			this.lblXPath.Name = "lblXPath";
			// 
			// lblLanguage
			// 
			resources.ApplyResources(this.lblLanguage, "lblLanguage");
			this.lblLanguage.Name = "lblLanguage";
			// 
			// cmbLanguage
			// 
			this.cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLanguage.DropDownWidth = 170;
			this.cmbLanguage.FormattingEnabled = true;
			resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
			this.cmbLanguage.Name = "cmbLanguage";
			this.cmbLanguage.SelectedIndexChanged += new EventHandler(this.cmbLanguage_SelectedIndexChanged);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BackgroundColor = SystemColors.Window;
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Columns.AddRange(new DataGridViewColumn[] {
				this.colURL,
				this.colDetectedLanguage,
				this.colIT_FleschVaccaFranchina1972,
				this.colIT_FleschVaccaFranchina1986,
				this.colIT_Gulpease,
				this.colFR_KandelMoles,
				this.colFR_Szigriszt,
				this.colES_Huerta,
				this.colES_Szigriszt,
				this.colFRE,
				this.colFleschKincaid,
				this.colFog,
				this.colSmog,
				this.colARI,
				this.colCLI,
				this.colAvgReadLev,
				this.colWords,
				this.colSentences,
				this.colLetters,
				this.colTitle});
			resources.ApplyResources(this.grid, "grid");
			this.grid.EnableColumnsSelection = true;
			this.grid.MandatoryColumns = null;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.RowContextMenu = null;
			this.grid.ShowRowNumbers = true;
			this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
			this.grid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
			// 
			// pnlMiddle
			// 
			resources.ApplyResources(this.pnlMiddle, "pnlMiddle");
			this.pnlMiddle.BorderStyle = BorderStyle.Fixed3D;
			this.pnlMiddle.Controls.Add(this.chkColorize);
			this.pnlMiddle.Controls.Add(this.nudSkipLessSentencesThan);
			this.pnlMiddle.Controls.Add(this.nudSkipLessWordsThan);
			this.pnlMiddle.Controls.Add(this.chkSkipLessSentencesThan);
			this.pnlMiddle.Controls.Add(this.chkSkipLessWordsThan);
			this.pnlMiddle.Controls.Add(this.lblPathFilterSyntaxType);
			this.pnlMiddle.Controls.Add(this.chkSkipNonCanonical);
			this.pnlMiddle.Controls.Add(this.cmbPathFilterSyntaxType);
			this.pnlMiddle.Controls.Add(this.chkSkipEmptyElements);
			this.pnlMiddle.Controls.Add(this.chkSkipNoIndex);
			this.pnlMiddle.Controls.Add(this.txtPathFilter);
			this.pnlMiddle.Controls.Add(this.lblPathFilter);
			this.pnlMiddle.Name = "pnlMiddle";
			// 
			// chkColorize
			// 
			resources.ApplyResources(this.chkColorize, "chkColorize");
			this.chkColorize.Checked = true;
			this.chkColorize.CheckState = CheckState.Checked;
			this.chkColorize.Name = "chkColorize";
			this.chkColorize.UseVisualStyleBackColor = true;
			this.chkColorize.CheckedChanged += new EventHandler(this.chkColorize_CheckedChanged);
			// 
			// nudSkipLessSentencesThan
			// 
			this.nudSkipLessSentencesThan.DecimalPlaces = 0;
			resources.ApplyResources(this.nudSkipLessSentencesThan, "nudSkipLessSentencesThan");
			this.nudSkipLessSentencesThan.Increment = new decimal(new int[] {3, 0, 0, 0});
			this.nudSkipLessSentencesThan.Maximum = new decimal(new int[] {30, 0, 0, 0});
			this.nudSkipLessSentencesThan.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudSkipLessSentencesThan.Name = "nudSkipLessSentencesThan";
			this.nudSkipLessSentencesThan.SliderBackColor = SystemColors.Control;
			this.nudSkipLessSentencesThan.Value = new decimal(new int[] {30, 0, 0, 0});
			// 
			// nudSkipLessWordsThan
			// 
			this.nudSkipLessWordsThan.DecimalPlaces = 0;
			resources.ApplyResources(this.nudSkipLessWordsThan, "nudSkipLessWordsThan");
			this.nudSkipLessWordsThan.Increment = new decimal(new int[] {10, 0, 0, 0});
			this.nudSkipLessWordsThan.Maximum = new decimal(new int[] {100, 0, 0, 0});
			this.nudSkipLessWordsThan.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudSkipLessWordsThan.Name = "nudSkipLessWordsThan";
			this.nudSkipLessWordsThan.SliderBackColor = SystemColors.Control;
			this.nudSkipLessWordsThan.Value = new decimal(new int[] {100, 0, 0, 0});
			// 
			// chkSkipLessSentencesThan
			// 
			resources.ApplyResources(this.chkSkipLessSentencesThan, "chkSkipLessSentencesThan");
			this.chkSkipLessSentencesThan.Name = "chkSkipLessSentencesThan";
			this.chkSkipLessSentencesThan.UseVisualStyleBackColor = true;
			this.chkSkipLessSentencesThan.CheckedChanged += new EventHandler(this.chkSkipLessSentencesThan_CheckedChanged);
			// 
			// chkSkipLessWordsThan
			// 
			resources.ApplyResources(this.chkSkipLessWordsThan, "chkSkipLessWordsThan");
			this.chkSkipLessWordsThan.Name = "chkSkipLessWordsThan";
			this.chkSkipLessWordsThan.UseVisualStyleBackColor = true;
			this.chkSkipLessWordsThan.CheckedChanged += new EventHandler(this.chkSkipLessWordsThan_CheckedChanged);
			// 
			// lblPathFilterSyntaxType
			// 
			resources.ApplyResources(this.lblPathFilterSyntaxType, "lblPathFilterSyntaxType");
			this.lblPathFilterSyntaxType.Name = "lblPathFilterSyntaxType";
			// 
			// chkSkipNonCanonical
			// 
			resources.ApplyResources(this.chkSkipNonCanonical, "chkSkipNonCanonical");
			this.chkSkipNonCanonical.Checked = true;
			this.chkSkipNonCanonical.CheckState = CheckState.Checked;
			this.chkSkipNonCanonical.Name = "chkSkipNonCanonical";
			this.chkSkipNonCanonical.UseVisualStyleBackColor = true;
			// 
			// cmbPathFilterSyntaxType
			// 
			this.cmbPathFilterSyntaxType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbPathFilterSyntaxType.DropDownWidth = 314;
			this.cmbPathFilterSyntaxType.FormattingEnabled = true;
			resources.ApplyResources(this.cmbPathFilterSyntaxType, "cmbPathFilterSyntaxType");
			this.cmbPathFilterSyntaxType.Name = "cmbPathFilterSyntaxType";
			// 
			// chkSkipEmptyElements
			// 
			resources.ApplyResources(this.chkSkipEmptyElements, "chkSkipEmptyElements");
			this.chkSkipEmptyElements.Checked = true;
			this.chkSkipEmptyElements.CheckState = CheckState.Checked;
			this.chkSkipEmptyElements.Name = "chkSkipEmptyElements";
			this.chkSkipEmptyElements.UseVisualStyleBackColor = true;
			// 
			// chkSkipNoIndex
			// 
			resources.ApplyResources(this.chkSkipNoIndex, "chkSkipNoIndex");
			this.chkSkipNoIndex.Checked = true;
			this.chkSkipNoIndex.CheckState = CheckState.Checked;
			this.chkSkipNoIndex.Name = "chkSkipNoIndex";
			this.chkSkipNoIndex.UseVisualStyleBackColor = true;
			// 
			// txtPathFilter
			// 
			resources.ApplyResources(this.txtPathFilter, "txtPathFilter");
			this.txtPathFilter.Name = "txtPathFilter";
			// 
			// lblPathFilter
			// 
			resources.ApplyResources(this.lblPathFilter, "lblPathFilter");
			this.lblPathFilter.Name = "lblPathFilter";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
				this.miCopyURL,
				this.miBrowseURL});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// miCopyURL
			// 
			this.miCopyURL.Name = "miCopyURL";
			resources.ApplyResources(this.miCopyURL, "miCopyURL");
			this.miCopyURL.Click += new EventHandler(this.miCopyURL_Click);
			// 
			// miBrowseURL
			// 
			this.miBrowseURL.Name = "miBrowseURL";
			resources.ApplyResources(this.miBrowseURL, "miBrowseURL");
			this.miBrowseURL.Click += new EventHandler(this.miBrowseURL_Click);
			// 
			// colURL
			// 
			resources.ApplyResources(this.colURL, "colURL");
			this.colURL.Name = "colURL";
			this.colURL.ReadOnly = true;
			// 
			// colDetectedLanguage
			// 
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colDetectedLanguage.DefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.colDetectedLanguage, "colDetectedLanguage");
			this.colDetectedLanguage.Name = "colDetectedLanguage";
			this.colDetectedLanguage.ReadOnly = true;
			// 
			// colIT_FleschVaccaFranchina1972
			// 
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colIT_FleschVaccaFranchina1972.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.colIT_FleschVaccaFranchina1972, "colIT_FleschVaccaFranchina1972");
			this.colIT_FleschVaccaFranchina1972.Name = "colIT_FleschVaccaFranchina1972";
			this.colIT_FleschVaccaFranchina1972.ReadOnly = true;
			// 
			// colIT_FleschVaccaFranchina1986
			// 
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colIT_FleschVaccaFranchina1986.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.colIT_FleschVaccaFranchina1986, "colIT_FleschVaccaFranchina1986");
			this.colIT_FleschVaccaFranchina1986.Name = "colIT_FleschVaccaFranchina1986";
			this.colIT_FleschVaccaFranchina1986.ReadOnly = true;
			// 
			// colIT_Gulpease
			// 
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colIT_Gulpease.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.colIT_Gulpease, "colIT_Gulpease");
			this.colIT_Gulpease.Name = "colIT_Gulpease";
			this.colIT_Gulpease.ReadOnly = true;
			// 
			// colFR_KandelMoles
			// 
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colFR_KandelMoles.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.colFR_KandelMoles, "colFR_KandelMoles");
			this.colFR_KandelMoles.Name = "colFR_KandelMoles";
			this.colFR_KandelMoles.ReadOnly = true;
			// 
			// colFR_Szigriszt
			// 
			dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colFR_Szigriszt.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(this.colFR_Szigriszt, "colFR_Szigriszt");
			this.colFR_Szigriszt.Name = "colFR_Szigriszt";
			this.colFR_Szigriszt.ReadOnly = true;
			// 
			// colES_Huerta
			// 
			dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colES_Huerta.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.colES_Huerta, "colES_Huerta");
			this.colES_Huerta.Name = "colES_Huerta";
			this.colES_Huerta.ReadOnly = true;
			// 
			// colES_Szigriszt
			// 
			dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colES_Szigriszt.DefaultCellStyle = dataGridViewCellStyle8;
			resources.ApplyResources(this.colES_Szigriszt, "colES_Szigriszt");
			this.colES_Szigriszt.Name = "colES_Szigriszt";
			this.colES_Szigriszt.ReadOnly = true;
			// 
			// colFRE
			// 
			dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colFRE.DefaultCellStyle = dataGridViewCellStyle9;
			resources.ApplyResources(this.colFRE, "colFRE");
			this.colFRE.Name = "colFRE";
			this.colFRE.ReadOnly = true;
			// 
			// colFleschKincaid
			// 
			dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colFleschKincaid.DefaultCellStyle = dataGridViewCellStyle10;
			resources.ApplyResources(this.colFleschKincaid, "colFleschKincaid");
			this.colFleschKincaid.Name = "colFleschKincaid";
			this.colFleschKincaid.ReadOnly = true;
			// 
			// colFog
			// 
			dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colFog.DefaultCellStyle = dataGridViewCellStyle11;
			resources.ApplyResources(this.colFog, "colFog");
			this.colFog.Name = "colFog";
			this.colFog.ReadOnly = true;
			// 
			// colSmog
			// 
			dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colSmog.DefaultCellStyle = dataGridViewCellStyle12;
			resources.ApplyResources(this.colSmog, "colSmog");
			this.colSmog.Name = "colSmog";
			this.colSmog.ReadOnly = true;
			// 
			// colARI
			// 
			dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colARI.DefaultCellStyle = dataGridViewCellStyle13;
			resources.ApplyResources(this.colARI, "colARI");
			this.colARI.Name = "colARI";
			this.colARI.ReadOnly = true;
			// 
			// colCLI
			// 
			dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colCLI.DefaultCellStyle = dataGridViewCellStyle14;
			resources.ApplyResources(this.colCLI, "colCLI");
			this.colCLI.Name = "colCLI";
			this.colCLI.ReadOnly = true;
			// 
			// colAvgReadLev
			// 
			dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colAvgReadLev.DefaultCellStyle = dataGridViewCellStyle15;
			resources.ApplyResources(this.colAvgReadLev, "colAvgReadLev");
			this.colAvgReadLev.Name = "colAvgReadLev";
			this.colAvgReadLev.ReadOnly = true;
			// 
			// colWords
			// 
			dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colWords.DefaultCellStyle = dataGridViewCellStyle16;
			resources.ApplyResources(this.colWords, "colWords");
			this.colWords.Name = "colWords";
			this.colWords.ReadOnly = true;
			// 
			// colSentences
			// 
			dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colSentences.DefaultCellStyle = dataGridViewCellStyle17;
			resources.ApplyResources(this.colSentences, "colSentences");
			this.colSentences.Name = "colSentences";
			this.colSentences.ReadOnly = true;
			// 
			// colLetters
			// 
			dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.colLetters.DefaultCellStyle = dataGridViewCellStyle18;
			resources.ApplyResources(this.colLetters, "colLetters");
			this.colLetters.Name = "colLetters";
			this.colLetters.ReadOnly = true;
			// 
			// colTitle
			// 
			resources.ApplyResources(this.colTitle, "colTitle");
			this.colTitle.Name = "colTitle";
			this.colTitle.ReadOnly = true;
			// 
			// ReadabilityForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CanStopProcessing = true;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "ReadabilityForm";
			this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
			this.tableLayoutPanel.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((ISupportInitialize)(this.grid)).EndInit();
			this.pnlMiddle.ResumeLayout(false);
			this.pnlMiddle.PerformLayout();
			((ISupportInitialize)(this.nudSkipLessSentencesThan)).EndInit();
			((ISupportInitialize)(this.nudSkipLessWordsThan)).EndInit();
			((ISupportInitialize)(this.errorProvider)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
