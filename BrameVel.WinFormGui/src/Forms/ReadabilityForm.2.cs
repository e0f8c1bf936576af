/*
 * Displays readability scores for crawled pages in a grid and passes the user's filter choices to
 * a ReadabilityFormController, which reads them back through the IReadabilityFormView members
 * below. The constructor binds every grid column to a ReadabilityItem property, tags each score
 * column with its EnumScoreSystem and builds a map from language code to score columns. Picking a
 * language shows only that language's score columns. CellFormatting colours score cells with the
 * controller's gradients and turns the detected-language cell red when the page language differs
 * from the selected one. InitializeComponent must run before anything else touches a control, and
 * the column map must be filled before the visibility pass runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Histogram;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.NET;
using BrameVel.BL.Readability;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Forms.Readability;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    // https://en.wikipedia.org/wiki/Language_localisation
    // https://en.wikipedia.org/wiki/Language_ISO_639-3

    public partial class ReadabilityForm : TabFormView, IReadabilityFormView, ICloseView
    {
        /// <summary>
        /// The same instance is also assigned to the base Controller property, so the form and its
        /// base share one controller.
        /// </summary>
        ReadabilityFormController controller;
        /// <summary>
        /// Maps a two-letter language code, compared case-insensitively, to the score columns shown
        /// for it. A code with no entry gets an empty array, so every tagged score column is
        /// hidden.
        /// </summary>
        Dictionary<string, DataGridViewColumn[]> dicColLan = new Dictionary<string,DataGridViewColumn[]>(StringComparer.InvariantCultureIgnoreCase);

        public ReadabilityForm()
        {
                       
            // Every designer control used below is created here, so this call has to come first.
            InitializeComponent();

            controller = new ReadabilityFormController(this);
            Controller = controller;

            // Cached copy of the checkbox, which the designer sets to checked. CellFormatting
            // reads this field for each cell instead of querying the control.
            colorize = chkColorize.Checked;

            Icon = BrameVel.WinFormGui.Images.ImgResources.spectacles_16;


			// General programmatic initialization ...
			LanguageItem enLanguageItem = new LanguageItem("en");

            // The member names come from expressions on a sample item, so renaming the
            // LanguageItem properties keeps the combo binding correct.
            cmbLanguage.DisplayMember = ObjectTrait.ExtractPropertyName(enLanguageItem, () => enLanguageItem.NativeName);
            cmbLanguage.ValueMember = ObjectTrait.ExtractPropertyName(enLanguageItem, () => enLanguageItem.TwoLetterISOLanguageName);

            // Item order is English, French, Italian, Spanish, then the other-language item.
            // LanguageCount, GetLanguageItem and SelectLanguageIndex expose these indexes to the
            // controller. The cast in GetSelectedTextLanguage requires every item to be a
            // LanguageItem.
            cmbLanguage.Items.Add(enLanguageItem);
            cmbLanguage.Items.Add(new LanguageItem("fr"));
            cmbLanguage.Items.Add(new LanguageItem("it"));
            cmbLanguage.Items.Add(new LanguageItem("es"));
            cmbLanguage.Items.Add(new OtherLanguageItem());
            


            

            // If this changes the selection, the handler already runs here while dicColLan is
            // still empty, which hides every score column. The explicit handler call further down
            // repeats the pass once the map is filled.
            controller.PreSelectLanguage();  // choose 'language' before 'columns'

            // first init
            LocalizedEnumComboHelper.SetDataSource<PathFilterSyntaxType>(cmbPathFilterSyntaxType);

            // Css is found by its position in the enum's value order, which matches the combo only
            // if SetDataSource lists values in that same order. When Css is missing, IndexOf
            // returns -1 and the combo keeps its default selection.
            PathFilterSyntaxType[] values = (PathFilterSyntaxType[])Enum.GetValues(typeof(PathFilterSyntaxType));
            int index = values.IndexOf(PathFilterSyntaxType.Css);
            if (index > -1)
                cmbPathFilterSyntaxType.SelectedIndex = index;



            // A divider of this width gives a thicker right edge to the URL, language, letter and
            // title columns and to the last score column of each group. colES_Szigriszt uses the
            // literal 2, so changing this constant does not affect that column.
            const int dividerWidth = 2;


            // Setup DataGrid columns
            var dummyRI = new ReadabilityItem();
            // DataPropertyName values take effect once SortableBind hands the grid a list of
            // ReadabilityItem rows.
            colURL.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI , () => dummyRI.Url);
            colURL.DividerWidth = dividerWidth; // so that it can't be lowered with mouse drag

            colDetectedLanguage.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.DetectedLanguage);
            colDetectedLanguage.DividerWidth = dividerWidth;


            colWords.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Words);
           
            colSentences.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Sentences);
      
            colLetters.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Letters);
            colLetters.DividerWidth = dividerWidth; // so that it can't be lowered with mouse drag

            colTitle.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Title);
            colTitle.DividerWidth = dividerWidth; // so that it can't be lowered with mouse drag




            // The Tag marks a column as a score column. Language visibility, colouring and
            // histogram lookup all test for an EnumScoreSystem tag, and they leave untagged
            // columns alone.
            colFRE.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.EN_FleschReadingEase);
            colFRE.Tag = EnumScoreSystem.EN_FleschReadingEase;
            colFRE.DividerWidth = dividerWidth; // so that it can't be lowered with mouse drag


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
            colCLI.DividerWidth = dividerWidth; // so that it can't be lowered with mouse drag

            colAvgReadLev.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.AvgReadLev);
            colAvgReadLev.Tag = EnumScoreSystem.AvgReadLev;
            colAvgReadLev.DividerWidth = dividerWidth; // so that it can't be lowered with mouse drag





            colIT_FleschVaccaFranchina1972.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_FleschVaccaFranchina1972);
            colIT_FleschVaccaFranchina1972.Tag = EnumScoreSystem.IT_FleschVaccaFranchina1972;

            colIT_FleschVaccaFranchina1986.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_FleschVaccaFranchina1986);
            colIT_FleschVaccaFranchina1986.Tag = EnumScoreSystem.IT_FleschVaccaFranchina1986;

            colIT_Gulpease.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_Gulpease);
            colIT_Gulpease.Tag = EnumScoreSystem.IT_Gulpease;
            colIT_Gulpease.DividerWidth = dividerWidth; // so that it can't be lowered with mouse drag


            colFR_KandelMoles.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.FR_KandelMoles);
            colFR_KandelMoles.Tag = EnumScoreSystem.FR_KandelMoles;

            colFR_Szigriszt.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.FR_Szigriszt);
            colFR_Szigriszt.Tag = EnumScoreSystem.FR_Szigriszt;
            colFR_Szigriszt.DividerWidth = dividerWidth; // so that it can't be lowered with mouse drag


            colES_Huerta.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.ES_Huerta);
            colES_Huerta.Tag = EnumScoreSystem.ES_Huerta;


            colES_Szigriszt.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.ES_Szigriszt);
            colES_Szigriszt.Tag = EnumScoreSystem.ES_Szigriszt;
            colES_Szigriszt.DividerWidth = 2; // so that it can't be lowered with mouse drag



            // Only membership counts, because the visibility pass uses Contains. For example, the
            // English array need not follow grid order.
            dicColLan["it"] = new DataGridViewColumn[] { colIT_FleschVaccaFranchina1972, colIT_FleschVaccaFranchina1986, colIT_Gulpease };
            dicColLan["en"] = new DataGridViewColumn[] { colFRE, colFleschKincaid, colARI, colCLI, colFog, colSmog, colAvgReadLev };
            dicColLan["fr"] = new DataGridViewColumn[] { colFR_KandelMoles, colFR_Szigriszt };
            dicColLan["es"] = new DataGridViewColumn[] { colES_Huerta, colES_Szigriszt };

           
            // show/hide proper colums
            cmbLanguage_SelectedIndexChanged(null, EventArgs.Empty);
          
            // This handler is attached in code rather than by the designer. It forwards the
            // entered column index to the controller.
            grid.CellEnter += grid_CellEnter;
            // Wraps the grid in an overlay shown while it has no rows. The overlay's link repeats
            // the compute button text, and clicking it runs the same path as the button.
            this.emptyGridC2A = new EmptyControlC2A<DataGridView>(new RowDataGridViewWrapper(grid), controller);

            this.emptyGridC2A.LabelMessage = Strings.ReadSuggestionsSelectCriteria;
            this.emptyGridC2A.LinkMessage = this.btnCompute.Text;
            this.emptyGridC2A.AddTheFirstItem += this.EmptyGridC2A_AddTheFirstItem;

            // This app-wide subscription is removed in Dispose. The handler also returns early if
            // it is raised after the form is disposed.
            TheApp.Instance.LanguageChanged += this.AppLanguageChanged;

            // grid
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<ReadabilityItem>(x => x.Page.GetPageFullUri());
            grid.Controller.IsUrlEligibleForMozFunc = EligibleForMozscapeData;
        }

        void EmptyGridC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            btnCompute_Click(sender, e);
        }

        /// <summary>
        /// Re-applies the localized texts after the application language changes. The label depends
        /// on whether the controller has already computed: if so, it shows the empty-result text;
        /// otherwise it shows the select-criteria prompt.
        /// </summary>
        void AppLanguageChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;

            if (emptyGridC2A != null)
            {
                emptyGridC2A.LinkMessage = this.btnCompute.Text;
                emptyGridC2A.LabelMessage = this.controller.Clicked ?
                    Strings.ReadSuggestionsEmptyResultSet : Strings.ReadSuggestionsSelectCriteria;
            }

            // cmbPathFilterSyntaxType
            PathFilterSyntaxType selected = this.GetSelectedValue();
            // Rebuilding the data source with localized names resets the selection. The enum value
            // read just before is restored right after.
            LocalizedEnumComboHelper.SetDataSource<PathFilterSyntaxType>(cmbPathFilterSyntaxType);
            LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<PathFilterSyntaxType>(cmbPathFilterSyntaxType, selected);

            controller.SetLinkOptionsText();
        }

        #region TabFormView override

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        /// <summary>
        /// The controller's work is aborted before the base class performs its own abort.
        /// </summary>
        public override void Abort()
        {
            controller.Abort();
            base.Abort();
        }


        #endregion

        #region events

        /// <summary>
        /// Also called directly from the constructor with a null sender. When nothing is selected
        /// the index is -1 and the pass is skipped. For example, selecting "fr" shows the two
        /// French score columns and hides every other tagged column; untagged columns are not
        /// touched.
        /// </summary>
        void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLanguage.SelectedIndex < 0)
                return;

            string currentLanguage = GetSelectedTextLanguage();

            DataGridViewColumn[] colsLanguage = dicColLan.ContainsKey(currentLanguage) ? dicColLan[currentLanguage] : new DataGridViewColumn[0];
            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (col.Tag != null && col.Tag is EnumScoreSystem)
                {
                    col.Visible = colsLanguage.Contains(col);
                }
            }
        }

        
        void txtXPath_TextChanged(object sender, EventArgs e)
        {
            // Removes any error icon set by XPathErrorProvider as soon as the user edits the
            // expression.
            errorProvider.Clear();
        }

        void btnCompute_Click(object sender, EventArgs e)
        {
            controller.Compute();
        }



        void grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            controller.CellEnter(e.ColumnIndex, sender);

        }

        /// <summary>
        /// When colorize is off, the method returns at once, which skips both the score colouring
        /// and the red language-mismatch highlight.
        /// </summary>
        void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!colorize)
                return;

            // A column index of -1 means the row-header cell, which has no grid column.
            if (e.ColumnIndex == -1)
                return;

            DataGridViewColumn col = grid.Columns[e.ColumnIndex];


            // not a score column ?
            if (col.Tag == null)
            {
                if (e.ColumnIndex == this.colDetectedLanguage.Index)
                {
                    // handle special case 'colDetectedLanguage'

                    var html = e.Value as string;
                    // The raw cell value is parsed to obtain a readable language name and a
                    // two-letter code. The name replaces the displayed text only when the parser
                    // yields one.
                    if (!string.IsNullOrEmpty(html))
                    {
                        var parser = new HrefLangAttributeParser(html);
                        if (parser.LanguageName != null)
                        {
                            e.Value = parser.LanguageName;
                            e.FormattingApplied = true;
                        }
                        

                        // The mismatch check runs even when no name was found. For example, with
                        // "en" selected and a parsed code of "FR", the cell turns red; with "xx"
                        // selected, no cell is ever flagged.
                        string current = this.GetSelectedTextLanguage();
                        if (current != "xx" &&
                            string.Compare(parser.LanguageCode2Letters, current, StringComparison.InvariantCultureIgnoreCase) != 0)
                        {
                            e.CellStyle.BackColor = Color.Red;
                        }
                    }
                }

                return;
            }


            if (!(col.Tag is EnumScoreSystem))
                return;

            EnumScoreSystem es = (EnumScoreSystem)col.Tag;

            // Score systems without a gradient in the controller's colour table keep the default
            // cell style.
            if (!controller.DicColors.ContainsKey(es))
                return;

            // should get blank ?
            if (e.Value == null || Double.IsNaN((double) e.Value))
            {
                e.Value = null;
                return;
            }

            ColorGradient cg = controller.DicColors[es];
            // The gradient maps the score to a background colour for this cell only. The row's
            // default style is left unchanged.
            e.CellStyle.BackColor = cg.GetColor((double)e.Value).ToColor();
        }

        private void lnkCrawlOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.SwitchOptionsVisibility();
        }

        private void chkSkipLessWordsThan_CheckedChanged(object sender, EventArgs e)
        {
            nudSkipLessWordsThan.Enabled = chkSkipLessWordsThan.Checked;
        }

        private void chkSkipLessSentencesThan_CheckedChanged(object sender, EventArgs e)
        {
            nudSkipLessSentencesThan.Enabled = chkSkipLessSentencesThan.Checked;
        }


        /// <summary>
        /// Refresh repaints the grid, so CellFormatting runs again with the new flag. An empty grid
        /// has nothing to repaint.
        /// </summary>
        private void chkColorize_CheckedChanged(object sender, EventArgs e)
        {
            colorize = chkColorize.Checked;

            if (grid.RowCount != 0)
                grid.Refresh();
        }
      

        void miCopyURL_Click(object sender, EventArgs e)
        {
            controller.CopyURL();
        }
     
        void miBrowseURL_Click(object sender, EventArgs e)
        {
            controller.BrowseURL(this.Handle);
        }
        
        void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // ignore clicks that are not on cells of real rows or on header
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // Only a right click opens the context menu; other buttons keep the grid's normal
            // handling.
            if (e.Button == MouseButtons.Right)
            {
                this.SetCellContextMenu(e, grid, contextMenuStrip);
            }
        }

        /// <summary>
        /// Setting CurrentCell first makes GetSelectedItem, which reads grid.CurrentRow, return the
        /// clicked row. The menu then appears only for data-bound columns whose row holds a
        /// ReadabilityItem with a non-null page.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // Select the cell by the current coordinates
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Only re-populated content when we are on an appropriate cell
            if (!grid.Columns[e.ColumnIndex].IsDataBound)
                return;

            // Only re-populated content when we are on an appropriate cell
            ReadabilityItem readItem = grid.Rows[e.RowIndex].DataBoundItem as ReadabilityItem;
            if (readItem == null)
                return;

            CrawledPage page = readItem.Page;
            if (page == null)
                return;

            List<ToolStripItem> itemsToShow = ChoseMenuItemsForPage(page);
            BrameVel.WinFormGui.Controls.SiteTree.SetMenuItemsVisibility(contextMenu, itemsToShow);

            // Arrange the location where the right click menu can be shown
            Rectangle cellRect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // The mouse coordinates are relative to the cell, so the cell rectangle's offset is
            // added to place the menu in grid coordinates.
            contextMenu.Show(grid, new Point(cellRect.Left + e.X, cellRect.Top + e.Y));
        }

        /// <summary>
        /// The page argument is not used; both URL actions are returned for every page.
        /// </summary>
        List<ToolStripItem> ChoseMenuItemsForPage(CrawledPage page)
        {
            return new List<ToolStripItem>() { miCopyURL, miBrowseURL };
        }

        /// <summary>
        /// Used by the grid controller to decide per row whether to offer Mozscape data. It returns
        /// false for any item that is not a ReadabilityItem.
        /// </summary>
        bool EligibleForMozscapeData(object item)
        {
            var readItem = item as ReadabilityItem;
            if (readItem == null)
                return false;

            return ViewTabularFormController.IsEligibleForMozscapeData(readItem.Page);
        }

        #endregion

        #region interface IReadabilityFormView

        public IDataGridViewExView GetDataGridViewExView()
        {
            return grid;
        }

        public string XPathText
        {
            get { return txtXPath.Text; }
        }

        public string PathFilterText
        {
            get { return txtPathFilter.Text; }
        }

        public void ShowMessageBox(string pathFilterErrorMessage)
        {
            TheApp.Instance.ShowMessageBox(
                () => MessageBox.Show(
                    this,
                    pathFilterErrorMessage,
                    Strings.MessageTitleError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error));
        }

        /// <summary>
        /// The theme colour and the enabled state change together, so a disabled button takes the
        /// plain control colour.
        /// </summary>
        public void EnableDisableComputeButton(bool enabled)
        {
            Color color = enabled ?
                ThemeManager.CurrentTheme.ActionButton2 :
                SystemColors.Control;

            ThemeManager.SetActionButtomTheme(this.btnCompute, color);
            SafeGui.SetEnable(this.btnCompute, enabled);
        }

        /// <summary>
        /// Returns null when there is no current row or when the bound item is not a
        /// ReadabilityItem.
        /// </summary>
        public ReadabilityItem GetSelectedItem()
        {
            if (grid.CurrentRow == null)
                return null;

            return grid.CurrentRow.DataBoundItem as ReadabilityItem;
        }

        /// <summary>
        /// Written by the constructor and by the colorize checkbox handler; read by CellFormatting.
        /// </summary>
        bool colorize;
        /// <summary>
        /// The word, sentence and letter columns have no Tag, so they are matched by identity
        /// first. Other untagged columns return null. Tagged columns return null when no results
        /// exist yet or when their score system has no bucket collection.
        /// </summary>
        public HistoBucketCollection<CrawledPage> GetSelectedColumnHistoBucket(int colIdx)
        {

            DataGridViewColumn col = grid.Columns[colIdx];

            if (col == colWords)
                return this.controller.ReadSugg.BucketCollectionWords;
            if (col == colSentences)
                return this.controller.ReadSugg.BucketCollectionSentences;
            if (col == colLetters)
                return this.controller.ReadSugg.BucketCollectionLetters;

            if (col.Tag == null)
                return null;

            if (this.controller.ReadSugg == null ||
                this.controller.ReadSugg.DicBucketCollections == null ||
                this.controller.ReadSugg.DicBucketCollections.Count == 0)
                return null;

            if (!(col.Tag is EnumScoreSystem))
                return null;

            EnumScoreSystem es = (EnumScoreSystem)col.Tag;

            if (!this.controller.ReadSugg.DicBucketCollections.ContainsKey(es))
                return null;

            return this.controller.ReadSugg.DicBucketCollections[es];

        }

        public string GridGwtPreferredSiteProperty
        {
            set { grid.GwtPreferredSiteProperty = value; }
        }

        public void SortableBind(List<ReadabilityItem> overallView, ExportContext context)
        {
            grid.SortableBind<ReadabilityItem>(overallView, context);
        }

        public string LabelMessage
        {
            set
            {
                if (this.emptyGridC2A != null)
                    this.emptyGridC2A.LabelMessage = value;
            }
        }

        public void XPathErrorProvider(string text)
        {
            // A negative padding of 20 places the error icon inside the text box's right edge.
            // Focus then moves to the box so the user can correct it.
            errorProvider.SetIconPadding(txtXPath, -20);
            errorProvider.SetError(txtXPath, text);
            txtXPath.Focus();
        }

        public PathFilterSyntaxType GetSelectedValue()
        {
            PathFilterSyntaxType result = LocalizedEnumComboHelper.GetSelectedValue<PathFilterSyntaxType>(cmbPathFilterSyntaxType);
            return result;
        }

        public bool PanelMiddleVisible
        {
            get { return pnlMiddle.Visible; }
        }

        /// <summary>
        /// The link text is refreshed after the toggle so it can reflect the panel's new
        /// visibility.
        /// </summary>
        public void SwitchOptionsVisibility()
        {
            this.pnlMiddle.Visible = !this.pnlMiddle.Visible;

            this.controller.SetLinkOptionsText();
        }

        public void PathFilterFocus()
        {
            this.txtPathFilter.Focus();
        }

        public bool SkipNonCanonicalChecked
        {
            get { return chkSkipNonCanonical.Checked; }
        }
        public bool SkipNoIndexChecked
        {
            get { return chkSkipNoIndex.Checked; }
        }
        public bool SkipEmptyElementsChecked
        {
            get { return chkSkipEmptyElements.Checked; }
        }
        public bool SkipLessWordsThanChecked
        {
            get { return chkSkipLessWordsThan.Checked; }
        }
        public bool SkipLessSentencesThanChecked
        {
            get { return chkSkipLessSentencesThan.Checked; }
        }

        /// <summary>
        /// The picker's decimal value has no fractional part (DecimalPlaces is 0), so the cast
        /// loses nothing. The designer limits words to 1–100 and sentences to 1–30, and both
        /// default to their maximum.
        /// </summary>
        public int SkipLessWordsThan
        {
            get { return (int)nudSkipLessWordsThan.Value; }
        }
        public int SkipLessSentencesThan
        {
            get { return (int)nudSkipLessSentencesThan.Value; }
        }

        /// <summary>
        /// Requires a selection: an index of -1 makes the Items lookup throw.
        /// </summary>
        public string GetSelectedTextLanguage()
        {
            LanguageItem selectedLanguageItem = (LanguageItem)cmbLanguage.Items[cmbLanguage.SelectedIndex];
            return selectedLanguageItem.TwoLetterISOLanguageName;
        }

        public void CopyToClipboard(string text)
        {
            SafeClipboard.SetText(this, text);
        }


        public string LinkOptionsText
        {
            set
            {
                lnkCrawlOptions.Text = value;
            }
        }

        public int LanguageCount
        {
            get
            {
                return cmbLanguage.Items.Count;
            }
        }

        /// <summary>
        /// Indexes follow the order in which the constructor added the items.
        /// </summary>
        public LanguageItem GetLanguageItem(int idx)
        {
            return (LanguageItem)cmbLanguage.Items[idx];
        }

        /// <summary>
        /// Setting an index that differs from the current one raises SelectedIndexChanged, which
        /// updates score column visibility.
        /// </summary>
        public int SelectLanguageIndex
        {
            set{ cmbLanguage.SelectedIndex = value;}
        }


        private EmptyControlC2A<DataGridView> emptyGridC2A;

        #endregion

        #region ICloseForm

        /// <summary>
        /// These members satisfy ICloseView and have no work to do. Disposal is handled by Dispose
        /// below.
        /// </summary>
        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get { return this.IsDisposed; }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Detaches from the application event, disposes the designer container (which holds the
        /// error provider and the context menu), then unhooks and disposes the empty-grid overlay
        /// before the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TheApp.Instance.LanguageChanged -= this.AppLanguageChanged;

                if (components != null)
                    components.Dispose();

                if (this.emptyGridC2A != null)
                {
                    this.emptyGridC2A.AddTheFirstItem -= this.EmptyGridC2A_AddTheFirstItem;
                    this.emptyGridC2A.Dispose();
                    this.emptyGridC2A = null;
                }

            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
