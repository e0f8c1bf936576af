/*
 * Runs the readability screen. The constructor binds each grid column to a ReadabilityItem
 * property, tags every score column with its EnumScoreSystem, and groups those columns by text
 * language so only the chosen language's formulas stay visible. Clicking compute, or the link in
 * the empty-grid placeholder, stores the colorize flag and language in the grid's DelegParams and
 * hands the work to ReadabilityFormController, which sends rows back through SortableBind. While
 * colorize is on, every cell being painted asks the controller for a background colour and
 * optional replacement text. The view-interface members pass straight through to the two option
 * controls, so the controller never reaches into them itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using BrameVel.BL.Histogram;
using BrameVel.BL.Readability;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms.Readability;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public partial class ReadabilityForm : TabFormView, IReadabilityFormView, ICloseView
    {
        /// <summary>
        /// Created once in the constructor with this form as its view. It is also stored in the
        /// base Controller property, so both references point to the same instance.
        /// </summary>
        private ReadabilityFormController controller;
        /// <summary>
        /// Maps a language code to the score columns shown for it. The case-insensitive comparer
        /// makes "EN" and "en" find the same entry. A code with no entry shows no score columns at
        /// all.
        /// </summary>
        private readonly Dictionary<string, DataGridViewColumn[]> dicColLan =
            new Dictionary<string, DataGridViewColumn[]>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The placeholder shown over the grid while it is empty. Dispose sets it to null, so every
        /// member that uses it checks for null first.
        /// </summary>
        private EmptyControlC2A<DataGridView> emptyGridC2A;

        /// <summary>
        /// Cached copy of readabilityOptions1.Colorize. It is read on every CellFormatting call and
        /// kept in step by chkColorize_CheckedChanged.
        /// </summary>
        private bool colorize;

        public ReadabilityForm()
        {
            // Must run first, because every control and column used below is created inside
            // InitializeComponent.
            InitializeComponent();

            // The controller is built before any event is wired, because the handlers and lambdas
            // attached below call into it.
            controller = new ReadabilityFormController(this);
            Controller = controller;
            colorize = readabilityOptions1.Colorize;

            Icon = ImgResources.spectacles_16;

            // Runs before the initial cmbLanguage_SelectedIndexChanged call further down. That
            // handler does nothing while the selection index is below zero, and
            // InitializeComponent starts it at -1.
            readabilityBasicOptions1.Controller.PreSelectLanguage();

            readabilityOptions1.PathFilterSyntaxType_SetDataSource();
            // Regex's position in the enum's value order is used as the combo index, which relies
            // on the data source just set listing syntax types in that same order. If Regex is not
            // found, IndexOf yields -1 and the current selection is kept.
            var syntaxTypes = (PathFilterSyntaxType[]) Enum.GetValues(typeof (PathFilterSyntaxType));
            int indexRegex = syntaxTypes.IndexOf(PathFilterSyntaxType.Regex);
            if (indexRegex > -1)
            {
                readabilityOptions1.PathFilterSyntaxType_SelectedIndex = indexRegex;
            }

            // Wider dividers mark the boundaries between column groups: URL, detected language,
            // the text counts, the title and each language's formula set.
            const int COLUMN_DIVIDER_WIDTH = 2;

            #region initialization

            // Serves only as the target of the lambdas below, so each DataPropertyName comes from
            // a ReadabilityItem property reference rather than a hand-typed string.
            var dummyRI = new ReadabilityItem();

            colURL.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Url);
            colURL.DividerWidth = COLUMN_DIVIDER_WIDTH;

            colDetectedLanguage.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.DetectedLanguage);
            colDetectedLanguage.DividerWidth = COLUMN_DIVIDER_WIDTH;

            colWords.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Words);
            colSentences.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Sentences);
            colLetters.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Letters);
            colLetters.DividerWidth = COLUMN_DIVIDER_WIDTH;
            colTitle.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.Title);
            colTitle.DividerWidth = COLUMN_DIVIDER_WIDTH;

            // The Tag is what marks a score column. Language switching, cell colouring and
            // histogram lookup all test for an EnumScoreSystem tag, so untagged columns (URL,
            // language, counts, title) are never hidden by a language change.
            colFRE.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.EN_FleschReadingEase);
            colFRE.Tag = EnumScoreSystem.EN_FleschReadingEase;
            colFRE.DividerWidth = COLUMN_DIVIDER_WIDTH;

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
            colCLI.DividerWidth = COLUMN_DIVIDER_WIDTH;

            colAvgReadLev.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.AvgReadLev);
            colAvgReadLev.Tag = EnumScoreSystem.AvgReadLev;
            colAvgReadLev.DividerWidth = COLUMN_DIVIDER_WIDTH;

            colIT_FleschVaccaFranchina1972.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_FleschVaccaFranchina1972);
            colIT_FleschVaccaFranchina1972.Tag = EnumScoreSystem.IT_FleschVaccaFranchina1972;

            colIT_FleschVaccaFranchina1986.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_FleschVaccaFranchina1986);
            colIT_FleschVaccaFranchina1986.Tag = EnumScoreSystem.IT_FleschVaccaFranchina1986;

            colIT_Gulpease.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.IT_Gulpease);
            colIT_Gulpease.Tag = EnumScoreSystem.IT_Gulpease;
            colIT_Gulpease.DividerWidth = COLUMN_DIVIDER_WIDTH;

            colFR_KandelMoles.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.FR_KandelMoles);
            colFR_KandelMoles.Tag = EnumScoreSystem.FR_KandelMoles;

            colFR_Szigriszt.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.FR_Szigriszt);
            colFR_Szigriszt.Tag = EnumScoreSystem.FR_Szigriszt;
            colFR_Szigriszt.DividerWidth = COLUMN_DIVIDER_WIDTH;

            colES_Huerta.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.ES_Huerta);
            colES_Huerta.Tag = EnumScoreSystem.ES_Huerta;

            colES_Szigriszt.DataPropertyName = ObjectTrait.ExtractPropertyName(dummyRI, () => dummyRI.ES_Szigriszt);
            colES_Szigriszt.Tag = EnumScoreSystem.ES_Szigriszt;
            colES_Szigriszt.DividerWidth = COLUMN_DIVIDER_WIDTH;
            #endregion

            // Each tagged column should appear in exactly one list. A tagged column missing from
            // every list is hidden for every language. For example, "en" shows seven columns and
            // "fr" shows two.
            dicColLan["it"] = new DataGridViewColumn[] { colIT_FleschVaccaFranchina1972, colIT_FleschVaccaFranchina1986, colIT_Gulpease };
            dicColLan["en"] = new DataGridViewColumn[] { colFRE, colFleschKincaid, colARI, colCLI, colFog, colSmog, colAvgReadLev };
            dicColLan["fr"] = new DataGridViewColumn[] { colFR_KandelMoles, colFR_Szigriszt };
            dicColLan["es"] = new DataGridViewColumn[] { colES_Huerta, colES_Szigriszt };

            // Applies the initial column visibility once, before the handler is subscribed to the
            // language selector. The null sender is never read.
            cmbLanguage_SelectedIndexChanged(null, EventArgs.Empty);

            // CellEnter is wired here, while CellFormatting and CellMouseDown are wired in
            // InitializeComponent.
            grid.CellEnter += grid_CellEnter;

            // The placeholder's link reuses the compute button's caption, and its label starts
            // with the select-criteria prompt.
            emptyGridC2A = new EmptyControlC2A<DataGridView>(new RowDataGridViewWrapper(grid), controller)
            {
                LabelMessage = Strings.ReadSuggestionsSelectCriteria,
                LinkMessage = btnCompute.Text
            };
            // Routes the placeholder's link into the same compute path as the button.
            emptyGridC2A.AddTheFirstItem += EmptyGridC2A_AddTheFirstItem;

            // App-wide event. The handler returns early once this form is disposed.
            TheApp.Instance.LanguageChanged += AppLanguageChanged;

            // Builds each row's full page address from its crawled page, for the grid's own URL
            // features.
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<ReadabilityItem>(x => x.Page.GetPageFullUri());
            grid.Controller.IsUrlEligibleForMozFunc = EligibleForMozscapeData;

            readabilityBasicOptions1.Controller.SelectedIndexChanged += cmbLanguage_SelectedIndexChanged;
            readabilityOptions1.Controller.ColorizeCheckedChanged += chkColorize_CheckedChanged;

            // These handlers only raise the controller's help events. Each control's own behaviour
            // is wired separately.
            readabilityBasicOptions1.Controller.LanguageClick += (sender, e) => controller.RaiseVSSHelpEvent_Language();
            readabilityBasicOptions1.Controller.XPathClick += (sender, e) => controller.RaiseVSSHelpEvent_XPath();
            // btnCompute ends up with two Click handlers: btnCompute_Click from
            // InitializeComponent and this help lambda.
            btnCompute.Click += (sender, e) => controller.RaiseVSSHelpEvent_BtnCompute();
            lnkCrawlOptions.Click += (sender, e) => controller.RaiseVSSHelpEvent_ShowHideOptions();
            readabilityOptions1.Controller.PathFilterClick += (sender, e) => controller.RaiseVSSHelpEvent_PathFilter();
            readabilityOptions1.Controller.PathFilterSyntaxTypeClick += (sender, e) => controller.RaiseVSSHelpEvent_PathFilterSyntaxType();
            readabilityOptions1.Controller.SkipNoIndexClick += (sender, e) => controller.RaiseVSSHelpEvent_SkipNoIndex();
            readabilityOptions1.Controller.SkipNonCanonicalClick += (sender, e) => controller.RaiseVSSHelpEvent_SkipNonCanonical();
            readabilityOptions1.Controller.SkipEmptyElementsClick += (sender, e) => controller.RaiseVSSHelpEvent_SkipEmptyElements();
            readabilityOptions1.Controller.ColorizeClick += (sender, e) => controller.RaiseVSSHelpEvent_Colorize();
            readabilityOptions1.Controller.SkipLessWordsThanClick += (sender, e) => controller.RaiseVSSHelpEvent_SkipLessWordsThan();
            readabilityOptions1.Controller.SkipLessSentencesThanClick += (sender, e) => controller.RaiseVSSHelpEvent_SkipLessSentencesThan();
        }

        /// <summary>
        /// The placeholder link acts exactly like pressing compute.
        /// </summary>
        void EmptyGridC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            btnCompute_Click(sender, e);
        }

        /// <summary>
        /// Reapplies the localized texts after the UI language changes.
        /// </summary>
        void AppLanguageChanged(object sender, EventArgs e)
        {

            if (IsDisposed) return;
            if (emptyGridC2A != null)
            {
                emptyGridC2A.LinkMessage = btnCompute.Text;
                // Controller.Clicked chooses between the empty-result message and the
                // select-criteria prompt.
                emptyGridC2A.LabelMessage = controller.Clicked ? 
                    Strings.ReadSuggestionsEmptyResultSet : Strings.ReadSuggestionsSelectCriteria;
            }

            // The selected value is captured before the data source is rebuilt with localized
            // names, then restored by value, so the user's choice survives the rebinding.
            PathFilterSyntaxType selectedSyntaxType = SelectedSyntaxType;
            readabilityOptions1.PathFilterSyntaxType_SetDataSource();
            
            readabilityOptions1.PathFilterSyntaxType_PreservePreviousLocalizedPropertyValue(selectedSyntaxType);

            controller.SetLinkOptionsText();
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        /// <summary>
        /// The controller is aborted before the base class runs its own abort.
        /// </summary>
        public override void Abort()
        {
            controller.Abort();
            
            base.Abort();
        }

        /// <summary>
        /// Walks all columns and sets visibility only for those tagged with an EnumScoreSystem. For
        /// example, choosing "fr" leaves colFR_KandelMoles and colFR_Szigriszt visible and hides
        /// every other score column.
        /// </summary>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (readabilityBasicOptions1.SelectedIndex < 0)
                return;

            string selectedTextLang = SelectedTextLanguage;

            // An unmapped language gets an empty array, so the Contains test below fails and every
            // score column is hidden.
            var dcol = dicColLan.ContainsKey(selectedTextLang) ? 
                dicColLan[selectedTextLang] : new DataGridViewColumn[0];
            foreach (DataGridViewColumn col in grid.Columns)
            {

                if (col.Tag == null)
                {
                    continue;
                }

                if (!(col.Tag is EnumScoreSystem))
                {
                    continue;
                }

                // Contains compares column references, so only the column objects listed in
                // dicColLan count.
                col.Visible = dcol.Contains(col);
            }



        }

        /// <summary>
        /// A new array is built on every click, and the bool is boxed at that moment, so toggling
        /// colorize afterwards does not change the parameters of a compute that is already running.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            grid.Controller.DelegParams = new object[] {colorize, 1, SelectedTextLanguage};
            controller.Compute();
        }

        void grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            controller.CellEnter(e.ColumnIndex, sender);
        }

        /// <summary>
        /// Runs for every painted cell. When colorize is off it returns at once, so neither colours
        /// nor replacement text are applied.
        /// </summary>
        void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!colorize)
                return;

            // Index -1 is the row-header column, which has no entry in grid.Columns.
            if (e.ColumnIndex == -1)
                return;

            DataGridViewColumn col = grid.Columns[e.ColumnIndex];


            string strNumberReadability = null;
            // The second argument tells the controller whether this is the detected-language
            // column. The column's Tag (an EnumScoreSystem or null) and the raw value decide the
            // colour and the optional replacement text.
            VssColor cellBackgroundColor = controller.GetCellBackgroundColor(
                colorize, e.ColumnIndex == colDetectedLanguage.Index, SelectedTextLanguage, col.Tag, e.Value, ref strNumberReadability);

            // When replacement text is returned, FormattingApplied stops the grid from applying
            // its own format string to it.
            if (strNumberReadability != null)
            {
                // Canceling the formatting by substituting the value
                e.Value = strNumberReadability;
                e.FormattingApplied = true;
            }

            // A null colour leaves the cell's default background.
            if (cellBackgroundColor == null)
                return;

            e.CellStyle.BackColor = VssColorHelper.ToColor(cellBackgroundColor);
        }
        #region link options /////////////////////////////////////////////////////////////////////////////

        void lnkCrawlOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchOptionsVisibility();
        }

        /// <summary>
        /// Refreshes the cache read by grid_CellFormatting.
        /// </summary>
        void chkColorize_CheckedChanged(object sender, EventArgs e)
        {
            colorize = readabilityOptions1.Colorize;

            // Repainting makes every visible cell run CellFormatting again with the new flag. An
            // empty grid has nothing to repaint.
            if (grid.RowCount != 0)
                grid.Refresh();
        }

        #endregion /////////////////////////////////////////////////////////////////////////////

        /////////////////////
        // context
        private void miCopyURL_Click(object sender, System.EventArgs e)
        {
            controller.CopyURL();
        }

        private void miBrowseURL_Click(object sender, System.EventArgs e)
        {
            // The form's window handle goes to the controller along with the request.
            controller.BrowseURL(Handle);
        }

        /// <summary>
        /// Header cells report index -1, so only right-clicks on real data cells open the menu.
        /// </summary>
        void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            if (e.Button != MouseButtons.Right)
                return;

            SetCellContextMenu(e, grid, contextMenuStrip);
        }

        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // The current cell moves to the clicked cell first, so GetSelectedItem, which reads
            // CurrentRow, returns the clicked row's item when a menu entry is chosen.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Unbound columns, and rows without a ReadabilityItem or page, get no menu.
            if (!grid.Columns[e.ColumnIndex].IsDataBound)
                return;

            var item = grid.Rows[e.RowIndex].DataBoundItem as ReadabilityItem;
            if (item == null)
                return;

            CrawledPage page = item.Page;
            if (page == null)
                return;

            List<ToolStripItem> menuItemList = ChoseMenuItemsForPage(page);

            SiteTree.SetMenuItemsVisibility(contextMenu, menuItemList);

            // e.X and e.Y are relative to the cell, so they are offset by the cell's rectangle to
            // place the menu where the click happened.
            Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(grid, new Point(r.Left + e.X, r.Top + e.Y));
        }


        /// <summary>
        /// Returns the same two entries for every page. SiteTree.SetMenuItemsVisibility receives
        /// them as the list of entries to show.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(CrawledPage page)
        {
            var menuItemList = new List<ToolStripItem>();

            menuItemList.Add(miCopyURL);
            menuItemList.Add(miBrowseURL);

            return menuItemList;
        }

        /// <summary>
        /// Rows that are not ReadabilityItem instances are never eligible. Otherwise the decision
        /// rests on the item's page.
        /// </summary>
        bool EligibleForMozscapeData(object item)
        {
            var ri = item as ReadabilityItem;
            if (ri == null)
                return false;

            return ViewTabularFormController.IsEligibleForMozscapeData(ri.Page);
        }

        #region Getters for Derivatives ///////////////////////////////////////////////
        public IDataGridViewExView GetDataGridViewExView()
        {
            return grid;
        }
        public IReadabilityBasicOptionsView GetReadabilityBasicOptions()
        {
            return readabilityBasicOptions1;
        }
        public IReadabilityOptionsView GetReadabilityOptions()
        {
            return readabilityOptions1;
        }
        #endregion ///////////////////////////////////////////////

        #region IReadabilityFormView Members
        public string XPathText
        {
            get { return readabilityBasicOptions1.XPathText; }
            set { readabilityBasicOptions1.XPathText = value; }
        }

        public string PathFilterText
        {
            get { return readabilityOptions1.PathFilter; }
            set { readabilityOptions1.PathFilter = value; }
        }

        public void ShowErrorMessageBox(string pathFilterErrorMessage)
        {
            readabilityOptions1.ShowErrorMessageBox(pathFilterErrorMessage);
        }

        /// <summary>
        /// The button colour is set before the enabled state. A disabled button falls back to the
        /// system control colour.
        /// </summary>
        public void EnableDisableComputeButton(bool enabled)
        {
            Color color = (enabled ?
                ThemeManager.CurrentTheme.ActionButton2 : SystemColors.Control);

            ThemeManager.SetActionButtomTheme(btnCompute, color);
            SafeGui.SetEnable(btnCompute, enabled);
        }

        /// <summary>
        /// Returns null when there is no current row or when the bound item is not a
        /// ReadabilityItem.
        /// </summary>
        public ReadabilityItem GetSelectedItem()
        {
            if (grid.CurrentRow == null)
                return null;

            var item = grid.CurrentRow.DataBoundItem as ReadabilityItem;

            return item;
        }

        /// <summary>
        /// Serves the histogram for a clicked column. The word, sentence and letter columns have
        /// their own collections, which are returned before any tag check.
        /// </summary>
        public HistoBucketCollection<CrawledPage> GetSelectedColumnHistoBucket(int colIdx)
        {
            DataGridViewColumn col = grid.Columns[colIdx];
            // words/sentences/charactes are outside of reading algorithms, handle it here
            if (col == colWords)
                return controller.ReadSugg.BucketCollectionWords;
            if (col == colSentences)
                return controller.ReadSugg.BucketCollectionSentences;
            if (col == colLetters)
                return controller.ReadSugg.BucketCollectionLetters;

            // for reading scores
            if (col.Tag == null)
                return null;

            // Score columns return null when there are no results yet, or when the results have no
            // histogram collections.
            if (!(controller.ReadSugg != null && controller.ReadSugg.DicBucketCollections != null) || 
                controller.ReadSugg.DicBucketCollections.Count == 0)
                return null;

            if (!(col.Tag is EnumScoreSystem))
                return null;

            // The tag is used as the dictionary key. For example, colFog looks up
            // EnumScoreSystem.Fog, and a system with no computed histogram yields null.
            var sys = (EnumScoreSystem)col.Tag;
            if (!controller.ReadSugg.DicBucketCollections.ContainsKey(sys))
                return null;

            return controller.ReadSugg.DicBucketCollections[sys];
        }

        /// <summary>
        /// Explicit interface implementation, so it can only be called through
        /// IReadabilityFormView.
        /// </summary>
        string IReadabilityFormView.GetColumnName(int colIdx)
        {
            DataGridViewColumn col = grid.Columns[colIdx];
            return col.Name;
        }

        public string GridGwtPreferredSiteProperty
        {
            set { grid.GwtPreferredSiteProperty = value; }
        }

        public void SortableBind(List<ReadabilityItem> overallView, Controls.DataGridViewExStuff.ExportContext context)
        {
            grid.SortableBind(overallView, context);
        }

        /// <summary>
        /// Write-only. After Dispose has cleared the placeholder, assignments are silently ignored.
        /// </summary>
        public string LabelMessage
        {
            set
            {
                if (emptyGridC2A != null)
                {
                    emptyGridC2A.LabelMessage = value;
                }
            }
        }

        public PathFilterSyntaxType SelectedSyntaxType
        {
            get { return readabilityOptions1.SelectedSyntaxType; }
            set { readabilityOptions1.SelectedSyntaxType = value; }
        }


        public bool PanelMiddleVisible
        {
            get
            {
                return pnlMiddle.Visible;
            }
        }

        #region PanelMiddle visibility
        /// <summary>
        /// Toggles the options panel, then asks the controller to update the link caption to match
        /// the new state.
        /// </summary>
        public void SwitchOptionsVisibility()
        {
            pnlMiddle.Visible = !pnlMiddle.Visible;
            controller.SetLinkOptionsText();
        }

        #endregion ///////////////// 
        public void PathFilterFocus()
        {
            readabilityOptions1.PathFilterFocus();
        }
        #endregion

        #region options ////////////////////////////////////////

        public bool SkipNonCanonicalChecked
        {
            get { return readabilityOptions1.SkipNonCanonical; }
            set { readabilityOptions1.SkipNonCanonical = value; }
        }

        public bool SkipNoIndexChecked
        {
            get { return readabilityOptions1.SkipNoIndex; }
            set { readabilityOptions1.SkipNoIndex = value; }
        }

        public bool SkipEmptyElementsChecked
        {
            get { return readabilityOptions1.SkipEmptyElements; }
            set { readabilityOptions1.SkipEmptyElements = value; }
        }

        public bool SkipLessWordsThanChecked
        {
            get { return readabilityOptions1.SkipLessWordsThan; }
            set { readabilityOptions1.SkipLessWordsThan = value; }
        }

        public bool SkipLessSentencesThanChecked
        {
            get { return readabilityOptions1.SkipLessSentencesThan; }
            set { readabilityOptions1.SkipLessSentencesThan = value; }
        }

        public int SkipLessWordsThan
        {
            // The decimal value is cast to int, which drops any fractional part.
            // InitializeComponent starts the word value at 100 and the sentence value at 30.
            get { return (int)readabilityOptions1.SkipLessWordsThan_Value; }
            set { readabilityOptions1.SkipLessWordsThan_Value = value; }
        }

        public int SkipLessSentencesThan
        {
            get { return (int)readabilityOptions1.SkipLessSentencesThan_Value; }
            set { readabilityOptions1.SkipLessSentencesThan_Value = value; }
        }

        #endregion ////////////////////////////////////////
        

 

        /// <summary>
        /// The language code read here is also the key into dicColLan and part of DelegParams.
        /// </summary>
        public string SelectedTextLanguage
        {
            get { return readabilityBasicOptions1.GetSelectedTextLanguage(); }
            set { readabilityBasicOptions1.SetSelectedLanguage(value); }
        }

        /// <summary>
        /// The form is passed as the owner of the clipboard call.
        /// </summary>
        public void CopyToClipboard(string text)
        {
            SafeClipboard.SetText(this, text);
        }

        public string LinkOptionsText
        {
            set { lnkCrawlOptions.Text = value; }
        }

        #region ICloseView Members
        /// <summary>
        /// CloseForm and DisposeForm do nothing. Closing and disposal go through the normal form
        /// lifecycle and the Dispose override below.
        /// </summary>
        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get { return IsDisposed; }
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Disposes the component container first, then the placeholder, and leaves the base
        /// class's Dispose for last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                TheApp.Instance.LanguageChanged -= AppLanguageChanged;

                // The handler is detached before the placeholder is disposed. Setting the field to
                // null makes LabelMessage and AppLanguageChanged skip it from then on.
                if (emptyGridC2A != null)
                {
                    emptyGridC2A.AddTheFirstItem -=new EventHandler<EventArgs>(EmptyGridC2A_AddTheFirstItem);
                    emptyGridC2A.Dispose();
                    emptyGridC2A = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
