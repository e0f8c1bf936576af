/*
 * Drives the data-extraction tab. It holds the crawl session, the selected expression set and
 * expression, and the pages the rules run against, and it passes user actions on to the view.
 * PrepareData runs in two modes, switched by the clicked flag. The first run loads the session's
 * pages and the stored expression sets. Runs after ApplyExpression2 build a DataExtractor from the
 * captured options and compute results over that same page list. LoadUIOnDataReady then either
 * binds the result grid, or publishes crawl counts and rebinds the set and expression editors,
 * while column events wired in the constructor keep the dirty flag current.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Windows.Forms;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.BL.DataExtraction;
using BrameVel.BL.Utils;
using BrameVel.BL;
using System.Collections.ObjectModel;
using HtmlAgilityPack;
using BrameVel.Spider.Exceptions;

namespace BrameVel.WinFormGui.Forms {
    public partial class DataExtractionFormController : TabFormController, IRunnable,
                                                        IPageNodeSelector,
                                                        ICrawlSessionViewer,
                                                        IPageDomFeeder, IPageHtmlFeeder,
                                                        IShowInCodeSource, IShowInDomSource, IExportable {
        #region Private fields
        private IDataExtractionFormView view;
        /// <summary>
        /// Prefix shown in the tab title while the set has unsaved changes; SetDirty adds and
        /// strips it, so a title "Links" reads "* Links" while dirty.
        /// </summary>
        private const string dirtyTag = @"* ";

        #endregion

        #region Public and internal fields
        private CrawlingSession crawlSession;
        public DataExtractor dataExtractor;

        /// <summary>
        /// Filled on a PrepareData run that is not an extraction, from the session's
        /// edition-filtered pages; extractions run over whatever this holds.
        /// </summary>
        ICollection<CrawledPage> pagesList;
        int totItems, totHttpRequests;
        /// <summary>
        /// False until ApplyExpression2 runs; it chooses between the loading branch and the
        /// extraction branch in PrepareData and LoadUIOnDataReady.
        /// </summary>
        bool clicked;

        public IEditionMediator editionMediator;

        Expression selectedExpression = null;
        public Expression SelectedExpression { get { return selectedExpression; } }

        public bool isDirty = false;
        public ExpressionsSet selectedExpressionSet = null;

        /// <summary>
        /// Position of the selected set in the stored collection, or -1 for a set never saved;
        /// SaveColumnsSet replaces at this index or appends, and DiscardColumnsSet restores from
        /// it.
        /// </summary>
        int selectedExpressionSetIndex = -1;
        public ExpressionNameChooser expressionNameChooser = new ExpressionNameChooser();
        ExpressionSetNameChooser expressionSetNameChooser = new ExpressionSetNameChooser();
        private DataExtractionOptions options;
        #endregion

        #region Constructor
        public DataExtractionFormController(IDataExtractionFormView view)
            : base(view) {
            this.view = view;
            // Stopping is forwarded to the extractor only once an extraction has created one.
            ProcessingStopped += (s, e) => {
                if (dataExtractor != null)
                    dataExtractor.StopProcessing();
            };
            TheApp.Instance.EditionChanged += Instance_EditionChanged;
            // Called with null so the mediator comes from IocContainer before anything reads
            // editionMediator; the EnableDisableControls call inside it already depends on that.
            Instance_EditionChanged(this, null);

            // Every column added or removed marks the set dirty through these two handlers.
            this.ColumnAdded += DataExtractionForm_ColumnAdded;
            this.ColumnRemoved += DataExtractionForm_ColumnRemoved;

            var dataGridViewExController = view.GetDataGridViewExController();
            // Grid rows resolve their link through their own page Uri, and Mozscape eligibility is
            // decided row by row by EligibleForMozscapeData.
            dataGridViewExController.UrlProvider =
                new DataGridViewUrlProvider<DataGridViewSnippetsRow>(
                    x => x.GetPageUri());
            dataGridViewExController.IsUrlEligibleForMozFunc = EligibleForMozscapeData;
        }
        #endregion

        #region Overrides
        protected override void RefreshLocalizedContent() {
            base.RefreshLocalizedContent();
            view.RefreshLocalizedContent();
        }

        public bool ShouldIBeActivated(object parameter) {
            // Reference comparison: the tab is reused only for the very session object it was
            // started with.
            return crawlSession == parameter;
        }

        public override void SetStartingData(object data) {
            crawlSession = (CrawlingSession)data;
            // BaseUri wins over DomainLinkedTo; when both are empty the preferred-site property is
            // left untouched.
            if (!string.IsNullOrEmpty(crawlSession.BaseUri)) {
                view.SetGwtPreferredSiteProperty(
                    crawlSession.BaseUri);
            } else if (!string.IsNullOrEmpty(crawlSession.DomainLinkedTo)) {
                view.SetGwtPreferredSiteProperty(
                    crawlSession.DomainLinkedTo);
            }
            base.SetStartingData(data);
        }
        #endregion

        #region UI VS Actions
        public void InitExpressionActionComboItems() {
            // Adds one item per ExpressionAction value, in the order Enum.GetValues yields them,
            // which is ascending underlying value.
            foreach (var item in Enum.GetValues(typeof(ExpressionAction))) {
                view.ExtractWhatAdd(item.ToString());
            }
            if (view.ExtractWhatCount > 0) {
                //this triggers SelectedIndexChanged that sets the current ComputedDatum.Action...
                view.ExtractWhatSelectedIndex = 0;
            }
        }
        #endregion

        #region VSFormActions
        internal void Instance_EditionChanged(
            object sender, ItemEventArgs<IEditionMediator> e) {
            // A null event or a null item falls back to the container's mediator.
            this.editionMediator = e != null && e.Item != null ? e.Item : IocContainer.GetEditionMediator();
            EnableDisableControls();
        }
        /// <summary>
        /// With error set, New, Delete and Apply are all blocked. Otherwise New is always on, and
        /// Delete and Apply need a selected expression, with Delete also gated by the edition and
        /// Apply by a non-empty expression list.
        /// </summary>
        public void EnableDisableControls(bool error = false) {
            if (error) {
                view.NewButtonEnabled = false;
                view.DeleteButtonEnabled = false;
                view.EnableDisableApplyButton(false);
            } else {
                view.NewButtonEnabled = true;
                if (selectedExpression != null) {
                    view.DeleteButtonEnabled = editionMediator.CanDeleteExpressions;
                    view.EnableDisableApplyButton(
                        view.ExpressionsCount > 0
                    );
                } else {
                    view.DeleteButtonEnabled = false;
                    view.EnableDisableApplyButton(false);
                }
            }
        }
        /// <summary>
        /// Returns true when validation failed, not when it passed. Every check runs, and each
        /// failing one reselects the expression and sets an error provider, so a bad name and a bad
        /// XPath are both reported in one call.
        /// </summary>
        public bool ApplyExpression(Expression expression) {
            bool retVal = false;
            //NAMES CHECKS START
            if (String.IsNullOrWhiteSpace(expression.Name)) {
                SetSelectedExpression(expression, true);
                view.SetTxtExpressionNameErrorProvider(
                    Strings.MessageEmptyColumnNameNotAllowed);
                retVal = true;
            }
            // Names may not contain three underscores in a row, the sequence that begins the
            // ___Snippets member read in OnShowInSomewhere.
            if (expression.Name != null && expression.Name.IndexOf("___") > -1) {
                SetSelectedExpression(expression, true);
                view.SetTxtExpressionNameErrorProvider(
                    Strings.MessageTooManyUnderscores);
                retVal = true;
            }
            //NAMES CHECKS END
            //XPATH CHECK START
            if (String.IsNullOrEmpty(expression.Value)
                || !XPathHelper.
                        ValidateXPathAsNodeSet(expression.Value)) {
                SetSelectedExpression(expression, true);
                view.SetTxtExpressionValueErrorProvider(Strings.MessageInvalidXPath);
                retVal = true;
            }
            //XPATH CHECK END

            IEnumerable<Expression> expressions = view.GetExpressions(expression);
            // Any expression the view returns for this one that is a different object means the
            // column name is taken.
            var expressionWithSameName = expressions.FirstOrDefault(x => x != expression);
            if (expressionWithSameName != null) {
                SetSelectedExpression(expression, true);
                view.SetTxtExpressionNameErrorProvider(Strings.ColumnAlreadyExists);
                retVal = true;
            }
            return retVal;
        }

        public void ApplyExpression2() {
            // Captures the view's working expressions as the extractor options; the cast requires
            // the view to return a Collection<Expression>.
            options = new DataExtractionOptions() {
                WorkingExpressions = (Collection<Expression>)view.WorkingExpressions,
            };

            // Setting clicked before PrepareDataMain makes PrepareData take the extraction branch
            // instead of reloading pages and sets.
            clicked = true;
            PrepareDataMain();
        }

        public void DeleteExpression() {
            bool? res = view.ShowShowMessageBoxYesNoCancel(
                String.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    Strings.ConfirmExpressionDeletion, selectedExpression.Name),
                    Strings.MessageTitleWarning);
            // Only Yes proceeds; No gives false and Cancel gives null, and both leave the
            // expression in place.
            if (res != true)
                return;
            view.ClearXPathErrorProvider();
            view.DeleteExpression(selectedExpression);
            // Raising ColumnRemoved marks the set dirty through the handler wired in the
            // constructor.
            this.OnColumnRemoved(EventArgs.Empty);
        }
        #endregion

        #region Task Management
        protected override void PrepareData() {
            view.EnableControlsPrepareData(false);
            // The database load happens only on non-extraction runs; without a session the page
            // list and counts keep their previous values.
            if (crawlSession != null && !clicked) {
                var sd = LoadSessionPagesFromDB(crawlSession);
                pagesList = sd.EditionFilteredPagesList;
                totItems = pagesList.Count;
                totHttpRequests = sd.TotHttpRequests;
            }
            if (clicked) {
                dataExtractor = new DataExtractor();
                dataExtractor.Options = options;
                // Removing the handler before adding it keeps it subscribed at most once.
                dataExtractor.PercentageChanged -= Processing_PercentageChanged;
                dataExtractor.PercentageChanged += Processing_PercentageChanged;
                UseComputedProcessingEvents = true;
                CanStopProcessing = true;
                try {
                    this.OnDataProcessing(EventArgs.Empty);
                    dataExtractor.Compute(this.pagesList);
                } catch (Exception ex) {
                    // Any failure is rethrown as a ComputeReportException that carries the site's
                    // BaseUri and the page count.
                    ComputeReportException computeReportEx =
                        new ComputeReportException(ex);
                    computeReportEx.BaseUri = crawlSession.BaseUri;
                    computeReportEx.TotPages = totItems;
                    throw computeReportEx;
                } finally {
                    // Runs on success and on failure, so listeners always see processing end.
                    this.OnDataProcessed(EventArgs.Empty);
                }
            }
            if (!clicked) {
                view.ExpressionSets =
                    ExpressionsSetsHelper.GetExpressionsSets() as IList;
                // A null here means the stored sets could not be read in a compatible form; the
                // user is told, and the tab carries on with no sets.
                if (view.ExpressionSets == null) {
                    var msg =
                        Strings.MessageBodyIncompatibleDataExtractionVersion +
                        Environment.NewLine + Environment.NewLine +
                        Strings.MessageBodyIncompatiblePrjUpdFailed;
                    view.ShowMessageBoxError(
                        msg, Strings.MessageTitleSorry);
                }
                // A reload always starts with no set selected.
                selectedExpressionSet = null;
            }
            base.PrepareData();
            view.EnableControlsPrepareData(true);
        }
        public void Abort() {
            if (dataExtractor != null)
                dataExtractor.Abort();
        }
        protected override void LoadUIOnDataReady() {
            // Results are dropped when the form is disposed or the run was aborted.
            if (view == null || view.IsFormDisposed)
                return;
            if (view.Aborted)
                return;

            if (clicked && dataExtractor != null) {
                // The export name uses the selected set's name, or the tab text when no set is
                // selected.
                var ctx = new ExportContext() {
                    ReportName = ExportableMixin.CalculateExportName(
                        this,
                        selectedExpressionSet != null ?
                            selectedExpressionSet.Name :
                            view.FormText,
                        crawlSession)
                };

                view.SortableBind(dataExtractor.Result, ctx);
            }
            if (!clicked) {
                // No filter applies to this tab, so FilterText is sent as null.
                string filterText = null;
                this.OnCountsComputed(new CrawlCountsEventArgs() {
                    Items = totItems,
                    Requests = totHttpRequests,
                    Pages = crawlSession.FetchedUrls,
                    FilterText = filterText
                });
            }
            if (!clicked) {
                view.BindExpressionSetToUI(selectedExpressionSet);
                EnableDisableMainButtons();
                view.BindExpressionToUI(selectedExpression);
                EnableDisableControls();
            }

            base.LoadUIOnDataReady();
        }
        #endregion
    }
}
