/*
 * Lets the user build named sets of expressions, each an XPath with an action and a first-only
 * flag shown as one result-grid column beside Url and Title, and runs them over the stored pages
 * of a crawl session. PrepareData has two modes, switched by clicked. Before the first Apply it
 * loads the session's pages, counts and the app-wide expression sets; after that it runs a fresh
 * DataExtractor over the same pages, and LoadUIOnDataReady binds either the result rows or the
 * counts and an empty set. workingExpressions is shared by the list box and the grid, whose extra
 * columns carry the same Expression objects as Tags; when a set is selected it wraps that set's
 * own Expressions list, so edits land in the set. isDirty drives the toolbar and a "* " title
 * prefix, while processEvents keeps programmatic control updates from counting as edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.DataExtraction;
using BrameVel.BL.Utils;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Tools;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Tab form that edits expression sets, extracts data with them and exposes the result grid to
    /// the rest of the GUI through the interfaces listed here, for page selection, code and DOM
    /// navigation, session viewing and export.
    /// </summary>
    public class DataExtractionForm : TabForm, 
        IRunnable,
        IPageNodeSelector,
        ICrawlSessionViewer,
        BrameVel.WinFormGui.GuiInterfaces.IPageDomFeeder,
        BrameVel.WinFormGui.GuiInterfaces.IPageHtmlFeeder,
        IShowInCodeSource,
        IShowInDomSource,        
        IExportable
    {
        
        #region fields, enums, delegates, ctors and ctors helpers

        /// <summary>
        /// Prefix that SetDirty puts in front of the form's Text while there are unsaved changes
        /// and strips again when they are saved or discarded; for example a title "Extraction"
        /// reads "* Extraction" while dirty.
        /// </summary>
        private const string dirtyTag = "* ";

        /// <summary>
        /// These property names are filled once by the static constructor and used as the member
        /// names in the DataBindings.Add calls of BindExpressionToUI and BindExpressionSetToUI.
        /// </summary>
        private static readonly string textboxTextPropertyName;
        private static readonly string comboSelectedItemPropertyName;
        private static readonly string checkboxPropertyName;
        private static readonly string expressionSetNamePropertyName;
        private static readonly string expressionNamePropertyName;
        private static readonly string expressionValuePropertyName;
        private static readonly string expressionActionPropertyName;
        private static readonly string expressionFirstOnlyPropertyName;
        
        /// <summary>
        /// Session handed in by SetStartingData; its pages are the input of every extraction and
        /// its BaseUri is attached to extraction errors.
        /// </summary>
        private CrawlingSession crawlSession = null;
        private DataExtractor dataExtractor = null;
        /// <summary>
        /// Loaded from the database on the first PrepareData pass only; every later Apply reuses
        /// this same collection.
        /// </summary>
        private ICollection<CrawledPage> pagesList = null;
        /// <summary>
        /// Number of pages loaded; with totHttpRequests it feeds the CountsComputed event, e.g. 10
        /// pages of which 7 are Explored give Items 10 and Requests 7.
        /// </summary>
        private int totItems = 0;
        private int totHttpRequests = 0;
        /// <summary>
        /// False until the first Apply; from then on PrepareData and LoadUIOnDataReady take their
        /// extraction branches. Nothing in this form sets it back to false.
        /// </summary>
        private bool clicked = false;        
        /// <summary>
        /// Built by btnApplyExpression_Click and handed to the DataExtractor created in the next
        /// PrepareData pass.
        /// </summary>
        private DataExtractionOptions options = null;        
        /// <summary>
        /// Empty-state wrappers for the grid and the expression list; their "add the first item"
        /// link runs tsNewButton_Click.
        /// </summary>
        private EmptyControlC2A<DataGridView> emptyGridC2A = null;
        private EmptyControlC2A<ListBox> emptyListBoxC2A = null;
        /// <summary>
        /// Refreshed on every EditionChanged; decides whether delete, load and save of expressions
        /// are allowed. EnableDisableMainButtons reads it, so it must be set before that method
        /// runs.
        /// </summary>
        private IEditionMediator editionMediator;
        /// <summary>
        /// Data source of lsbExpressions. The same Expression objects are the Tags of the grid's
        /// expression columns, which lets AlignUIData and the duplicate-name check match columns by
        /// reference. The field is replaced rather than cleared, so the list box must be given the
        /// new instance, as SetSelectedExpressionsSet does.
        /// </summary>
        private BindingList<Expression> workingExpressions = new BindingList<Expression>();      
        /// <summary>
        /// Expression currently bound to the editor controls; it is the only one whose NameChanged
        /// event this form listens to.
        /// </summary>
        private Expression selectedExpression = null;        
        
        /// <summary>
        /// True while the selected set has changes not yet saved or discarded; set only through
        /// SetDirty so the title and buttons follow it.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// When false, the editor change handlers still clear error icons but do not mark the form
        /// dirty. Starts false and first becomes true at the end of BindExpressionSetToUI.
        /// </summary>
        private bool processEvents = false;
        /// <summary>
        /// App-wide list of saved sets taken from TheApp.Instance.ExpressionsSets in the first
        /// PrepareData pass; null there means the stored data could not be loaded and an error is
        /// shown.
        /// </summary>
        private BindingList<ExpressionsSet> expressionSets = null;
        private ExpressionsSet selectedExpressionSet = null;
        /// <summary>
        /// Position of the selected set inside expressionSets, or -1 for a set that has not been
        /// saved yet (new or cloned); saving appends such a set and records its index.
        /// </summary>
        private int selectedExpressionSetIndex = -1;

        private ExpressionNameChooser expressionNameChooser = new ExpressionNameChooser();
        private ExpressionSetNameChooser expressionSetNameChooser = new ExpressionSetNameChooser();
        
        /// <summary>
        /// Each local stays null; it only gives its lambda a typed receiver to take the property
        /// name from.
        /// </summary>
        static DataExtractionForm()
        {
            TextBox txt = null;
            textboxTextPropertyName = ObjectTrait.ExtractPropertyName(txt, () => txt.Text);

            ComboBox cmb = null;
            comboSelectedItemPropertyName = ObjectTrait.ExtractPropertyName(cmb, () => cmb.SelectedItem);

            CheckBox chk = null;
            checkboxPropertyName = ObjectTrait.ExtractPropertyName(chk, () => chk.Checked);

            Expression exp = null;
            expressionNamePropertyName = ObjectTrait.ExtractPropertyName(exp, () => exp.Name);
            expressionValuePropertyName = ObjectTrait.ExtractPropertyName(exp, () => exp.Value);
            expressionActionPropertyName = ObjectTrait.ExtractPropertyName(exp, () => exp.Action);
            expressionFirstOnlyPropertyName = ObjectTrait.ExtractPropertyName(exp, () => exp.FirstOnly);

            ExpressionsSet set = null;
            expressionSetNamePropertyName = ObjectTrait.ExtractPropertyName(set, () => set.Name);
        }

        /// <summary>
        /// Wiring order matters: InitializeComponent creates the controls, then the wrappers,
        /// handlers and column setup below adjust them, overriding some values set at design time.
        /// </summary>
        public DataExtractionForm()
        {
            InitializeComponent();
            
            // The grid is treated as empty until it has more than the two fixed Url and Title
            // columns, which is when the empty-state link is shown.
            RowAndColumnDataGridViewWrapper gridWrapper = new RowAndColumnDataGridViewWrapper(dgResults);
            gridWrapper.ItemsMinNumber = 2;
            emptyGridC2A = new EmptyControlC2A<DataGridView>(gridWrapper);
            emptyGridC2A.LabelMessage = Strings.EmptyDataExtractionGridLabelMessage;
            emptyGridC2A.LinkMessage = Strings.EmptyDataExtractionGridLinkMessage;
            emptyGridC2A.AddTheFirstItem += new EventHandler<EventArgs>(EmptySessionsGridC2A_AddTheFirstItem);
            // Stopping processing from the base form is forwarded to the extractor of the current
            // run, if one has been created.
            ProcessingStopped += (s, e) => { if (dataExtractor != null) { dataExtractor.StopProcessing(); } };

            InitExpressionActionComboItems();
            TheApp.Instance.EditionChanged += new EventHandler<EventArgs>(Instance_EditionChanged);
            // Called once now so editionMediator is set before any button logic reads it.
            Instance_EditionChanged(this, EventArgs.Empty);

            lsbExpressions.DataSource = workingExpressions;
            Expression expr = null;
            // The list shows each expression by its Name property.
            lsbExpressions.DisplayMember = ObjectTrait.ExtractPropertyName(expr, () => expr.Name);

            ListBoxWrapper<BindingList<Expression>> listWrapper = new ListBoxWrapper<BindingList<Expression>>(lsbExpressions);
            emptyListBoxC2A = new EmptyControlC2A<ListBox>(listWrapper);
            emptyListBoxC2A.LabelMessage = Strings.EmptyDataExtractionGridLabelMessage;
            emptyListBoxC2A.LinkMessage = Strings.EmptyDataExtractionGridLinkMessage;
            emptyListBoxC2A.AddTheFirstItem += new EventHandler<EventArgs>(EmptyListBoxExpressionsC2A_AddTheFirstItem);

            dgResults.AutoGenerateColumns = false;
            // Url and Title are mandatory grid columns; only expression columns are added and
            // removed as the user edits.
            dgResults.MandatoryColumns = new List<DataGridViewColumn>() { colUrl, colTitle};
            // Renamed from their design-time names so the duplicate-name check in
            // btnApplyExpression_Click compares against "Url" and "Title".
            colUrl.Name = "Url";
            colTitle.Name = "Title";
            // Each fixed column gets its own placeholder Expression as Tag, distinct from every
            // working expression, so an expression named "url" or "Title" fails the duplicate
            // check.
            colUrl.Tag = new BrameVel.Spider.DB.Entities.Expression() { Name = colUrl.Name };
            colTitle.Tag = new BrameVel.Spider.DB.Entities.Expression() { Name = colTitle.Name };

            // Overrides the single-selection setting made by InitializeComponent.
            dgResults.MultiSelect = true;
            dgResults.PropertyInfoRetriever = new DataGridViewSnippetsRowPropertyInfoRetriever();

            // Editing stays disabled until a set is selected; BindExpressionSetToUI and
            // EnableDisableMainButtons switch these back on.
            toolStrip.Enabled = false;
            pnlControls.Enabled = false;
            dgResults.Enabled = false;
            this.ColumnAdded += new EventHandler(DataExtractionForm_ColumnAdded);
            this.ColumnRemoved += new EventHandler(DataExtractionForm_ColumnRemoved);

            // Each result row supplies its page URI to the grid.
            dgResults.UrlProvider = new DataGridViewUrlProvider<DataGridViewSnippetsRow>(x => x.GetPageUri());
        }
        
        /// <summary>
        /// The grid's empty-state link adds a new expression, like the list box link below.
        /// </summary>
        void EmptySessionsGridC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            this.tsNewButton_Click(sender, e);
        }

        void EmptyListBoxExpressionsC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            this.tsNewButton_Click(sender, e);
        }
        
        /// <summary>
        /// Re-applies the localized empty-state messages after the base form refreshes its own
        /// text.
        /// </summary>
        protected override void RefreshLocalizedContent()
        {
            base.RefreshLocalizedContent();
            emptyGridC2A.LabelMessage = Strings.EmptyDataExtractionGridLabelMessage;
            emptyGridC2A.LinkMessage = Strings.EmptyDataExtractionGridLinkMessage;
            emptyListBoxC2A.LabelMessage = Strings.EmptyDataExtractionGridLabelMessage;
            emptyListBoxC2A.LinkMessage = Strings.EmptyDataExtractionGridLinkMessage;
        }

        /// <summary>
        /// The data must be a CrawlingSession; any other type makes the cast throw, and null fails
        /// on the BaseUri read.
        /// </summary>
        public override void SetStartingData(object data)
        {
            crawlSession = (CrawlingSession)data;
            // An empty BaseUri leaves the grid's preferred site unchanged.
            if (!string.IsNullOrEmpty(crawlSession.BaseUri))
            {
                dgResults.GwtPreferredSiteProperty = crawlSession.BaseUri;
            }
            base.SetStartingData(data);
        }

        /// <summary>
        /// Fills the action combo with every ExpressionAction value in enum order and selects the
        /// first; BindExpressionToUI resets to that same index when no expression is selected.
        /// </summary>
        private void InitExpressionActionComboItems()
        {
            foreach (object item in Enum.GetValues(typeof(ExpressionAction)))
            {
                this.cmbExtractWhat.Items.Add(item);
            }

            if (cmbExtractWhat.Items.Count > 0)
            {
                cmbExtractWhat.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Picks up the mediator for the current edition and recomputes the expression buttons,
        /// since their rights depend on it.
        /// </summary>
        void Instance_EditionChanged(object sender, EventArgs e)
        {
            editionMediator = IocContainer.GetEditionMediator();
            EnableDisableControls();
        }

        /// <summary>
        /// With error set every expression button is disabled; otherwise New is always enabled, and
        /// Delete and Apply need a selected expression, Delete also needing the edition's
        /// permission and Apply a non-empty list.
        /// </summary>
        private void EnableDisableControls(bool error = false)
        {
            if (error)
            {
                tsNewButton.Enabled = false;
                tsDeleteButton.Enabled = false;
                tsApplyExpression.Enabled = false;
            }
            else
            {
                tsNewButton.Enabled = true;
                if (selectedExpression != null)
                {
                    tsDeleteButton.Enabled = editionMediator.CanDeleteExpressions;
                    tsApplyExpression.Enabled = (lsbExpressions.Items.Count > 0);
                }
                else
                {
                    tsDeleteButton.Enabled = false;
                    tsApplyExpression.Enabled = false;
                }
            }
        }

        #endregion

        #region behavioural code
        
        /// <summary>
        /// Validates every working expression before any extraction. All checks of one expression
        /// run, so when several fail the last failing check decides which field gets the error and
        /// the focus; the loop then stops at that first bad expression.
        /// </summary>
        private void btnApplyExpression_Click(object sender, EventArgs e)
        {
            bool dataError = false;
            // Snapshot of the grid columns, including Url and Title, for the duplicate-name lookup
            // below.
            DataGridViewColumn[] columnArray = new DataGridViewColumn[this.dgResults.Columns.Count];
            dgResults.Columns.CopyTo(columnArray, 0);
            var workingColumns = new List<DataGridViewColumn>(columnArray);
            foreach (var expression in workingExpressions)
            {
                // A blank or whitespace-only name gets an error icon on the name box and selects
                // that expression so the user sees which one is wrong.
                if (string.IsNullOrWhiteSpace(expression.Name))
                {
                    this.SetSelectedExpression(expression);
                    columnErrorProvider.SetIconPadding(this.txtExpressionName, -20);
                    columnErrorProvider.SetError(this.txtExpressionName, Strings.MessageEmptyColumnNameNotAllowed);
                    this.txtExpressionName.Focus();
                    dataError = true;
                }
                // Names containing three underscores are rejected; the row properties read by
                // GetProperty use the same prefix, as in "___Snippets" and "___Page".
                if (expression.Name != null && expression.Name.IndexOf("___") > -1)
                {
                    this.SetSelectedExpression(expression);
                    columnErrorProvider.SetIconPadding(this.txtExpressionName, -20);
                    columnErrorProvider.SetError(this.txtExpressionName, Strings.MessageTooManyUnderscores);
                    this.txtExpressionName.Focus();
                    dataError = true;
                }
                // An empty value, or one that ValidateXPathAsNodeSet rejects, is marked on the
                // value box.
                if (String.IsNullOrEmpty(expression.Value) || !(XPathHelper.ValidateXPathAsNodeSet(expression.Value)))
                {
                    this.SetSelectedExpression(expression);
                    xPathErrorProvider.SetIconPadding(this.txtExpressionValue, -20);
                    xPathErrorProvider.SetError(this.txtExpressionValue, Strings.MessageInvalidXPath);
                    this.txtExpressionValue.Focus();
                    dataError = true;
                }
                // Finds the first column whose name equals this expression's name, ignoring case.
                // An expression's own column has it as Tag and passes; for two expressions both
                // named "A", the first passes and the second gets the already-exists error, as
                // does any expression named like Url or Title.
                var existingColumns = from c in workingColumns 
                                      where String.Compare(c.Name, expression.Name, StringComparison.InvariantCultureIgnoreCase) == 0
                                      select c.Tag as Expression;
                var existingColumn = existingColumns.FirstOrDefault();
                if (existingColumn != null && !ReferenceEquals(existingColumn, expression))
                {
                    this.SetSelectedExpression(expression);
                    columnErrorProvider.SetIconPadding(this.txtExpressionName, -20);
                    columnErrorProvider.SetError(this.txtExpressionName, Strings.ColumnAlreadyExists);
                    this.txtExpressionName.Focus();
                    dataError = true;
                }
                // Returning here skips extraction entirely, leaving the error icons for the user.
                if (dataError)
                {
                    return;
                }
            }

            // The options hold this BindingList itself, not a copy.
            this.options = new DataExtractionOptions()
                               {
                                   WorkingExpressions = this.workingExpressions
                               };
            // Set before PrepareDataMain so every PrepareData and LoadUIOnDataReady pass from here
            // on takes its extraction branch.
            this.clicked = true;
            this.PrepareDataMain();
        }

        /// <summary>
        /// Any change to the set name clears both error providers; it counts as an edit only while
        /// processEvents is true, so programmatic rebinding leaves the form clean.
        /// </summary>
        private void txtSetName_TextChanged(object sender, EventArgs e)
        {
            columnErrorProvider.Clear();
            xPathErrorProvider.Clear();
            if (!processEvents)
            {
                return;
            }
            SetDirty(true);
        }

        /// <summary>
        /// Clears only the XPath error, since that is the one tied to this box.
        /// </summary>
        private void txtExpressionValue_TextChanged(object sender, EventArgs e)
        {         
            xPathErrorProvider.Clear();
            if (!processEvents)
            {
                return;
            }
            SetDirty(true);
        }

        /// <summary>
        /// Clears only the column-name error; the dirty flag follows the same processEvents rule as
        /// the other editors.
        /// </summary>
        private void txtExpressionName_TextChanged(object sender, EventArgs e)
        {
            columnErrorProvider.Clear();
            if (!processEvents)
            {
                return;
            }
            SetDirty(true);
        }

        /// <summary>
        /// Action and first-only changes have no error icon to clear and only mark the form dirty
        /// when processEvents is true.
        /// </summary>
        private void cmbExtractWhat_SelectedIndexChanged(object sender, EventArgs e)
        {          
            if (!processEvents)
            {
                return;
            }
            SetDirty(true);
        }

        private void chkFirstOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (!processEvents)
            {
                return;
            }
            SetDirty(true);
        }
        
        /// <summary>
        /// Deletes the selected expression after a Yes/No confirmation whose default button is No.
        /// </summary>
        private void btnDeleteExpression_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = DialogResult.None;
            // The Yes/No answer is written into dialogResult from inside the lambda passed to
            // ShowMessageBox.
            TheApp.Instance.ShowMessageBox(
                () => dialogResult = MessageBox.Show(
                    this,
                    string.Format(CultureInfo.InvariantCulture, Strings.ConfirmExpressionDeletion, this.selectedExpression.Name),
                    Strings.MessageTitleWarning, 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Warning, 
                    MessageBoxDefaultButton.Button2));

            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            xPathErrorProvider.Clear();
            // Computed before removal by comparing names with the list's last item, ignoring case.
            bool lastItemRemoved = String.Compare(workingExpressions.Last().Name, selectedExpression.Name, StringComparison.InvariantCultureIgnoreCase) == 0;
            // After removal the item that followed the deleted one moves into this index: deleting
            // B from A, B, C at index 1 leaves A, C and selects C.
            int oldIndex = lsbExpressions.SelectedIndex;
            // The expression's grid column is removed before the expression leaves the list.
            DataGridViewColumnCollectionTrait.RemoveColumn(dgResults.Columns, selectedExpression);
            workingExpressions.Remove(selectedExpression);

            // When the last item was deleted there is no follower, so nothing is reselected here.
            if (!lastItemRemoved)
            {
                SetSelectedExpression(workingExpressions[oldIndex]);
            }
            // An emptied list clears the selection and blanks the editors.
            if ((workingExpressions == null) || (workingExpressions.Count == 0))
            {
                this.SetSelectedExpression(null);
            }

            // Raises ColumnRemoved, whose handler from the constructor marks the form dirty.
            this.OnColumnRemoved(EventArgs.Empty);
        }
        
        #region processing
        
        /// <summary>
        /// Runs either the first load or one extraction, depending on clicked, with the main
        /// toolbar, editor panel and grid disabled throughout.
        /// </summary>
        protected override void PrepareData()
        {
            // Control changes are posted through SafePost to the form's SynchronizationContext
            // instead of being set directly from this method.
            SynchronizationContextTrait.SafePost(
                this.SynchronizationContext,
                delegate
                {
                    mainToolStrip.Enabled = false;
                },
                null);
            SynchronizationContextTrait.SafePost(
                this.SynchronizationContext,
                delegate
                {
                    this.pnlControls.Enabled = false;
                },
                null);
            SynchronizationContextTrait.SafePost(
                this.SynchronizationContext,
                delegate
                {
                    dgResults.Enabled = false;
                },
                null);
            // First pass only: loads the session's pages once and derives the counts used later by
            // OnCountsComputed.
            if ((this.crawlSession != null) && ((!this.clicked)))
            {
                this.pagesList = LoadSessionPagesFromDB(crawlSession);
                this.totItems = pagesList.Count;
                // Counts only pages whose crawl status is Explored.
                this.totHttpRequests = pagesList.Count(x => x.EunumCrawlStatus == NonExploredReason.Explored);
            }
            // Each Apply gets a new extractor with the options captured at click time, so no
            // results carry over between runs.
            if (this.clicked)
            {
                dataExtractor = new DataExtractor();
                dataExtractor.Options = this.options;
                // Removing the handler before adding it keeps it subscribed exactly once.
                dataExtractor.PercentageChanged -= this.Processing_PercentageChanged;
                dataExtractor.PercentageChanged += this.Processing_PercentageChanged;
                UseComputedProcessingEvents = true;
                CanStopProcessing = true;

                try
                {
                    try
                    {
                        // OnDataProcessing is raised before Compute, and OnDataProcessed in the
                        // finally block, so the processed notification follows even a failed run.
                        OnDataProcessing(EventArgs.Empty);
                        dataExtractor.Compute(pagesList);
                    }
                    catch (Exception ex)
                    {
                        // Any failure is rethrown wrapped with the session's BaseUri and page
                        // count; it leaves this method before the re-enabling posts below.
                        throw new ComputeReportException(ex)
                                  {
                                      BaseUri = crawlSession.BaseUri,
                                      TotPages = totItems
                                  };
                    }
                }
                finally
                {
                    OnDataProcessed(EventArgs.Empty);
                }
            }

            // On the first pass the saved sets are loaded and no set is selected, so the UI opens
            // with editing disabled.
            if (!this.clicked)
            {
                expressionSets = TheApp.Instance.ExpressionsSets;
                #region check if the loaded dataExtraction feature is incompatible with the current version
                // A null list is reported to the user; the form stays open with no sets to load.
                if (expressionSets == null)
                {
                    // prints an error message
                    string msg = Strings.MessageBodyIncompatibleDataExtractionVersion + System.Environment.NewLine + System.Environment.NewLine + Strings.MessageBodyIncompatiblePrjUpdFailed;
                    TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, msg, Strings.MessageTitleSorry, MessageBoxButtons.OK, MessageBoxIcon.Error));
                }
                #endregion
                selectedExpressionSet = null;
            }
            // The base preparation runs after this form's own work and before the controls are
            // re-enabled.
            base.PrepareData();
            SynchronizationContextTrait.SafePost(
                this.SynchronizationContext,
                delegate
                {
                    mainToolStrip.Enabled = true;
                },
                null);
            SynchronizationContextTrait.SafePost(
                this.SynchronizationContext,
                delegate
                {
                    pnlControls.Enabled = true;
                },
                null);
            SynchronizationContextTrait.SafePost(
                this.SynchronizationContext,
                delegate
                {
                    dgResults.Enabled = true;
                },
                null);
        }

        /// <summary>
        /// The running extractor is aborted first, then the base form's own abort.
        /// </summary>
        public override void Abort()
        {            
            if (dataExtractor != null)
            {
                dataExtractor.Abort();
            }
            base.Abort();
        }
     
        /// <summary>
        /// Fills the UI once PrepareData has finished: after an Apply it binds the extraction
        /// results; on the first pass it reports counts and applies the empty selection.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {           
            // A form disposed or aborted while data was being prepared gets no UI updates.
            if (this.IsDisposed)
            {
                return;
            }
            if (Aborted)
            {
                return;
            }
            
            if (clicked && (dataExtractor != null))
            {
                // The export name comes from the selected set's name, or the form's Text when no
                // set is selected, which may then carry the "* " prefix.
                var optionalExportContext = new DataGridViewEx.ExportContext()
                                     {
                                         ReportName = ExportableMixin.CalculateExportName(
                                             this,
                                             (selectedExpressionSet != null) ? selectedExpressionSet.Name : this.Text,
                                             crawlSession)
                                     };                
                // The result table replaces the grid's rows; columns whose DataPropertyName
                // matches a result property show its values.
                dgResults.SortableBind(dataExtractor.Result, optionalExportContext);
            }
            if (!clicked)
            {
                string filterText = null;
                // Pages reports the session's fetched URL count rather than the loaded page count;
                // FilterText is always null here.
                OnCountsComputed(new CrawlCountsEventArgs()
                    {
                        Items = totItems,
                        Requests = totHttpRequests,
                        Pages = crawlSession.FetchedUrls,
                        FilterText = filterText
                    });
            }

            //apply the current set to the UI
            if (!clicked)
            {
                // With selectedExpressionSet null after the first pass, this disables the set
                // name, panel and grid, and leaves only New and Load in the main toolbar.
                BindExpressionSetToUI(selectedExpressionSet);
                EnableDisableMainButtons();
                this.BindExpressionToUI(selectedExpression);
                this.EnableDisableControls();
            }

            base.LoadUIOnDataReady();
        }
       
       /// <summary>
       /// Binds the four editors to one expression, or blanks them when it is null.
       /// </summary>
       private void BindExpressionToUI(Expression expression)
        {
            // Old bindings are dropped first so the previously selected expression stops receiving
            // edits.
            txtExpressionName.DataBindings.Clear();
            txtExpressionValue.DataBindings.Clear();
            cmbExtractWhat.DataBindings.Clear();
            chkFirstOnly.DataBindings.Clear();
            // The editors are usable only while an expression is selected.
            bool enabled = expression != null;
            txtExpressionName.Enabled = enabled;
            cmbExtractWhat.Enabled = enabled;
            txtExpressionValue.Enabled = enabled;
            chkFirstOnly.Enabled = enabled;
            // OnPropertyChanged pushes each keystroke into the expression at once; name edits then
            // reach the grid column through the NameChanged handler set up in
            // SetSelectedExpression.
            if (enabled)
            {                
                txtExpressionName.DataBindings.Add(textboxTextPropertyName, expression, expressionNamePropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
                cmbExtractWhat.DataBindings.Add(comboSelectedItemPropertyName, expression, expressionActionPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
                txtExpressionValue.DataBindings.Add(textboxTextPropertyName, expression, expressionValuePropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
                chkFirstOnly.DataBindings.Add(checkboxPropertyName, expression, expressionFirstOnlyPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                // Defaults with no expression: empty texts, the first action and first-only
                // checked, matching the design-time state of chkFirstOnly.
                txtExpressionName.Text = string.Empty;
                txtExpressionValue.Text = string.Empty;
                cmbExtractWhat.SelectedIndex = 0;
                chkFirstOnly.Checked = true;
            }
        }
     
     #endregion

     #region expressions management    
     /// <summary>
     /// Adds an expression with a fresh unique name, gives it a grid column tagged with the same
     /// object, selects it and raises ColumnAdded, which marks the form dirty.
     /// </summary>
     private void tsNewButton_Click(object sender, EventArgs e)
     {         
         // The name is chosen against the current list only, e.g. "<tag> 2" when "<tag> 1" and
         // "<tag> 3" exist.
         string name = expressionNameChooser.CalculateANewName(workingExpressions);
         Expression newExpression = new Expression()
                                        {
                                            Name = name
                                        };
         this.workingExpressions.Add(newExpression);
         // The column carries newExpression itself, which AlignUIData later finds by reference
         // when the name changes.
         this.dgResults.AddColumn(name, newExpression);
         this.SetSelectedExpression(newExpression);
         this.OnColumnAdded(EventArgs.Empty);
     }

        /// <summary>
        /// Computes expression names that are not yet used in a given list.
        /// </summary>
        private class ExpressionNameChooser
        {
            /// <summary>
            /// Each candidate rescans the whole list, so with n names taken in a row it scans n + 1
            /// times before returning; the tag text comes from the localized resources.
            /// </summary>
            public string CalculateANewName(IEnumerable<Expression> expressions)     
            {
                // Tries "<tag> 1", "<tag> 2", and so on, returning the first that no expression
                // uses, ignoring case; with "Expression 1" and "Expression 3"
                // taken, it returns "Expression 2".
                int k = 0;
                string candidate = null;
                var found = true;
                do
                {
                    candidate = Strings.ExpressionTag + @" " + (++k);

                    var foundExpressions = expressions;
                    var solution = from cf in foundExpressions
                                   where (String.Compare(cf.Name, candidate, StringComparison.InvariantCultureIgnoreCase) == 0)
                                                     select cf;
                    found = solution.Count() > 0;

                } while (found);
                return candidate;
            }
        }

        /// <summary>
        /// Keeps the list text and the grid column in step with a rename; senders that are not
        /// Expression objects are ignored.
        /// </summary>
        private void expression_NameChanged(object sender, EventArgs e)
        {         
            Expression item = sender as Expression;
            if (item == null)
            {
                return;
            }
            AlignUIData(item);
        }

        /// <summary>
        /// Makes an expression the current one: moves the NameChanged subscription, rebinds the
        /// editors, refreshes the buttons and selects the matching list item.
        /// </summary>
        private void SetSelectedExpression(Expression expression)
        {
           // Reselecting the same expression is skipped, which also ends the loop when setting the
           // list's SelectedItem below raises SelectedIndexChanged back into this method; null
           // always runs so the editors are blanked again.
           if ((selectedExpression == expression) && (expression != null))
            {
                return;
            }
            // Only the selected expression is watched, so renames reach the grid only through the
            // editors.
            if (selectedExpression != null)
            {
                selectedExpression.NameChanged -= this.expression_NameChanged;
            }
            selectedExpression = expression;
            if (selectedExpression != null)
            {
                selectedExpression.NameChanged += this.expression_NameChanged;
            }          
            // The editors are rebound before the list selection changes, so the
            // SelectedIndexChanged raised below sees the new selection already in place and
            // returns early.
            BindExpressionToUI(selectedExpression);
            EnableDisableControls();
            // A null expression leaves the list selection as it is.
            if (expression != null)
            {
                bool found = false;
                // The list item is matched by name ignoring case, so with two names differing only
                // in case the earlier item is highlighted.
                foreach (var item in lsbExpressions.Items)
                {
                    if (
                        string.Compare((item as BrameVel.Spider.DB.Entities.Expression).Name,
                                       expression.Name,
                                       StringComparison.InvariantCultureIgnoreCase) == 0
                        )
                    {
                        if (lsbExpressions.SelectedItem != item)
                        {
                            lsbExpressions.SelectedItem = item;
                        }
                        found = true;
                        break;
                    }
                }
                // No matching name clears the list selection.
                if (!found)
                {
                    lsbExpressions.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Selecting in the list rebinds the editors, which changes their text; processEvents is
        /// turned off meanwhile so that does not count as an edit.
        /// </summary>
        private void lsbExpressions_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool formerEventsEnablingStatus = processEvents;
            processEvents = false;
            SetSelectedExpression(lsbExpressions.SelectedItem as BrameVel.Spider.DB.Entities.Expression);
            // The previous value is restored rather than true, so a selection made while events
            // were already suppressed stays suppressed.
            processEvents = formerEventsEnablingStatus;
        }
        
        /// <summary>
        /// Called after the selected expression is renamed; it refreshes the list text and renames
        /// that expression's grid column.
        /// </summary>
        private void AlignUIData(BrameVel.Spider.DB.Entities.Expression expression)
        {         
            xPathErrorProvider.Clear();
            EnableDisableControls();

            //force expressions' list to be refreshed
            lsbExpressions.DisplayMember = string.Empty;
            // Setting DisplayMember back after blanking it makes the list box re-read every item's
            // text.
            Expression expr = null;
            lsbExpressions.DisplayMember = ObjectTrait.ExtractPropertyName(
                expr,
                () => expr.Name);
            
            // The column is found by its Tag reference, because its name still holds the old
            // expression name.
            DataGridViewColumn oldColumn = null;
            foreach (DataGridViewColumn column in dgResults.Columns)
            {
                if (ReferenceEquals(column.Tag, expression))
                {
                    oldColumn = column;
                    break;
                }
            }
            // Name, header and DataPropertyName all follow the new name, e.g. renaming "Expression
            // 1" to "Price" sets all three to "Price"; the duplicate check and the snippet lookups
            // read Name, and the grid binds values through DataPropertyName.
            if (oldColumn != null)
            {
                oldColumn.HeaderText = expression.Name;
                oldColumn.Name = expression.Name;
                oldColumn.DataPropertyName = expression.Name;
            }
        }

        #endregion

        #region datagrid

        /// <summary>
        /// Clicks on headers give index -1 and are ignored; only a right click opens the cell menu.
        /// </summary>
        private void dgResults_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
         
            // handles cell context menu
            if (e.Button == MouseButtons.Right)
            {               
                SetCellContextMenu(e, dgResults, contextMenuStrip);
            }
        }

        /// <summary>
        /// Opens the context menu for one result cell with only the items that apply to it.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // The clicked cell becomes current first, so the menu handlers, which read the current
            // row or the selected cells, act on it.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Columns not bound to data get no menu.
            if (!grid.Columns[e.ColumnIndex].IsDataBound)
            {
               return; 
            }
            var item = (grid.Rows[e.RowIndex]).DataBoundItem as DataGridViewSnippetsRow;
            if (item == null) return;

            var itemsToBeShown = ChoseMenuItemsForPage(item, e.ColumnIndex);
            // Hides all menu items except the chosen ones; for a Title cell the list is empty.
            SiteTree.SetMenuItemsVisibility(contextMenu, itemsToBeShown);

            // The mouse position is relative to the cell, so the cell's display rectangle origin
            // is added to place the menu at the pointer.
            var cellRect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(grid, new Point(cellRect.Left + e.X, cellRect.Top + e.Y));
        }

        /// <summary>
        /// Url cells offer browsing; expression cells offer code and DOM navigation only when the
        /// row has a snippet for that column; Title cells offer nothing.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(DataGridViewSnippetsRow item, int columnIndex)
        {
            var menuItems = new List<ToolStripItem>();

            if (columnIndex == colUrl.Index)
            {
                menuItems.Add(miBrowseUrl);
            }
        
            if ((columnIndex != colUrl.Index) && (columnIndex != colTitle.Index))
            {
                var columnName = dgResults.Columns[columnIndex].Name;
                const string snippets = "___Snippets";
                // Snippets are keyed by column name, which AlignUIData keeps equal to the
                // expression name.
                var dictionary = ((Dictionary<string, SnippetDescriptor>) GetProperty(item, snippets));
                if (dictionary.ContainsKey(columnName))
                {
                    menuItems.Add(miShowInCode);
                    menuItems.Add(miShowInDOM);
                }
            }

            return menuItems;
        }
        
        /// <summary>
        /// Opens the selected row's Url in a browser; no current row means nothing happens.
        /// </summary>
        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            var item = GetSelectedItem();
            if (item == null) return;

            var url = (string) GetProperty(item, "Url");
            BrowserLauncher.Start(url, this);
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            OnShowInSomewhere(OnShowInCode);
        }

        private void miShowInDOM_Click(object sender, EventArgs e)
        {
            OnShowInSomewhere(OnShowInDom);
        }

        private delegate void OnShowInDelegate(ItemEventArgs<CodeCoord> e);

        /// <summary>
        /// Shared by the code and DOM menu items: the row and column of the first selected cell
        /// locate its snippet, which becomes a CodeCoord passed to the given event raiser.
        /// </summary>
        private void OnShowInSomewhere(OnShowInDelegate onShowInDelegate)
        {
            var selectedCells = dgResults.SelectedCells;
            if (selectedCells != null && selectedCells.Count > 0)
            {
                DataGridViewCell firstSelectedCell = selectedCells[0];
                
                var item = (dgResults.Rows[firstSelectedCell.RowIndex]).DataBoundItem as DataGridViewSnippetsRow;
                if (item == null) return;

                var columnName = dgResults.Columns[firstSelectedCell.ColumnIndex].Name;
                const string snippets = "___Snippets";
                var dictionary = ((Dictionary<string, SnippetDescriptor>)GetProperty(item, snippets));
                // Cells with no snippet for their column raise nothing.
                if (!dictionary.ContainsKey(columnName)) return;

                var desc = dictionary[columnName];
                var coord = CodeCoord.GetCodeCoord(desc);
                onShowInDelegate(new ItemEventArgs<CodeCoord>(coord));                
            }
        }

        #region IShowInCodeSource and IShowInDomSource members

        /// <summary>
        /// Raised with the code position of a result cell's snippet.
        /// </summary>
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            var handler = ShowInCode;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Raised with the same kind of position, used to show the snippet in the DOM view.
        /// </summary>
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            var handler = ShowInDom;
            if (handler != null) handler(this, e);
        }

        #endregion

        /// <summary>
        /// Reads a named member from a result row, which may be a dynamic object or an ordinary
        /// one.
        /// </summary>
        public static object GetProperty(object o, string member)
        {
            // Both arguments must be non-null.
            if (o == null) throw new ArgumentNullException("o");
            if (member == null) throw new ArgumentNullException("member");
            var scenario = o.GetType();
            var dynamicObj = o as System.Dynamic.IDynamicMetaObjectProvider;
            if (dynamicObj != null)
            {
                // For dynamic objects a C# runtime binder GetMember is bound against the object's
                // meta object, with the object's type as the binder's context.
                var tryGetMemberExpr = System.Linq.Expressions.Expression.Parameter(typeof(object));
                var metaObj = dynamicObj.GetMetaObject(tryGetMemberExpr);

                var binder = (System.Dynamic.GetMemberBinder)Microsoft.CSharp.RuntimeBinder.Binder.GetMember(
                    Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, member, scenario,
                    new[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) }
                );
                var getMemberExpr = metaObj.BindGetMember(binder);

                // The bound expression may jump to CallSiteBinder.UpdateLabel to ask for
                // rebinding, so the block declares that label to let the lambda compile.
                var finalExpr = 
                    System.Linq.Expressions.Expression.Block(
                        System.Linq.Expressions.Expression.Label(System.Runtime.CompilerServices.CallSiteBinder.UpdateLabel),
                        getMemberExpr.Expression);
                
                var lambda =
                    System.Linq.Expressions.Expression.Lambda(
                        finalExpr,
                        tryGetMemberExpr);

                // The lambda is built and compiled again on every call.
                return lambda.Compile().DynamicInvoke(o);
            }
            else
            {
                // Other objects need a public instance property with this name; when there is
                // none, Type.GetProperty returns null and the GetValue call throws.
                return o.GetType().GetProperty(member, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(o, null);
            }
        }
  
        /// <summary>
        /// Returns the CrawledPage stored in the current row's "___Page" member, or null when no
        /// row is current.
        /// </summary>
        private CrawledPage GetSelectedPage()
        {
            var selectedItem = GetSelectedItem();
            if (selectedItem == null) return null;

            return (CrawledPage)GetProperty(selectedItem, "___Page");
        }

        private DataGridViewSnippetsRow GetSelectedItem()
        {
            return PageLinksWindow.GetCurrentRowItem<DataGridViewSnippetsRow>(dgResults);
        }
        
        #endregion
        
        #region IPageNodeSelector members

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        protected void OnPageNodeSelected(CrawledPageEventArgs e)
        {
            var handler = PageNodeSelected;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Entering a cell publishes its row's page so other views can follow the selection.
        /// </summary>
        private void dgResults_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            CrawledPage page = GetSelectedPage();
            if (page == null) return;

            OnPageNodeSelected(new CrawledPageEventArgs(page, null));
        }

        public void SelectNode(CrawledPage page)
        {
        }

        public void SelectNode(Uri uri)
        {
        }

        #endregion
        
        #region ICrawlSessionViewer members

        /// <summary>
        /// The viewed session is the one passed to SetStartingData.
        /// </summary>
        public CrawlingSession CrawlSession { get { return crawlSession;} }
        /// <summary>
        /// Always null: this form reads a stored session and holds no crawler.
        /// </summary>
        public ISiteCrawler Crawler { get { return null; } }

        /// <summary>
        /// Explicit interface members forward to the public properties above.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get
            {
                return this.CrawlSession;
            }
        }

        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get
            {
                return this.Crawler;
            }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        /// <summary>
        /// Delegate.BeginInvoke needs a single target, so CountsComputed works with one subscriber,
        /// and that handler runs on a thread-pool thread instead of the UI thread.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var handler = CountsComputed;
            if (handler != null) handler.BeginInvoke(this, e, null, null);
        }

        #endregion
        
        #region expression sets management

        /// <summary>
        /// Starts a new, unsaved set (index -1) with a unique name, drops the old columns and
        /// result rows, adds a first expression and marks the form dirty.
        /// </summary>
        private void tsNewColumnsSet_Click(object sender, EventArgs e)
        {
            string name = expressionSetNameChooser.CalculateANewName();
            ExpressionsSet newItem = new ExpressionsSet()
            {
                Name = name
            };
            SetSelectedExpressionsSet(newItem);
            // Old result rows belong to the columns just removed, so they are cleared.
            dgResults.Rows.Clear();
            tsNewButton_Click(sender, e);
            SetDirty(true);
        }

        /// <summary>
        /// Starts a new unsaved set by copying one picked from the saved sets; the picker opens on
        /// the current set when there is one.
        /// </summary>
        private void tsmiNewFromExisting_Click(object sender, EventArgs e)
        {
            // With no saved sets there is nothing to copy, so a warning is shown instead.
            if ((this.expressionSets == null) || (this.expressionSets.Count == 0))
            {
                TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, Strings.NoExpressionSets, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning));
                return;
            }

            using (ExpressionPicker picker = new ExpressionPicker())
            {
                picker.SetExpressions(this.expressionSets);
                if (this.selectedExpressionSet != null)
                {
                    picker.SetSelectedExpression(this.selectedExpressionSet);
                }
                var res = picker.ShowDialog(this);
                if (res != DialogResult.OK)
                {
                    return;
                }
                // Clearing the selection first empties the list and grid, which CloneExpressionSet
                // then fills as it copies.
                SetSelectedExpressionsSet(null);
                ExpressionsSet cloned = CloneExpressionSet(picker.SelectedExpressionSet);
                // Binding the copy would otherwise count as an edit; the form is marked dirty
                // explicitly afterwards instead.
                processEvents = false;
                SetSelectedExpressionsSet(cloned);
                dgResults.Rows.Clear();
                processEvents = true;
                SetDirty(true);
            }
        }

        /// <summary>
        /// Builds a new set with a fresh set name and fresh expression names, copying action,
        /// first-only flag and value from each source expression.
        /// </summary>
        private ExpressionsSet CloneExpressionSet(ExpressionsSet toBeCloned)
        {
            ExpressionsSet expressionSet = new ExpressionsSet()
                                               {
                                                   Name = expressionSetNameChooser.CalculateANewName(),
                                                   Expressions = new List<BrameVel.Spider.DB.Entities.Expression>()
                                               };
            BrameVel.Spider.DB.Entities.Expression lastExpression = null;
            BrameVel.Spider.DB.Entities.Expression newExpression = null;
            // Each clone is added to workingExpressions before the next name is chosen, so the
            // names are distinct: copying "Price" and "Rating" into an empty list gives "<tag> 1"
            // and "<tag> 2".
            foreach (var expression in toBeCloned.Expressions)
            {
                newExpression = CloneExpression(expressionSet, expression);
                expressionSet.Expressions.Add(newExpression);
                this.workingExpressions.Add(newExpression);
                this.dgResults.AddColumn(newExpression.Name, newExpression);
                // ColumnAdded fires for every copied expression and marks the form dirty.
                this.OnColumnAdded(EventArgs.Empty);
                lastExpression = newExpression;
            }
            // This selects the clone of the last source expression.
            SetSelectedExpression(lastExpression);
            // The new set is not in expressionSets yet; it is saved only through
            // tsSaveColumnsSet_Click.
            return expressionSet;
        }

        /// <summary>
        /// Copies one expression; its name is fresh and unique within workingExpressions rather
        /// than the source's name.
        /// </summary>
        private BrameVel.Spider.DB.Entities.Expression CloneExpression(BrameVel.Spider.DB.Entities.ExpressionsSet expressionsSet, BrameVel.Spider.DB.Entities.Expression toBeCloned)
        {
            BrameVel.Spider.DB.Entities.Expression expression = new BrameVel.Spider.DB.Entities.Expression
                                                                      {
                                                                          Action = toBeCloned.Action,
                                                                          FirstOnly = toBeCloned.FirstOnly,
                                                                          Name = expressionNameChooser.CalculateANewName(this.workingExpressions),
                                                                          Value = toBeCloned.Value
                                                                      };
            return expression;
        }

        /// <summary>
        /// Computes set names not yet used by any saved set.
        /// </summary>
        private class ExpressionSetNameChooser
        {
            /// <summary>
            /// Reads TheApp.Instance.ExpressionsSets on every attempt and compares with the
            /// invariant culture, case-sensitively, unlike the expression chooser above.
            /// </summary>
            public string CalculateANewName()
            {
                int k = 0;
                string candidate = null;
                var found = true;
                do
                {
                    candidate = Strings.ExpressionSetTag + @" " + (++k);
                    var expressionSets = TheApp.Instance.ExpressionsSets;
                    var es = from cf in expressionSets where (String.Compare(cf.Name, candidate, StringComparison.InvariantCulture) == 0) select cf;
                    found = es.Count() > 0;

                } while (found);
                return candidate;
            }
        }

        /// <summary>
        /// Removes the grid column of every working expression and starts an empty list; Url and
        /// Title stay because their Tags are not in the list.
        /// </summary>
        public void ClearOldExpressions()
        {
            if (workingExpressions == null)
            {
                return;
            }
            foreach (var item in workingExpressions)
            {
                DataGridViewColumnCollectionTrait.RemoveColumn(dgResults.Columns, item);
            }
            // A new list replaces the old one, and the list box keeps showing the old instance
            // until its DataSource is set again.
            workingExpressions = new BindingList<Expression>();
            selectedExpression = null;
        }

        /// <summary>
        /// Replaces the current set with a saved one chosen in the picker and leaves the form
        /// clean.
        /// </summary>
        private void tsLoadColumnsSet_Click(object sender, EventArgs e)
        {
            ExpressionsSet newSelection = null;
            int selectedIndex = -1;
            if ((expressionSets == null) || (expressionSets.Count == 0))
            {
                TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, Strings.NoExpressionSets, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning));
                return;
            }
            using (ExpressionPicker picker = new ExpressionPicker())
            {
                picker.SetExpressions(this.expressionSets);
                if (this.selectedExpressionSet != null)
                {
                    picker.SetSelectedExpression(this.selectedExpressionSet);
                }
                var res = picker.ShowDialog(this);
                if (res != DialogResult.OK)
                {
                    return;
                }
                newSelection = picker.SelectedExpressionSet;
                selectedIndex = picker.SelectedExpressionSetIndex;
                // Picking the set already selected changes nothing.
                if ((selectedExpressionSetIndex == selectedIndex))
                {
                    return;
                }
            }
            
       
            // Loading rebinds the set name and editors, which must not mark the loaded set dirty.
            processEvents = false;
            SetSelectedExpressionsSet(newSelection, selectedIndex);
            dgResults.Rows.Clear();
            processEvents = true;
            SetDirty(false);
        }

        /// <summary>
        /// Stores the selected set in the saved list after checking that its name is not blank and
        /// not used by another set.
        /// </summary>
        private void tsSaveColumnsSet_Click(object sender, EventArgs e)
        {
            if (selectedExpressionSet == null)
            {
                return;
            }
            // Validate pushes the name box into the set, whose binding updates only on validation,
            // so the checks below see the typed name.
            this.Validate();
            if (String.IsNullOrWhiteSpace(selectedExpressionSet.Name))
            {
                columnErrorProvider.SetIconPadding(this.txtSetName, -20);
                columnErrorProvider.SetError(this.txtSetName, Strings.MessageEmptyNameNotAllowed);
                
                this.txtSetName.Focus();
                return;
            }

            // Other sets are compared by exact, case-sensitive name; the selected set itself is
            // skipped by reference.
            if (
                
                expressionSets.FirstOrDefault(x => (!ReferenceEquals(x, this.selectedExpressionSet)) 
                    && (x.Name == this.selectedExpressionSet.Name)
                    ) != null)
            {
                columnErrorProvider.SetIconPadding(this.txtSetName, -20);
                var message = string.Format(CultureInfo.CurrentCulture, Strings.MessageDataExtractionSetNameAlreadyExists,
                                            selectedExpressionSet.Name);
                columnErrorProvider.SetError(this.txtSetName, message);
                
                this.txtSetName.Focus();
                return;

            }

            this.Validate();
            // A set loaded from the list replaces its own slot; an unsaved one is appended, e.g.
            // with three saved sets it goes to index 3, which is then recorded.
            if (selectedExpressionSetIndex > -1)
            {
                expressionSets[selectedExpressionSetIndex] =
                    selectedExpressionSet;
            }
            else
            {
                expressionSets.Add(selectedExpressionSet);
                selectedExpressionSetIndex = expressionSets.Count - 1;
            }
            SetDirty(false);
        }

        /// <summary>
        /// Throws away unsaved edits by reloading the set at its saved index, or clears the
        /// selection when there is nothing to restore.
        /// </summary>
        private void tsDiscardColumnsSet_Click(object sender, EventArgs e)
        {
            //(if it is not null) resore the selected exp   
            ExpressionsSet restored = null;
            // Only a set that is already saved and selected can be restored; an unsaved new or
            // cloned set yields null.
            if (this.selectedExpressionSetIndex > -1 && this.selectedExpressionSet != null)
                restored = TheApp.Instance.ExpressionsSets.RestoreItem(this.selectedExpressionSetIndex, this.selectedExpressionSet);
            // The restored set is shown at the same index, replacing the edited one in the UI.
            if (restored != null) 
            {
                SetSelectedExpressionsSet(restored, this.selectedExpressionSetIndex);
            }
            else
            {
                // Clearing both set and expression leaves the editors blank and the panel
                // disabled.
                SetSelectedExpressionsSet(null);
                SetSelectedExpression(null);
            }
            dgResults.Rows.Clear();
            SetDirty(false);
        }

        /// <summary>
        /// Removes the selected set from the saved list after a Yes/No confirmation whose default
        /// is No, then clears the selection and results.
        /// </summary>
        private void tsDeleteColumnsSet_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = DialogResult.None;
            TheApp.Instance.ShowMessageBox(
                () => dialogResult = MessageBox.Show(
                    this,
                    string.Format(CultureInfo.InvariantCulture, Strings.ConfirmExpressionSetDeletion,
                                  this.selectedExpressionSet.Name),
                    Strings.MessageTitleWarning,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2));

            if (dialogResult != DialogResult.Yes)
            {
                return;
            }
           
            // The set is removed from the shared list; the form is then clean because nothing is
            // selected.
            this.expressionSets.Remove(selectedExpressionSet);
            SetSelectedExpressionsSet(null);
            SetSelectedExpression(null);
            dgResults.Rows.Clear();
            SetDirty(false);
        }
        
        #endregion

        /// <summary>
        /// Adding or removing an expression column always counts as an unsaved change.
        /// </summary>
        private void DataExtractionForm_ColumnAdded(object sender, EventArgs e)
        {
            SetDirty(true);
        }

        private void DataExtractionForm_ColumnRemoved(object sender, EventArgs e)
        {
            SetDirty(true);
        }

        /// <summary>
        /// Changes the dirty flag and updates the toolbar and title only when the value actually
        /// changes.
        /// </summary>
        private void SetDirty(bool isDirty)
        {
            if (this.isDirty == isDirty)
            {
                return;
            }
            this.isDirty = isDirty;
            EnableDisableMainButtons();
            // The prefix is added only when missing, so repeated edits never stack it.
            if (this.isDirty)
            {
                if (!this.Text.StartsWith(DataExtractionForm.dirtyTag, StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Text = DataExtractionForm.dirtyTag + this.Text;
                }
            }
            else
            {
                // Removing uses Replace, which drops every "* " in the title, not only the leading
                // one.
                if (this.Text.StartsWith(DataExtractionForm.dirtyTag, StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Text = this.Text.Replace(DataExtractionForm.dirtyTag, string.Empty);
                }
            }
        }

        /// <summary>
        /// Makes a set current: drops the old expression columns, binds the list and grid to the
        /// set's expressions, binds the set name and refreshes the toolbar. The index defaults to
        /// -1 for sets not in the saved list.
        /// </summary>
        private void SetSelectedExpressionsSet(ExpressionsSet expressionsSet, int expressionsSetIndex = -1)
        {
            // The whole switch runs inside a LayoutHelper scope over both empty-state wrappers,
            // disposed when the switch ends.
            using (var layoutHelper =
                new LayoutHelper(this.emptyGridC2A, this.emptyListBoxC2A))
            {
                // Must run while workingExpressions still holds the old expressions, because it
                // finds their columns through them.
                ClearOldExpressions();
                selectedExpressionSet = expressionsSet;
                selectedExpressionSetIndex = expressionsSetIndex;
                if (selectedExpressionSet != null)
                {
                    // The BindingList wraps the set's own Expressions list, so adding or removing
                    // working expressions changes the set directly.
                    workingExpressions = new BindingList<Expression>(expressionsSet.Expressions);
                }
                else
                {
                    workingExpressions = new BindingList<Expression>();
                }
                // The list box is pointed at the new list because the old instance was replaced.
                lsbExpressions.DataSource = workingExpressions;
                if (selectedExpressionSet != null)
                {
                    // One column per expression, tagged with the expression object.
                    foreach (var expression in selectedExpressionSet.Expressions)
                    {
                        DataGridViewTrait.AddColumn(dgResults, expression.Name, expression);
                    }
                }
                // The selected expression is left as it is; callers choose the one to show.
                BindExpressionSetToUI(selectedExpressionSet);
                EnableDisableMainButtons();
            }
        }

        /// <summary>
        /// Binds the set name box to a set, or blanks and disables it with the panel and grid when
        /// there is none.
        /// </summary>
        private void BindExpressionSetToUI(ExpressionsSet expressionsSet)
        {
            // Clearing and rebinding the name text must not count as an edit.
            processEvents = false;
            txtSetName.DataBindings.Clear();
            if (expressionsSet != null)
            {
                txtSetName.Enabled = true;
                // OnValidation means the typed name reaches the set only when the form validates,
                // as tsSaveColumnsSet_Click forces, unlike the expression editors that update on
                // every change.
                txtSetName.DataBindings.Add(textboxTextPropertyName, expressionsSet, expressionSetNamePropertyName, false, DataSourceUpdateMode.OnValidation);
                pnlControls.Enabled = true;
                dgResults.Enabled = true;
            }
            else
            {
                txtSetName.Text = string.Empty;
                txtSetName.Enabled = false;
                pnlControls.Enabled = false;
                dgResults.Enabled = false;
            }
            // Ends with processEvents true whatever its value was on entry.
            processEvents = true;
        }

        /// <summary>
        /// Sets the main toolbar from the selection, the dirty flag and the edition's rights.
        /// </summary>
        private void EnableDisableMainButtons()
        {
            if (selectedExpressionSet != null)
            {
                toolStrip.Enabled = true;
                pnlControls.Enabled = true;
                dgResults.Enabled = true;
                // While dirty only Discard and, if allowed, Save are available; New and Load are
                // blocked, so the user must save or discard first.
                tsDiscardColumnsSet.Enabled = isDirty;
                tsNewDropDownButton.Enabled = !isDirty;
                // Loading also needs the edition's permission.
                tsLoadColumnsSet.Enabled = !isDirty && editionMediator.CanLoadExpressions;

                tsDeleteColumnsSet.Enabled = editionMediator.CanDeleteExpressions;
                tsSaveColumnsSet.Enabled = isDirty && editionMediator.CanSaveExpressions;
                tsApplyExpression.Enabled = true;
            }
            else
            {
                // With no set selected only New and, if the edition allows, Load remain available.
                toolStrip.Enabled = false;
                pnlControls.Enabled = false;
                dgResults.Enabled = false;
                tsDiscardColumnsSet.Enabled = false;
                tsNewDropDownButton.Enabled = true;
                tsLoadColumnsSet.Enabled = editionMediator.CanLoadExpressions;
                tsDeleteColumnsSet.Enabled = false;
                tsSaveColumnsSet.Enabled = false;
                tsApplyExpression.Enabled = false;
            }       
        }
        #region conditional UI

        public event EventHandler ColumnAdded;
        /// <summary>
        /// Raised after an expression column is added; the constructor's handler marks the form
        /// dirty.
        /// </summary>
        public void OnColumnAdded(EventArgs e)
        {
            var handler = ColumnAdded;
            if (handler != null) handler(this, e);            
        }

        public event EventHandler ColumnRemoved;
        public void OnColumnRemoved(EventArgs e)
        {
            var handler = ColumnRemoved;
            if (handler != null) handler(this, e);            
        }

        #endregion

        #endregion

        #region disposing

        /// <summary>
        /// Releases the designer components and the empty-state wrappers, and unhooks the handlers
        /// the constructor attached.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Unsubscribing from the app-wide EditionChanged event keeps the application
                // object from calling into, or holding on to, a disposed form.
                TheApp.Instance.EditionChanged -= this.Instance_EditionChanged;
                if (emptyGridC2A != null) 
                { 
                    emptyGridC2A.AddTheFirstItem -= this.EmptySessionsGridC2A_AddTheFirstItem;
                    emptyGridC2A.Dispose();
                    emptyGridC2A = null;
                }
                if (emptyListBoxC2A != null)
                {
                    emptyListBoxC2A.AddTheFirstItem -= this.EmptyListBoxExpressionsC2A_AddTheFirstItem;
                    emptyListBoxC2A.Dispose();
                    emptyListBoxC2A = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer code

        /// <summary>
        /// Controls created and laid out by InitializeComponent; the constructor adjusts several of
        /// them afterwards.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton tsApplyExpression;
        private BrameVel.WinFormGui.Controls.DataGridViewEx dgResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.ErrorProvider xPathErrorProvider;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miBrowseUrl;
        private System.Windows.Forms.ToolStripMenuItem miShowInCode;
        private System.Windows.Forms.ToolStripMenuItem miShowInDOM;
        private System.Windows.Forms.ErrorProvider columnErrorProvider;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.SplitContainer splitContainerColumns;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsNewButton;
        private System.Windows.Forms.ToolStripButton tsDeleteButton;
        private System.Windows.Forms.ListBox lsbExpressions;
        private System.Windows.Forms.CheckBox chkFirstOnly;
        private System.Windows.Forms.ComboBox cmbExtractWhat;
        private System.Windows.Forms.Label lblExpressionName;
        private System.Windows.Forms.Label lblExtractWhat;
        private System.Windows.Forms.TextBox txtExpressionName;
        private System.Windows.Forms.TextBox txtExpressionValue;
        private System.Windows.Forms.Label lblExpressionValue;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.ToolStripButton tsLoadColumnsSet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsSaveColumnsSet;
        private System.Windows.Forms.ToolStripButton tsDiscardColumnsSet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsDeleteColumnsSet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Label lblSetName;
        private System.Windows.Forms.TextBox txtSetName;
        private System.Windows.Forms.ToolStripDropDownButton tsNewDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewFromExisting;

        /// <summary>
        /// Creates the controls and sets their design-time properties and event handlers; the
        /// constructor runs after this and overrides the grid's MultiSelect, MandatoryColumns and
        /// the two fixed column names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExtractionForm));
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsLoadColumnsSet = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSaveColumnsSet = new System.Windows.Forms.ToolStripButton();
            this.tsDiscardColumnsSet = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDeleteColumnsSet = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsApplyExpression = new System.Windows.Forms.ToolStripButton();
            this.tsNewDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewFromExisting = new System.Windows.Forms.ToolStripMenuItem();
            this.dgResults = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xPathErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInDOM = new System.Windows.Forms.ToolStripMenuItem();
            this.columnErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblExpressionValue = new System.Windows.Forms.Label();
            this.txtExpressionValue = new System.Windows.Forms.TextBox();
            this.txtExpressionName = new System.Windows.Forms.TextBox();
            this.lblExtractWhat = new System.Windows.Forms.Label();
            this.lblExpressionName = new System.Windows.Forms.Label();
            this.cmbExtractWhat = new System.Windows.Forms.ComboBox();
            this.chkFirstOnly = new System.Windows.Forms.CheckBox();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.splitContainerColumns = new System.Windows.Forms.SplitContainer();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsNewButton = new System.Windows.Forms.ToolStripButton();
            this.tsDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.lsbExpressions = new System.Windows.Forms.ListBox();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.lblSetName = new System.Windows.Forms.Label();
            this.txtSetName = new System.Windows.Forms.TextBox();
            this.mainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPathErrorProvider)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerColumns)).BeginInit();
            this.splitContainerColumns.Panel1.SuspendLayout();
            this.splitContainerColumns.Panel2.SuspendLayout();
            this.splitContainerColumns.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.CanOverflow = false;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsNewDropDownButton,
            this.tsLoadColumnsSet,
            this.toolStripSeparator1,
            this.tsSaveColumnsSet,
            this.tsDiscardColumnsSet,
            this.toolStripSeparator2,
            this.tsDeleteColumnsSet,
            this.toolStripSeparator3,
            this.tsApplyExpression});
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.ShowItemToolTips = false;
            // 
            // tsLoadColumnsSet
            // 
            resources.ApplyResources(this.tsLoadColumnsSet, "tsLoadColumnsSet");
            this.tsLoadColumnsSet.Name = "tsLoadColumnsSet";
            this.tsLoadColumnsSet.Click += new System.EventHandler(this.tsLoadColumnsSet_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsSaveColumnsSet
            // 
            resources.ApplyResources(this.tsSaveColumnsSet, "tsSaveColumnsSet");
            this.tsSaveColumnsSet.Name = "tsSaveColumnsSet";
            this.tsSaveColumnsSet.Click += new System.EventHandler(this.tsSaveColumnsSet_Click);
            // 
            // tsDiscardColumnsSet
            // 
            resources.ApplyResources(this.tsDiscardColumnsSet, "tsDiscardColumnsSet");
            this.tsDiscardColumnsSet.Name = "tsDiscardColumnsSet";
            this.tsDiscardColumnsSet.Click += new System.EventHandler(this.tsDiscardColumnsSet_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsDeleteColumnsSet
            // 
            resources.ApplyResources(this.tsDeleteColumnsSet, "tsDeleteColumnsSet");
            this.tsDeleteColumnsSet.Name = "tsDeleteColumnsSet";
            this.tsDeleteColumnsSet.Click += new System.EventHandler(this.tsDeleteColumnsSet_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsApplyExpression
            // 
            resources.ApplyResources(this.tsApplyExpression, "tsApplyExpression");
            this.tsApplyExpression.Name = "tsApplyExpression";
            this.tsApplyExpression.Click += new System.EventHandler(this.btnApplyExpression_Click);
            // 
            // tsNewDropDownButton
            // 
            this.tsNewDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiNewFromExisting});
            resources.ApplyResources(this.tsNewDropDownButton, "tsNewDropDownButton");
            this.tsNewDropDownButton.Name = "tsNewDropDownButton";
            // 
            // tsmiNew
            // 
            this.tsmiNew.Name = "tsmiNew";
            resources.ApplyResources(this.tsmiNew, "tsmiNew");
            this.tsmiNew.Click += new System.EventHandler(this.tsNewColumnsSet_Click);
            // 
            // tsmiNewFromExisting
            // 
            this.tsmiNewFromExisting.Name = "tsmiNewFromExisting";
            resources.ApplyResources(this.tsmiNewFromExisting, "tsmiNewFromExisting");
            this.tsmiNewFromExisting.Click += new System.EventHandler(this.tsmiNewFromExisting_Click);
            // 
            // dgResults
            // 
            this.dgResults.AllowUserToAddRows = false;
            this.dgResults.AllowUserToDeleteRows = false;
            this.dgResults.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dgResults, "dgResults");
            this.dgResults.BackgroundColor = System.Drawing.Color.White;
            this.dgResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUrl,
            this.colTitle});
            this.dgResults.EnableColumnsSelection = true;
            this.dgResults.MandatoryColumns = null;
            this.dgResults.MultiSelect = false;
            this.dgResults.Name = "dgResults";
            this.dgResults.ReadOnly = true;
            this.dgResults.RowContextMenu = null;
            this.dgResults.ShowRowNumbers = true;
            this.dgResults.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgResults_CellEnter);
            this.dgResults.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgResults_CellMouseDown);
            // 
            // colUrl
            // 
            this.colUrl.DataPropertyName = "Url";
            resources.ApplyResources(this.colUrl, "colUrl");
            this.colUrl.Name = "colUrl";
            this.colUrl.ReadOnly = true;
            // 
            // colTitle
            // 
            this.colTitle.DataPropertyName = "Title";
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // xPathErrorProvider
            // 
            this.xPathErrorProvider.ContainerControl = this;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBrowseUrl,
            this.miShowInCode,
            this.miShowInDOM});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miBrowseUrl
            // 
            this.miBrowseUrl.Name = "miBrowseUrl";
            resources.ApplyResources(this.miBrowseUrl, "miBrowseUrl");
            this.miBrowseUrl.Click += new System.EventHandler(this.miBrowseUrl_Click);
            // 
            // miShowInCode
            // 
            this.miShowInCode.Name = "miShowInCode";
            resources.ApplyResources(this.miShowInCode, "miShowInCode");
            this.miShowInCode.Click += new System.EventHandler(this.miShowInCode_Click);
            // 
            // miShowInDOM
            // 
            this.miShowInDOM.Name = "miShowInDOM";
            resources.ApplyResources(this.miShowInDOM, "miShowInDOM");
            this.miShowInDOM.Click += new System.EventHandler(this.miShowInDOM_Click);
            // 
            // columnErrorProvider
            // 
            this.columnErrorProvider.ContainerControl = this;
            // 
            // lblExpressionValue
            // 
            resources.ApplyResources(this.lblExpressionValue, "lblExpressionValue");
            this.lblExpressionValue.Name = "lblExpressionValue";
            // 
            // txtExpressionValue
            // 
            resources.ApplyResources(this.txtExpressionValue, "txtExpressionValue");
            this.txtExpressionValue.Name = "txtExpressionValue";
            this.txtExpressionValue.TextChanged += new System.EventHandler(this.txtExpressionValue_TextChanged);
            // 
            // txtExpressionName
            // 
            resources.ApplyResources(this.txtExpressionName, "txtExpressionName");
            this.txtExpressionName.Name = "txtExpressionName";
            this.txtExpressionName.TextChanged += new System.EventHandler(this.txtExpressionName_TextChanged);
            // 
            // lblExtractWhat
            // 
            resources.ApplyResources(this.lblExtractWhat, "lblExtractWhat");
            this.lblExtractWhat.Name = "lblExtractWhat";
            // 
            // lblExpressionName
            // 
            resources.ApplyResources(this.lblExpressionName, "lblExpressionName");
            this.lblExpressionName.Name = "lblExpressionName";
            // 
            // cmbExtractWhat
            // 
            this.cmbExtractWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExtractWhat.FormattingEnabled = true;
            resources.ApplyResources(this.cmbExtractWhat, "cmbExtractWhat");
            this.cmbExtractWhat.Name = "cmbExtractWhat";
            this.cmbExtractWhat.SelectedIndexChanged += new System.EventHandler(this.cmbExtractWhat_SelectedIndexChanged);
            // 
            // chkFirstOnly
            // 
            resources.ApplyResources(this.chkFirstOnly, "chkFirstOnly");
            this.chkFirstOnly.Checked = true;
            this.chkFirstOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFirstOnly.Name = "chkFirstOnly";
            this.chkFirstOnly.UseVisualStyleBackColor = true;
            this.chkFirstOnly.CheckedChanged += new System.EventHandler(this.chkFirstOnly_CheckedChanged);
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.Name = "miniToolStrip";
            // 
            // splitContainerColumns
            // 
            this.splitContainerColumns.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            resources.ApplyResources(this.splitContainerColumns, "splitContainerColumns");
            this.splitContainerColumns.Name = "splitContainerColumns";
            // 
            // splitContainerColumns.Panel1
            // 
            this.splitContainerColumns.Panel1.Controls.Add(this.toolStrip);
            // 
            // splitContainerColumns.Panel2
            // 
            this.splitContainerColumns.Panel2.Controls.Add(this.lsbExpressions);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsNewButton,
            this.tsDeleteButton});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsNewButton
            // 
            resources.ApplyResources(this.tsNewButton, "tsNewButton");
            this.tsNewButton.Name = "tsNewButton";
            this.tsNewButton.Click += new System.EventHandler(this.tsNewButton_Click);
            // 
            // tsDeleteButton
            // 
            resources.ApplyResources(this.tsDeleteButton, "tsDeleteButton");
            this.tsDeleteButton.Name = "tsDeleteButton";
            this.tsDeleteButton.Click += new System.EventHandler(this.btnDeleteExpression_Click);
            // 
            // lsbExpressions
            // 
            resources.ApplyResources(this.lsbExpressions, "lsbExpressions");
            this.lsbExpressions.FormattingEnabled = true;
            this.lsbExpressions.Name = "lsbExpressions";
            this.lsbExpressions.SelectedIndexChanged += new System.EventHandler(this.lsbExpressions_SelectedIndexChanged);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.splitContainerColumns);
            this.pnlControls.Controls.Add(this.chkFirstOnly);
            this.pnlControls.Controls.Add(this.cmbExtractWhat);
            this.pnlControls.Controls.Add(this.lblExpressionName);
            this.pnlControls.Controls.Add(this.lblExtractWhat);
            this.pnlControls.Controls.Add(this.txtExpressionName);
            this.pnlControls.Controls.Add(this.txtExpressionValue);
            this.pnlControls.Controls.Add(this.lblExpressionValue);
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.Name = "pnlControls";
            // 
            // lblSetName
            // 
            resources.ApplyResources(this.lblSetName, "lblSetName");
            this.lblSetName.Name = "lblSetName";
            // 
            // txtSetName
            // 
            resources.ApplyResources(this.txtSetName, "txtSetName");
            this.txtSetName.Name = "txtSetName";
            this.txtSetName.TextChanged += new System.EventHandler(this.txtSetName_TextChanged);
            // 
            // DataExtractionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSetName);
            this.Controls.Add(this.txtSetName);
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.dgResults);
            this.Controls.Add(this.mainToolStrip);
            this.Name = "DataExtractionForm";
            this.Controls.SetChildIndex(this.mainToolStrip, 0);
            this.Controls.SetChildIndex(this.dgResults, 0);
            this.Controls.SetChildIndex(this.pnlControls, 0);
            this.Controls.SetChildIndex(this.txtSetName, 0);
            this.Controls.SetChildIndex(this.lblSetName, 0);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPathErrorProvider)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.columnErrorProvider)).EndInit();
            this.splitContainerColumns.Panel1.ResumeLayout(false);
            this.splitContainerColumns.Panel1.PerformLayout();
            this.splitContainerColumns.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerColumns)).EndInit();
            this.splitContainerColumns.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        #region IDocumentable

        /// <summary>
        /// A form with unsaved changes reports that it cannot close without asking.
        /// </summary>
        public bool CanClose { get { return !isDirty; } }

        /// <summary>
        /// Decides whether the form may close, asking about unsaved changes when needed; any answer
        /// other than the three handled below leaves closing allowed.
        /// </summary>
        public bool AfterUserInteractionCanIBeClosed()
        {
            bool canClose = true;
            // The prompt appears only when the edition allows saving expressions; otherwise a
            // dirty form closes with no question.
            if (isDirty && (editionMediator.CanSaveExpressions))
            {
                DialogResult dialogResult = DialogResult.None;
                TheApp.Instance.ShowMessageBox(() => dialogResult = MessageBox.Show(this, Strings.UnsavedChangesContinue, Strings.MessageTitleWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1));
                switch (dialogResult)
                {
                    // Cancel keeps the form open with its changes.
                    case DialogResult.Cancel:
                        {
                            canClose = false;
                            break;
                        }
                    // No discards the changes first, so the set is restored before the form
                    // closes.
                    case DialogResult.No:
                        {
                            tsDiscardColumnsSet_Click(this, EventArgs.Empty);
                            canClose = true;
                            break;
                        }
                    // Yes runs the normal save, including its name checks.
                    case DialogResult.Yes:
                        {
                            tsSaveColumnsSet_Click(this, EventArgs.Empty);
                            // A save that fails validation leaves the form dirty, so the form
                            // stays open to show the error.
                            canClose = !isDirty;
                            break;
                        }
                }
            }
            return canClose;
        }

        #endregion

    }       
}
