/*
 * Lets the user define XPath expressions as named columns, group them into saved expression sets,
 * and run them over the pages of one crawling session to fill a result grid. SetStartingData
 * stores the session, and PrepareData and LoadUIOnDataReady then work in one of two modes chosen
 * by the clicked flag. In loading mode they read the session's pages and the stored expression
 * sets; once ApplyExpression2 has set the flag, every later run extracts data with a new
 * DataExtractor and binds its result. The set commands (new, clone, load, save, discard, delete)
 * edit the view's set collection and the dirty flag, which prefixes the form title and holds back
 * closing. Grid rows are turned back into pages, URLs and snippets through GetProperty, which
 * handles both dynamic and plain objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using BrameVel.BL;
using BrameVel.BL.DataExtraction;
using BrameVel.BL.Utils;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using Expression = BrameVel.Spider.DB.Entities.Expression;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Besides driving the form, it serves the surrounding shell through its interfaces: it reports
    /// the viewed session, raises page selection and show-in-code or show-in-DOM requests, and
    /// answers whether the tab may close.
    /// </summary>
    public class DataExtractionFormController : TabFormController, IRunnable, IPageNodeSelector, ICrawlSessionViewer, IPageDomFeeder, IPageHtmlFeeder, IShowInCodeSource, IShowInDomSource, IExportable
    {
        private IDataExtractionFormView view;
        /// <summary>
        /// Assigned only in SetStartingData; ShouldIBeActivated compares it by reference, and its
        /// BaseUri and FetchedUrls feed error reports and counts.
        /// </summary>
        private CrawlingSession crawlSession = null; // crawling session template    
        public DataExtractor dataExtractor;
        /// <summary>
        /// Filled in loading mode and reused unchanged by every later extraction run, so extraction
        /// needs a loading pass to have run first.
        /// </summary>
        private ICollection<CrawledPage> pagesList;
        private int totItems = 0;
        private int totHttpRequests = 0;
        /// <summary>
        /// False selects loading mode in PrepareData and LoadUIOnDataReady, true selects extraction
        /// mode; only ApplyExpression2 sets it, and nothing here sets it back.
        /// </summary>
        private bool clicked = false;
        /// <summary>
        /// Built fresh by ApplyExpression2 from the view's working expressions and handed to each
        /// new DataExtractor.
        /// </summary>
        private DataExtractionOptions options;
        /// <summary>
        /// Title prefix that shows unsaved changes; SetDirty adds it once and strips it again.
        /// </summary>
        private const string dirtyTag = "* ";
        
        /// <summary>
        /// Decides whether expressions may be deleted and whether the close prompt offers saving;
        /// replaced whenever the edition changes.
        /// </summary>
        public IEditionMediator editionMediator;

        /// <summary>
        /// Normally changed through SetSelectedExpression so the NameChanged subscription follows
        /// it; ClearOldExpressions and SetSelectedExpressionsSetInt assign it directly.
        /// </summary>
        private Expression selectedExpression = null;

        public Expression SelectedExpression
        {
            get
            {
                return selectedExpression;
            }
        }

        public bool isDirty = false;
        public ExpressionsSet selectedExpressionSet = null;
        /// <summary>
        /// Position of the selected set in the view's set collection, or -1 while the set has never
        /// been saved; SaveColumnsSet uses it to pick replace or append, and LoadColumnsSet uses it
        /// to skip reloading the same set.
        /// </summary>
        private int selectedExpressionSetIndex = -1;


        public DataExtractionFormController(IDataExtractionFormView view)
            : base(view)
        {
            this.view = view;

            // Before the first extraction dataExtractor is null, so a stop request then does
            // nothing.
            ProcessingStopped += delegate
            {
                if (dataExtractor != null)
                {
                    dataExtractor.StopProcessing();
                }
            };

            // The handler is also called once with null arguments, which makes it fall back to the
            // container's mediator and sets the first button states.
            TheApp.Instance.EditionChanged += Instance_EditionChanged;
            // The Controller subscribes to "EditionChanged"
            Instance_EditionChanged(this, null);

            // Both column events only mark the form dirty; the set commands raise them as they add
            // or remove columns.
            ColumnAdded += DataExtractionForm_ColumnAdded;
            ColumnRemoved += DataExtractionForm_ColumnRemoved;

            // --------------------------------------------
            // Data grid view URL provider
            DataGridViewExController dgvexController = view.GetDataGridViewExController();
            // Each grid row maps to its page URI, so URL-based grid features work on extraction
            // results.
            dgvexController.UrlProvider = new DataGridViewUrlProvider<DataGridViewSnippetsRow>(x => x.GetPageUri());
            dgvexController.IsUrlEligibleForMozFunc = EligibleForMozscapeData;

        }

        protected override void RefreshLocalizedContent()
        {
            base.RefreshLocalizedContent();
            ((ITabFormView)view).RefreshLocalizedContent();
        }

        public bool ShouldIBeActivated(object parameter)
        {
            // Reference equality, so another session object with the same data does not activate
            // this tab.
            return ReferenceEquals(crawlSession, parameter);
        }

        public void InitExpressionActionComboItems()
        {
            // One combo entry per ExpressionAction value, added by its enum name in declaration
            // order; the first entry is preselected when any exist.
            foreach (object expressionAction in Enum.GetValues(typeof(ExpressionAction)))
            {
                view.ExtractWhatAdd(expressionAction.ToString());
            }

            if (view.ExtractWhatCount > 0)
            {
                view.ExtractWhatSelectedIndex = 0;
            }
        }

        private void Instance_EditionChanged(object sender, ItemEventArgs<IEditionMediator> e)
        {
            // A null event or null item means no mediator was supplied, so the default from
            // IocContainer is used.
            editionMediator = (e != null && e.Item != null) ? e.Item : IocContainer.GetEditionMediator();
            EnableDisableControls();
        }

        /// <summary>
        /// With error set, New, Delete and Apply are all off. Otherwise New is on, and Delete and
        /// Apply depend on a selected expression: Delete also needs the mediator's permission,
        /// Apply needs at least one expression in the view.
        /// </summary>
        public void EnableDisableControls(bool error = false)
        {
            if (error)
            {
                view.NewButtonEnabled = false;
                view.DeleteButtonEnabled = false;
                view.EnableDisableApplyButton(false);
            }
            else
            {
                view.NewButtonEnabled = true;
                if (selectedExpression != null)
                {
                    view.DeleteButtonEnabled = editionMediator.CanDeleteExpressions;
                    view.EnableDisableApplyButton(view.ExpressionsCount > 0);
                }
                else
                {
                    view.DeleteButtonEnabled = false;
                    view.EnableDisableApplyButton(false);
                }
            }
        }

        public bool ApplyExpression(Expression expression) // retorna true si hi ha hagut errors
        {
            // Every check runs even after one fails, so several error providers can be set in one
            // call; each failing check also selects the expression.
            bool ret = false;

            if (String.IsNullOrWhiteSpace(expression.Name))
            {
                SetSelectedExpression(expression);
                view.SetTxtExpressionNameErrorProvider(Strings.MessageEmptyColumnNameNotAllowed);
                ret = true;
            }

            // Names with three underscores in a row are rejected. The blank-name and duplicate
            // checks write to the same name error provider, so when two of them fail the last
            // message set is the one left.
            if (expression.Name != null && expression.Name.IndexOf("___") > -1)
            {
                SetSelectedExpression(expression);
                view.SetTxtExpressionNameErrorProvider(Strings.MessageTooManyUnderscores);
                ret = true;
            }

            // The value must be non-empty and parse as an XPath that yields a node set.
            if (String.IsNullOrEmpty(expression.Value) ||
                !XPathHelper.ValidateXPathAsNodeSet(expression.Value))
            {
                SetSelectedExpression(expression);
                view.SetTxtExpressionValueErrorProvider(Strings.MessageInvalidXPath);
                ret = true;
            }

            //
            // Detect column name duplicities.
            // 
            IEnumerable<Expression> expressions = view.GetExpressions(expression);
            // Any expression the view returns for this one, other than this very instance, counts
            // as a name clash.
            Expression alreadyExists = expressions.FirstOrDefault(x => !ReferenceEquals(x, expression));
            if (alreadyExists != null)
            {
                SetSelectedExpression(expression);
                view.SetTxtExpressionNameErrorProvider(Strings.ColumnAlreadyExists);
                ret = true;
            }

            return ret;
        }

        public void ApplyExpression2()
        {
            // The cast requires the view's working list to be a Collection<Expression>; any other
            // type throws InvalidCastException here.
            this.options = new DataExtractionOptions
            {
                WorkingExpressions = (Collection<Expression>)view.WorkingExpressions
            };

            //
            // Dirty Hack because I am too lazy to refactor abstract class.
            // Forcing method before launch the worker.
            //
            clicked = true;
            // clicked must be set before this call so that PrepareData takes the extraction path
            // and not the loading path.
            PrepareDataMain();
        }

        public void DeleteExpression()
        {
            // A null selectedExpression makes this throw, since its Name is read for the prompt.
            bool? dres = view.ShowShowMessageBoxYesNoCancel(String.Format(
                CultureInfo.InvariantCulture, Strings.ConfirmExpressionDeletion, selectedExpression.Name), Strings.MessageTitleWarning);

            // Only an explicit Yes goes on; No and Cancel (false or null) leave the expression in
            // place.
            if (dres != true)
            {
                return;
            }
            view.ClearXPathErrorProvider();

            view.DeleteExpression(selectedExpression);
            // Raising ColumnRemoved marks the form dirty through the constructor's handler.
            OnColumnRemoved(EventArgs.Empty);
        }

        protected override void PrepareData()         
        {
            // Disable controls
            view.EnableControlsPrepareData(false);

            if (crawlSession != null && !clicked)
            { 
                // Pages are loaded once per session in loading mode and filtered for the current
                // edition; totItems counts the filtered pages.
                SessionData sessionData = LoadSessionPagesFromDB(crawlSession);
                pagesList = sessionData.EditionFilteredPagesList;
                totItems = pagesList.Count;
                totHttpRequests = sessionData.TotHttpRequests;
            }

            if (clicked)            
            {
                // A new extractor is made on every run; removing the handler before adding it
                // keeps exactly one subscription on that instance.
                dataExtractor = new DataExtractor {Options = options};
                dataExtractor.PercentageChanged -= Processing_PercentageChanged;
                dataExtractor.PercentageChanged += Processing_PercentageChanged;

                UseComputedProcessingEvents = true;
                CanStopProcessing = true;

                try
                {
                    OnDataProcessing(EventArgs.Empty);
                    dataExtractor.Compute(pagesList);
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown wrapped, with the session's base URI and the page
                    // count attached for the error report.
                    throw new ComputeReportException(ex)
                              {
                                  BaseUri = crawlSession.BaseUri,
                                  TotPages = totItems
                              };
                }
                finally
                {
                    // Runs in finally, so the processed event is raised whether extraction
                    // succeeded or threw.
                    OnDataProcessed(EventArgs.Empty);
                }
            }

            if (!clicked)
            {
                // A null result from the helper, or one that is not an IList, means the stored
                // sets could not be read for this version, and the user is told so.
                view.ExpressionSets = ExpressionsSetsHelper.GetExpressionsSets() as IList;
                if (view.ExpressionSets == null)
                {
                    string msg = Strings.MessageBodyIncompatibleDataExtractionVersion + Environment.NewLine
                                 + Environment.NewLine + Strings.MessageBodyIncompatiblePrjUpdFailed;

                    view.ShowMessageBoxError(msg, Strings.MessageTitleSorry);
                }
                // Loading mode always starts with no set selected.
                selectedExpressionSet = null;
            }

            base.PrepareData();
            // Enable/Disable controls
            view.EnableControlsPrepareData(true);
        }

        public void Abort()
        {
            if (dataExtractor != null)
            {
                dataExtractor.Abort();
            }
        }

        protected override void LoadUIOnDataReady()
        {
            // When the view is gone or the run was aborted, the method returns before the base
            // call, so the base UI update is skipped.
            if (view == null || view.IsFormDisposed)
                return;
            if (view.Aborted)
                return;

            if (clicked && dataExtractor != null)
            {
                // The export name comes from the selected set's name, or from the form title when
                // no set is selected.
                var context = new ExportContext
                {
                    ReportName = this.CalculateExportName((selectedExpressionSet != null) ? selectedExpressionSet.Name : view.FormText, crawlSession),
                };
                view.SortableBind(dataExtractor.Result, context);
            }

            if (!clicked)
            {
                string filterText = null;
                // Counts are reported only in loading mode; the handlers run on the thread pool,
                // as OnCountsComputed shows.
                OnCountsComputed(new CrawlCountsEventArgs { Items = totItems, Requests = totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = filterText });
            }

            if (!clicked)
            {
                // Binding the set before the expression and recomputing button states last keeps
                // the controls in line with the current selection.
                view.BindExpressionSetToUI(selectedExpressionSet);
                view.EnableDisableMainButtons();
                view.BindExpressionToUI(selectedExpression);
                EnableDisableControls();
            }

            base.LoadUIOnDataReady();
        }

        public void NewButton()
        {
            // With "<tag> 1" and "<tag> 2" already in the working list, the new expression becomes
            // "<tag> 3".
            string name = expressionNameChooser.CalculateANewName(view.WorkingExpressions as IEnumerable<Expression>);
            Expression expression = new Expression {Name = name};
            view.AddExpression(expression, true);

            view.AddColumn(name, expression);
            SetSelectedExpression(expression);

            // Adding the column raises ColumnAdded, which marks the form dirty.
            OnColumnAdded(EventArgs.Empty);
        }

        void expression_NameChanged(object sender, EventArgs e)
        {
            // Only the selected expression is subscribed, so this keeps the view in step when that
            // expression is renamed.
            if (sender is Expression)
            {
                Expression expression = (Expression) sender;
                view.AlignUIData(expression);
            }
        }

        public void SetSelectedExpression(Expression expression, bool updateView = true)
        {
            // Selecting the same non-null instance again does nothing; passing null always goes
            // through, so clearing rebinds the view each time.
            if (ReferenceEquals(selectedExpression, expression) && expression != null)
            {
                return;
            }

            if (selectedExpression != null)
            {
                // The old expression is unsubscribed before the new one is subscribed, so at most
                // one expression feeds this handler.
                selectedExpression.NameChanged -= expression_NameChanged;
            }

            selectedExpression = expression;
            // EnableDisableControls below sets the Delete state again, this time also checking the
            // mediator's permission.
            view.DeleteButtonEnabled = ReferenceEquals(expression, null) ? false : true;

            if (selectedExpression != null)
            {
                selectedExpression.NameChanged += expression_NameChanged;
            }
            view.BindExpressionToUI(selectedExpression);
            EnableDisableControls();

            // With updateView false the view's selection is left untouched and only the bound
            // fields are updated.
            if (updateView)
            {
                view.SelectExpression(expression);
            }
        }

        public ExpressionNameChooser expressionNameChooser = new ExpressionNameChooser();

        // View helper class
        public class ExpressionNameChooser
        {
            /// <summary>
            /// Tries "&lt;tag&gt; 1", "&lt;tag&gt; 2", ... and returns the first name no existing
            /// expression uses, compared culture-invariantly and ignoring case; with names
            /// "&lt;tag&gt; 1" and "&lt;tag&gt; 3" taken it returns "&lt;tag&gt; 2".
            /// </summary>
            public string CalculateANewName(IEnumerable<Expression> expressions)
            {
                int numerito = 0;
                string candidate;
                bool repetit;
                do
                {
                    candidate = Strings.ExpressionTag + " " + ++numerito;
                    IEnumerable<Expression> repetition = expressions.Where(cf => string.Compare(cf.Name, candidate, StringComparison.InvariantCultureIgnoreCase) == 0);
                    repetit = repetition.Count() > 0;
                }
                while (repetit);
                return candidate;
            }
        }

        #region Actions - Destructive

        #region ExpressionSet management

        /// <summary>
        /// Unlike the expression chooser, this one reads the stored sets again on every attempt,
        /// compares names case-sensitively, and skips null entries.
        /// </summary>
        ExpressionSetNameChooser expressionSetNameChooser = new ExpressionSetNameChooser();

        // View helper class
        class ExpressionSetNameChooser
        {
            public string CalculateANewName()
            {
                int numerito = 0;
                string candidate;
                bool repetit;
                do
                {
                    candidate = Strings.ExpressionSetTag + " " + ++numerito;
                    ICollection<ExpressionsSet> collection = ExpressionsSetsHelper.GetExpressionsSets() as ICollection<ExpressionsSet>;
                    // When the stored sets cannot be read as an ICollection<ExpressionsSet>, the
                    // loop ends at once and the first candidate, "<tag> 1", is returned.
                    if (collection == null) break;
                    IEnumerable<ExpressionsSet> repetition = collection.Where(
                        es => es != null && string.Compare(es.Name, candidate, StringComparison.InvariantCulture) == 0);

                    // With sets named "<tag> 1" and "<tag> 2" stored, the result is "<tag> 3"; a
                    // set named "<TAG> 1" does not block "<tag> 1" here.
                    repetit = repetition.Count() > 0;
                }
                while (repetit);
                return candidate;
            }
        }

        #region New Set
        /// <summary>
        /// Looks for a new name and also creates a new set in the picker.
        /// </summary>
        public void NewColumnsSet() // similar logic in FilterFormCotroller.NewFilter()
        { 
            string candidate = expressionSetNameChooser.CalculateANewName();

            var newSet = new ExpressionsSet
                         {
                             Name = candidate
                         };

            // Index -1 marks the set as unsaved, so a later save appends it rather than replacing
            // an entry.
            view.SetSelectedExpressionsSet(newSet, -1);
            view.ClearResults();

            // Every new set starts with one fresh expression and is dirty at once.
            NewButton();
            SetDirty(true);
        }
        #endregion

        #region New from existing
        public void NewFromExisting() // similar logic in FilterFormCotroller.NewFilter()
        {
            if (view.ExpressionSets == null || view.ExpressionSets.Count == 0)
            {
                view.ShowMessageBoxWarning(Strings.NoExpressionSets, Strings.MessageTitleWarning);
                return; 
            }

            ExpressionsSet toBeCloned;
            int toBeClonedIndex;
            bool noError = view.ShowExpressionPicker(out toBeCloned, out toBeClonedIndex);
            if (!noError)
                return;

            // The current set is deselected first, so the clone's columns are added to an emptied
            // view.
            view.SetSelectedExpressionsSet(null, -1);

            // Each copied expression is named against the view's working list, which grows as each
            // copy is added, so copies get distinct numbered names rather than the source names.
            ExpressionsSet clone = CloneExpressionSet(toBeCloned);
            // View events are held off while the clone is selected and the results are cleared,
            // then turned back on.
            view.ProcessEvents = false;
            view.SetSelectedExpressionsSet(clone, -1);
            view.ClearResults();
            view.ProcessEvents = true;

            // The clone exists only in the view until it is saved.
            SetDirty(true);
        }

        public ExpressionsSet CloneExpressionSet(ExpressionsSet toBeCloned)
        {
            var newSet = new ExpressionsSet
            {
                Name = expressionSetNameChooser.CalculateANewName(),
                Expressions = new List<Expression>()
            };

            Expression expression = null;
            foreach (var expr in toBeCloned.Expressions)
            {
                expression = this.CloneExpression(newSet, expr);
                newSet.Expressions.Add(expression);
                view.AddExpression(expression, false);
                view.AddColumn(expression.Name, expression);
                // Raising ColumnAdded for each copied expression marks the form dirty.
                OnColumnAdded(EventArgs.Empty);
            }
            return newSet;
        }

        private Expression CloneExpression(ExpressionsSet expressionsSet, Expression toBeCloned)
        {
            // Action, FirstOnly and Value are copied from the source; the name is always newly
            // chosen.
            Expression expression = new Expression
            {
                Action = toBeCloned.Action,
                FirstOnly = toBeCloned.FirstOnly,

                Name = expressionNameChooser.CalculateANewName(view.WorkingExpressions as IEnumerable<Expression>),
                Value = toBeCloned.Value
            };

            return expression;
        }
        #endregion

        #region Old set clear
        public void ClearOldExpressions()
        {
            // Each current expression's column is removed from the grid before the working list is
            // recreated empty.
            for (int i = 0; i < view.ExpressionsCount; i++)
            {
                Expression old = view.GetExpression(i);
                view.RemoveColumn(old);
            }

            view.CreateWorkingExpressions();
            // The field is assigned directly rather than through SetSelectedExpression, so no view
            // binding or button update happens here.
            selectedExpression = null;
        }
        #endregion

        #region Load Set
        public void LoadColumnsSet() // similar logic in FilterFormCotroller.LoadFilter()
        {
            if (view.ExpressionSets == null || view.ExpressionSets.Count == 0)
            {
                view.ShowMessageBoxWarning(Strings.NoExpressionSets, Strings.MessageTitleWarning);
                return;
            }

            ExpressionsSet toBeCloned;
            int toBeClonedIndex;
            bool noError = view.ShowExpressionPicker(out toBeCloned, out toBeClonedIndex);
            if (!noError)
                return;

            // Picking the set that is already loaded changes nothing and keeps any unsaved edits.
            if (selectedExpressionSetIndex == toBeClonedIndex)
                return;

            view.ProcessEvents = false;
            view.SetSelectedExpressionsSet(toBeCloned, toBeClonedIndex);
            view.ClearResults();
            view.ProcessEvents = true;

            // A freshly loaded set matches what is stored, so the form is marked clean.
            SetDirty(false);
        }
        #endregion

        #region Save Set
        public void SaveColumnsSet()
        {    
            if (selectedExpressionSet == null) 
                return;
            // The name checks below can return early, which leaves the form dirty;
            // AfterUserInteractionCanIBeClosed relies on this to keep the form open after a failed
            // save.
            view.ValidateForm();

            if (string.IsNullOrWhiteSpace(selectedExpressionSet.Name))
            {
                view.SetTxtSetNameErrorProvider(Strings.MessageEmptyNameNotAllowed);
                return;
            }

            // The uniqueness test uses ==, an ordinal, case-sensitive comparison against every
            // other set, so "List" and "list" may both be saved.
            if (((IList<ExpressionsSet>)view.ExpressionSets).FirstOrDefault(x => (!ReferenceEquals(x, selectedExpressionSet))
                                                        && x.Name == selectedExpressionSet.Name) != null)
            {
                string errorMessage = String.Format(CultureInfo.CurrentCulture, Strings.MessageDataExtractionSetNameAlreadyExists, selectedExpressionSet.Name);

                view.SetTxtSetNameErrorProvider(errorMessage);
                return;
            }
            view.ValidateForm();

            // A known index replaces the stored entry in place; -1 appends it and records the new
            // position.
            if (selectedExpressionSetIndex > -1)
                ((IExpressionsSetCollection<ExpressionsSet>)view.ExpressionSets).SetItem(selectedExpressionSetIndex, selectedExpressionSet);
            else
            {
                ((IExpressionsSetCollection<ExpressionsSet>)view.ExpressionSets).InsertItem(view.ExpressionSets.Count, selectedExpressionSet);

                // Let's do this straight away, since if the user saves again without dropdown change 
                // a new item would be added.
                selectedExpressionSetIndex = view.ExpressionSets.Count - 1;
            }

            SetDirty(false);
        }
        #endregion

        #region Discard Set
        public void DiscardColumnsSet()
        {
            ExpressionsSet oldItem = null;
            // RestoreItem returns the stored version at the set's position; an unsaved set (index
            // -1) has none.
            if (selectedExpressionSetIndex > -1 && selectedExpressionSet != null)
                oldItem = ExpressionsSetsHelper.GetExpressionsSets()
                                               .RestoreItem(selectedExpressionSetIndex, selectedExpressionSet);


            if (oldItem != null)
                view.SetSelectedExpressionsSet(oldItem, selectedExpressionSetIndex);
            else
            {
                // With nothing to restore, the selection is cleared entirely, expression included.
                view.SetSelectedExpressionsSet(null, -1);
                SetSelectedExpression(null);
            }

            view.ClearResults();
            SetDirty(false);
        }
        #endregion

        #region Delete Set
        public void DeleteColumnsSet()
        {
            // A null selectedExpressionSet makes this throw, since its Name is read for the
            // prompt.
            if (!view.ShowShowMessageBoxConfirm(String.Format(CultureInfo.InvariantCulture, Strings.ConfirmExpressionSetDeletion, selectedExpressionSet.Name), Strings.MessageTitleWarning))
            {
                return;
            }
            ((IExpressionsSetCollection<ExpressionsSet>)view.ExpressionSets).RemoveItem(selectedExpressionSet);

            view.SetSelectedExpressionsSet(null, -1);

            SetSelectedExpression(null);

            view.ClearResults();
            SetDirty(false);
        }
        #endregion
        #endregion
        #endregion

        void DataExtractionForm_ColumnAdded(object sender, EventArgs e)
        {
            SetDirty(true);
        }

        void DataExtractionForm_ColumnRemoved(object sender, EventArgs e)
        {
            SetDirty(true);
        }

        public void SetDirty(bool isDirty)
        {
            // Repeating the current state does nothing, so the title and buttons are touched only
            // on a real change.
            if (this.isDirty == isDirty)
                return;

            this.isDirty = isDirty;

            view.EnableDisableMainButtons();

            if (this.isDirty)
            {
                // Let's mark this instance as dirty so we take protective measurements
                // when the user is about to close it.
                //
                if (!view.FormText.StartsWith(dirtyTag, StringComparison.InvariantCultureIgnoreCase))
                {
                    view.FormText = dirtyTag + view.FormText;
                }
            }
            else
            {
                if (view.FormText.StartsWith(dirtyTag, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Replace removes every "* " in the title, not only the leading one.
                    view.FormText = view.FormText.Replace(dirtyTag, string.Empty);
                }
            }
        }

        /// <summary>
        /// For initialization purposes it does not prompt on the UI.
        /// </summary>
        public void SetSelectedExpressionsSetInt(ExpressionsSet expressionsSet, int expressionsSetIndex = -1)
        {
            // Old columns are removed before the new set is stored, so the grid never shows
            // columns from two sets.
            ClearOldExpressions();

            selectedExpressionSet = expressionsSet;
            selectedExpressionSetIndex = expressionsSetIndex;

            // A null set yields the view's empty list, leaving the form with no expressions.
            var list = selectedExpressionSet != null
                          ? view.CreateExpressionList(expressionsSet.Expressions)
                          : view.CreateExpressionList(null);

            view.SetExpressionsDataSource(list);

            if (list != null && list.Count > 0)
            {
                // The first expression is selected directly, without a NameChanged subscription or
                // view selection.
                selectedExpression = view.GetExpression(0);
            }

            if (selectedExpressionSet != null)
            {
                foreach (var item in selectedExpressionSet.Expressions)
                {
                    view.AddColumn(item.Name, item);
                }
            }

            view.BindExpressionSetToUI(selectedExpressionSet);
            view.EnableDisableMainButtons();
        }

        public void BrowseUrl(IntPtr handle)
        {
            var selection = view.GetSelectedItem();
            if (selection == null)
            {
                return;
            }
            // The row must expose a public Url property, or a dynamic member of that name; the
            // handle is passed on to the browser launcher.
            var url = (string)GetProperty(selection, "Url");
            BrowserLauncher.Start(url, handle);
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        public void OnShowInSomewhere(OnShowInDelegate onShowInDelegate, DataGridViewSnippetsRow item, string colName)
        {
            // Rows carry a dictionary of snippets keyed by column name; a column without a snippet
            // raises nothing.
            string snippetsPropName = "___Snippets";
            var snippets = (Dictionary<string, SnippetDescriptor>)GetProperty(item, snippetsPropName);
            if (!snippets.ContainsKey(colName))
            {
                return;
            }
            var snippet = snippets[colName];
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(snippet);
            // The caller's delegate picks the target, for example OnShowInCode or OnShowInDom,
            // which both match its signature.
            onShowInDelegate.Invoke(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        public delegate void OnShowInDelegate(ItemEventArgs<CodeCoord> e);

        // eventhandler invocation pattern code
        public virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            // Copying the event to a local first means an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInCode;
            if (handler != null)
                handler(this, e);
        }

        public virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInDom;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Reads a member by name from either a dynamic object or a plain object. Null arguments
        /// throw ArgumentNullException.
        /// </summary>
        public static object GetProperty(object o, string member)
        {
            if (o == null) throw new ArgumentNullException("o");
            if (member == null) throw new ArgumentNullException("member");

            Type runtimeType = o.GetType();
            var scope = o as IDynamicMetaObjectProvider;
            // Dynamic objects are asked for the member through the C# runtime binder; a new
            // delegate is compiled on every call.
            if (scope != null)
            {
                //the dynamic object knows what to do
                ParameterExpression param = System.Linq.Expressions.Expression.Parameter(typeof(object));
                DynamicMetaObject mobj = scope.GetMetaObject(param);
                GetMemberBinder binder = (GetMemberBinder)Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, member, runtimeType, new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) });
                DynamicMetaObject ret = mobj.BindGetMember(binder);
                // The binder's expression can refer to CallSiteBinder.UpdateLabel, so the label is
                // defined at the start of the block so that Compile can succeed.
                BlockExpression final = System.Linq.Expressions.Expression.Block(
                    System.Linq.Expressions.Expression.Label(CallSiteBinder.UpdateLabel),
                    ret.Expression
                );
                var lambda = System.Linq.Expressions.Expression.Lambda(final, param);
                var del = lambda.Compile();
                return del.DynamicInvoke(o);
            }
            else
            {
                //use reflection (you can add more binding flags)
                return o.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public).GetValue(o, null);
            }
        }

        public CrawledPage GetSelectedPage()
        {
            // Returns null when no row is selected; otherwise the page behind the selected row.
            var selection = view.GetSelectedItem();
            
            if (selection == null)
            {
                return null;
            }

            var page = selection.GetPage();
            return page;
        }

        public void CellEnter()
        {
            var page = GetSelectedPage();
            if (page == null)
            {
                return;    
            }
            // Raises PageNodeSelected so that other views can follow the grid's current page.
            OnPageNodeSelected(new CrawledPageEventArgs(page));
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        protected void OnPageNodeSelected(CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> handler = PageNodeSelected;
            if (handler != null) handler(this, e);
        }

        public void SelectNode(CrawledPage page)
        {
        }

        public void SelectNode(Uri uri)
        {
            
        }

        /// <summary>
        /// The <see cref="CrawlingSession"/> being viewed by this instance.
        /// </summary>
        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        /// <summary>
        /// The crawler interface used to perform all the operations.
        /// </summary>
        /// <remarks>
        /// Mainly here to be extended.
        /// </remarks>
        public ISiteCrawler Crawler
        {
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

        public override void SetStartingData(object data)
        {
            // The cast throws when data is not a CrawlingSession.
            crawlSession = (CrawlingSession) data;

            // -------------------------------------
            // Google Webmasters property
            //
            if (!String.IsNullOrEmpty(crawlSession.BaseUri))
            {
                view.SetGwtPreferredSiteProperty(crawlSession.BaseUri);
            }
            else if (!String.IsNullOrEmpty(crawlSession.DomainLinkedTo))
            {
                view.SetGwtPreferredSiteProperty(crawlSession.DomainLinkedTo);
            }


            base.SetStartingData(data);
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> handler = CountsComputed;
            // The handlers are queued to the thread pool, so subscribers cannot assume the UI
            // thread and exceptions are not seen here.
            if (handler != null) System.Threading.ThreadPool.QueueUserWorkItem(state => handler(this, e));
        }

        #region Column management
        public event EventHandler ColumnAdded;

        /// <summary>
        /// Handlers run at once on the calling thread, unlike OnCountsComputed.
        /// </summary>
        public void OnColumnAdded(EventArgs e)
        {
            EventHandler handler = ColumnAdded;
            if (handler != null) handler(this, e);
        }

        public event EventHandler ColumnRemoved;

        public void OnColumnRemoved(EventArgs e)
        {
            EventHandler handler = ColumnRemoved;
            if (handler != null) handler(this, e);
        }
        #endregion

        public bool CanClose
        {
            get
            {
                // A dirty form never reports that it can close without asking; otherwise the grid
                // controller decides.
                if (isDirty)
                {
                    return false;
                }
                return ((IRunnable)view.GetDataGridViewExController()).CanClose;
            }
        }

        // see ProjectExplorerFormController.BeforeAppClosing
        public bool AfterUserInteractionCanIBeClosed()
        {
            // The prompt appears only when there are unsaved changes and the edition allows
            // saving; in any other case the grid controller decides.
            if (isDirty && editionMediator.CanSaveExpressions)
            {
                bool? res = view.ShowShowMessageBoxYesNoCancel(Strings.UnsavedChangesContinue, Strings.MessageTitleWarning);

                bool ret = true;

                switch (res)
                {
                    case false:
                        DiscardColumnsSet();
                        ret = true;
                        break;
                    case true:
                        // Save can fail validation and leave the form dirty, and then ret is false
                        // and the form stays open.
                        SaveColumnsSet();
                        ret = !isDirty;
                        break;
                    // Cancel (null) keeps the form open.
                    default:
                        ret = false;
                        break;
                }
                return ret;
            }
            else
            {
                // The grid's interactive check is consulted only when its plain CanClose is false.
                return ((IRunnable)view.GetDataGridViewExController()).CanClose || ((IRunnable)view.GetDataGridViewExController()).AfterUserInteractionCanIBeClosed();
            }
        }

        public bool EligibleForMozscapeData(object item)
        {
            // Anything other than a snippets row is never eligible; for a row, the decision is
            // made on its page.
            var row = item as DataGridViewSnippetsRow;
            if (row == null)
            {
                return false;
            }

            var page = row.GetPage();

            return ViewTabularFormController.IsEligibleForMozscapeData(page);
        }
    }
}
