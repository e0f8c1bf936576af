/*
 * Builds a links inspection report over the pages of one crawl session: it turns the view's URL
 * and match type into a LinkFinder run and pushes the results into a links grid, two page grids,
 * suggestion trees and pie charts. The constructor wires the view's sub-controllers, the pie chart
 * definitions and the per-tab report descriptors, and it forwards show-in-code and show-in-DOM
 * requests from the trees. SetStartingData takes the session and optional preset options.
 * PrepareData then loads the session pages and runs LinkFinder after a Compute click or when
 * preset options arrived, and LoadUIOnDataReady binds what the run found. The clicked and
 * autoStart flags steer both steps, and linkFinder holds the latest run, which later filtering,
 * copying and browsing commands read.
 */
namespace BrameVel.WinFormGui.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using BL;
    using BL.Breakdown;
    using BL.Links;
    using ClosingFacility;
    using Controls;
    using Controls.DataGridViewExStuff;
    using EditionMediators;
    using FrameworkForms;
    using GuiInterfaces;
    using Helpers;
    using ObjectModel;
#pragma warning disable
    using WinFormGui.Properties;
#pragma warning restore
    using Resources;
    using Spider;
    using Spider.DB;
    using Spider.DB.Entities;
    using Spider.Events;
    using Spider.Links;

    /// <summary>
    /// Form controller of the LinkInspector report.
    /// </summary>
    public class LinksInspectorFormController : TabFormController, IController, ICloseController, IRunnable, IPageNodeSelector, ICrawlSessionViewer, IPageDomFeeder, IPageHtmlFeeder, IShowInCodeSource, IShowInDomSource, IPageLinksFeeder, IPageSingleSerpPreviewFeeder, IExportable
    {
        #region EnumLinkInspectorTabs enum

        /// <summary>
        /// Identifies the four report tabs that get a suggestion tree and a report descriptor in
        /// the constructor; the follow/nofollow and can-pass-PR pies have no tab value here.
        /// </summary>
        public enum EnumLinkInspectorTabs
        {
            LinksByRootDomain,
            LinksByHostName,
            LinksByAnchorText,
            LinksByLinkType,
        }

        #endregion

        /// <summary>
        /// Set in the constructor and cleared by CloseForm, which is why LoadUIOnDataReady checks
        /// it for null before touching the form.
        /// </summary>
        private ILinksInspectorFormView view;

        /// <summary>
        /// Assigned by SetStartingData from the start data, or through the CrawlSession setter;
        /// PrepareData loads pages only while it is non-null.
        /// </summary>
        private CrawlingSession crawlSession;

        /// <summary>
        /// Replaced with a new instance on every run in PrepareData, so BindFilteredList,
        /// LoadUIOnDataReady, Abort and the stop handler always act on the most recent run.
        /// </summary>
        private LinkFinder linkFinder;

        /// <summary>
        /// Edition-filtered pages of the session, loaded by PrepareData before the first Compute
        /// click and reused unchanged by later runs.
        /// </summary>
        private ICollection<CrawledPage> pagesList;

        /// <summary>
        /// Count of pagesList, reported in CountsComputed and attached as TotPages to a
        /// ComputeReportException.
        /// </summary>
        private int totItems;

        /// <summary>
        /// Total number of HTTP requests made by the crawler.
        /// </summary>
        private int totHttpRequests;

        #region params

        public LinkFinder LinkFinder
        {
            get { return this.linkFinder; }
            set { this.linkFinder = value; }
        }

        /// <summary>
        /// Descriptors for the four tabbed breakdowns, filled once in the constructor and linked
        /// together by DoPlumbing.
        /// </summary>
        private List<RepDescrLinks<EnumLinkInspectorTabs>> reports;

        public List<RepDescrLinks<EnumLinkInspectorTabs>> Reports
        {
            get { return this.reports; }
        }

        /// <summary>
        /// Becomes true on the first Compute call and is never reset in this class. Once set,
        /// PrepareData stops reloading pages from the database and LoadUIOnDataReady stops raising
        /// CountsComputed.
        /// </summary>
        private bool clicked;

        public bool Clicked
        {
            get { return this.clicked; }
        }

        /// <summary>
        /// Options
        /// </summary>
        private LinkFinderParams options;

        /// <summary>
        /// Set when SetStartingData receives preset options, so the first data preparation runs
        /// LinkFinder without waiting for a Compute click.
        /// </summary>
        private bool autoStart;

        #endregion

        #region suggestion fields

        private SuggestionTreeLinksController suggTreeLinksByRootDomain;

        private SuggestionTreeLinksController suggTreeLinksByHostName;

        private SuggestionTreeLinksController suggTreeLinksByAnchorText;

        private SuggestionTreeLinksController suggTreeLinksByLinkType;

        private SuggestionGridPController suggGridNonMatchingPages;

        private SuggestionGridPController suggGridMatchingPages;

        private DataGridViewExController grid;

        #endregion

        #region registration

        /// <summary>
        /// Initializes a new instance of the <see cref="LinksInspectorFormController"/> class.
        /// </summary>
        /// <param name="view"></param>
        public LinksInspectorFormController(ILinksInspectorFormView view)
            : base(view)
        {
            this.view = view;
            this.view.Controller = this;

            #region suggestion fields
            // Each suggestion view exposes its own controller. These are kept so the form can stop
            // their partial progress and subscribe to their show-in events.
            this.suggTreeLinksByRootDomain = view.GetSuggTreeLinksByRootDomain().ItsController;
            this.suggTreeLinksByHostName = view.GetSuggTreeLinksByHostName().ItsController;
            this.suggTreeLinksByAnchorText = view.GetSuggTreeLinksByAnchorText().ItsController;
            this.suggTreeLinksByLinkType = view.GetSuggTreeLinksByLinkType().ItsController;
            this.suggGridNonMatchingPages = view.GetSuggGridNonMatchingPages().ItsController;            
            this.suggGridMatchingPages = view.GetSuggGridMatchingPages().ItsController;
            this.grid = view.GetDataGridViewExView().Controller;
            #endregion

            // When processing is stopped, only the LinkFinder of the current run is told to stop;
            // before any run the handler does nothing.
            this.CanStopProcessing = true;
            this.ProcessingStopped += (s, e) =>
                                          {
                                              if (this.linkFinder != null)
                                                  this.linkFinder.StopProcessing();
                                          };


            #region Distribution by ...

            // RootDomain
            PieChartParametersLinks<string> pie1 = new PieChartParametersLinks<string>
                                            {
                                                TitleFunc = () =>
                                                            Strings.LinksInspector_LinksByRootDomain,
                                                BreakDownFunc = xList => xList.DistributionByRootDomain
                                            };

            // HostName
            PieChartParametersLinks<string> pie2 = new PieChartParametersLinks<string>
                                            {
                                                TitleFunc = () =>
                                                            Strings.LinksInspector_LinksByHostName,
                                                BreakDownFunc = xList => xList.DistributionByHostName
                                            };


            // AnchorText
            PieChartParametersLinks<string> pie3 = new PieChartParametersLinks<string>
                                            {
                                                TitleFunc = () =>
                                                            Strings.LinksInspector_LinksByAnchorText,
                                                EmptyLabelFunc = () =>
#pragma warning disable
                                                                 Strings.
                                                                     LinksInspector_NoAnchorText,
#pragma warning restore
                                                BreakDownFunc = xList => xList.DistributionByAnchorText
                                            };

            // Follow or NoFollow
            PieChartParametersLinks<bool> pie4 = new PieChartParametersLinks<bool>
                                            {
                                                TitleFunc = () =>
                                                            Strings.LinksInspector_LinksByFollowNoFollow,
                                                BreakDownFunc = xList => xList.DistributionByFollowNoFollow
                                            };

            // CanPassPR
            PieChartParametersLinks<bool> pie5 = new PieChartParametersLinks<bool>
                                            {
                                                TitleFunc = () =>
                                                            Strings.LinksInspector_LinksByCanPassPR,
                                                BreakDownFunc = xList => xList.DistributionByCanPassPR,
                                                LabelFunc = x => x ? Strings.Yes : Strings.No
                                            };

            // LinkType
            PieChartParametersLinks<string> pie6 = new PieChartParametersLinks<string>
            {
                TitleFunc = () =>
                            Strings.LinksInspector_LinksByLinkType,
                BreakDownFunc = xList => xList.DistributionByLinkType,
                LabelFunc = x => this.LocalizeLinkType(x)
            };

            // Six pie definitions go to the view, but only four are added to the report list
            // below. The follow/nofollow and can-pass-PR pies are shown without a tab or
            // suggestion tree.
            this.view.SetPieRootDomainParameters(pie1);
            this.view.SetPieHostNameParameters(pie2);
            this.view.SetPieAnchorTextParameters(pie3);
            this.view.SetPieFollowNoFollowParameters(pie4);
            this.view.SetPieCanPassPRParameters(pie5);
            this.view.SetPieLinkTypeParameters(pie6);

            // The tab wrapper lookup is passed to every descriptor so each can reach its own tab
            // page from its enum value.
            this.reports = new List<RepDescrLinks<EnumLinkInspectorTabs>>();
            Func<EnumLinkInspectorTabs, ITabPageAdapter> func = this.view.GetTabWrapper;
#pragma warning disable
            // Each descriptor pairs a tab with its selection check, suggestion tree, the name
            // shown for duplicate values and its pie definition; only the anchor text entry adds a
            // text for empty values.
            this.reports.Add(new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByRootDomain, func)
                            {
                                IsTabSelectedFunc =
                                    this.view.IsTabSelected(EnumLinkInspectorTabs.LinksByRootDomain),
                                SuggTree = this.view.GetSuggTreeLinksByRootDomain(),
                                DupValueNameFunc = () => Strings.LinksInspector_RootDomain,
                                PieChartParams = pie1
                            });
            this.reports.Add(new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByHostName, func)
                            {
                                IsTabSelectedFunc =
                                    this.view.IsTabSelected(EnumLinkInspectorTabs.LinksByHostName),
                                SuggTree = this.view.GetSuggTreeLinksByHostName(),
                                DupValueNameFunc = () => Strings.LinksInspector_HostName,
                                PieChartParams = pie2
                            });
            this.reports.Add(new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByAnchorText, func)
                            {
                                IsTabSelectedFunc =
                                    this.view.IsTabSelected(EnumLinkInspectorTabs.LinksByAnchorText),
                                SuggTree = this.view.GetSuggTreeLinksByAnchorText(),
                                DupValueNameFunc = () => Strings.LinksInspector_AnchorText,
                                PieChartParams = pie3,
                                EmptyTextFunc = () => Strings.LinksInspector_NoAnchorText
                            });
            // FollowNoFollow e CanPassPR non hanno un suggestion tree.
            this.reports.Add(new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByLinkType, func)
                             {
                                 IsTabSelectedFunc =
                                     this.view.IsTabSelected(EnumLinkInspectorTabs.LinksByLinkType),
                                 SuggTree = this.view.GetSuggTreeLinksByLinkType(),
                                 DupValueNameFunc = () => Strings.LinksInspector_LinkType,
                                 PieChartParams = pie6
                             });
#pragma warning restore

            #endregion

            // Must run after all four descriptors are added, since it receives the finished list.
            RepDescrLinks<EnumLinkInspectorTabs>.DoPlumbing(this.reports);

            #region suggestion handlers

            // Requests raised by any of the four trees are re-raised through this controller's
            // ShowInCode and ShowInDom events, keeping the tree as sender.
            this.suggTreeLinksByRootDomain.ShowInCode += this.OnShowInCode;
            this.suggTreeLinksByRootDomain.ShowInDom += this.OnShowInDom;

            this.suggTreeLinksByHostName.ShowInCode += this.OnShowInCode;
            this.suggTreeLinksByHostName.ShowInDom += this.OnShowInDom;

            this.suggTreeLinksByAnchorText.ShowInCode += this.OnShowInCode;
            this.suggTreeLinksByAnchorText.ShowInDom += this.OnShowInDom;

            this.suggTreeLinksByLinkType.ShowInCode += this.OnShowInCode;
            this.suggTreeLinksByLinkType.ShowInDom += this.OnShowInDom;

            #endregion
        }

        #endregion

        /// <summary>
        /// Used as the link type pie label. The raw breakdown key is parsed case-insensitively into
        /// EnumLinkType, so a key that names no member makes Enum.Parse throw ArgumentException.
        /// </summary>
        private string LocalizeLinkType(string x)
        {
            EnumLinkType enumValue = (EnumLinkType)Enum.Parse(typeof(EnumLinkType), x, true);
            return LinkDescriptor.LocalizeLinkType(enumValue);
        }

        /// <summary>
        /// Keeps the URL box watermark in step with the chosen match type.
        /// </summary>
        public void ComboUrlMatchType_SelectedIndexChanged()
        {
            var enumVal = this.view.GetSelectedMatchType();
            string txt = GetUrlToMatchWatermarkText(enumVal);
            this.view.SetUrlToMatchWatermark(txt);
        }

        /// <summary>
        /// Maps a match type to its watermark text. The exclude variants reuse the texts of their
        /// matching counterparts: ExcludeDomain shows the Domain text and ExcludeDomainExact the
        /// DomainExact text. Any other value throws NotImplementedException.
        /// </summary>
        private static string GetUrlToMatchWatermarkText(EnumMatchType matchType)
        {
            switch (matchType)
            {
                case EnumMatchType.Domain:
                    {
                        return Strings.LinksInspector_Watermark_EnumMatchType_Domain;
                    }
                case EnumMatchType.DomainExact:
                    {
                        return Strings.LinksInspector_Watermark_EnumMatchType_DomainExact;
                    }
                case EnumMatchType.UrlPartial:
                    {
                        return Strings.LinksInspector_Watermark_EnumMatchType_UrlPartial;
                    }
                case EnumMatchType.UrlExact:
                    {
                        return Strings.LinksInspector_Watermark_EnumMatchType_UrlExact;
                    }
                case EnumMatchType.ExcludeDomain:
                    {
                        return Strings.LinksInspector_Watermark_EnumMatchType_Domain;
                    }
                case EnumMatchType.ExcludeDomainExact:
                    {
                        return Strings.LinksInspector_Watermark_EnumMatchType_DomainExact;
                    }
                default:
                    throw new NotImplementedException();
            }
        }
        
        /// <summary>
        /// Asked through the edition mediator each time it is read, so the answer follows the
        /// current edition rather than a cached value.
        /// </summary>
        public bool UserCanSeeDetailTabs
        {
            get
            {
                IEditionMediator editionMediator = IocContainer.GetEditionMediator();
                return editionMediator.CanUseLinksInspector;
            }
        }

        /// <summary>
        /// Posts a ShowTeaser command for links inspection through the view's InvokeAsync. The
        /// command is invoked through the view rather than directly from the calling method.
        /// </summary>
        public void InvokePromo()
        {
            TeaserCommandOption teaserCommandOption = new TeaserCommandOption { Command = CommandType.LinksInspection, ShowNotAvailableWarning = true };
            CommandEventArgs comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null)
                                           {
                                               TeaserOptions = teaserCommandOption
                                           };
            this.view.InvokeAsync(() => TheApp.Instance.Commands.Invoke(comArgs));
        }

        /// <summary>
        /// Expects a LinkInspectorStartData, so a different object type makes the cast throw
        /// InvalidCastException. The session's BaseUri is preferred for the grid's preferred site
        /// and DomainLinkedTo is used only when BaseUri is empty.
        /// </summary>
        public override void SetStartingData(object data)
        {
            LinkInspectorStartData linkInspectorStartData = (LinkInspectorStartData)data;

            this.crawlSession = linkInspectorStartData.Session;

            if (!string.IsNullOrEmpty(this.crawlSession.BaseUri))
                this.view.SetGridGwtPreferredSiteProperty(this.crawlSession.BaseUri);
            else if (!string.IsNullOrEmpty(this.crawlSession.DomainLinkedTo))
                this.view.SetGridGwtPreferredSiteProperty(this.crawlSession.DomainLinkedTo);

            if (linkInspectorStartData.Options != null)
            {
                this.options = linkInspectorStartData.Options;
                this.view.PreservePreviousLocalizedPropertyValue(linkInspectorStartData.Options.MatchType);
                this.view.UrlToMatchText = linkInspectorStartData.Options.UrlToMatch?.ToString() ?? string.Empty;
                this.view.EnableDisableComputeButton(false);
                this.autoStart = true;
            }
            else
            {
                if (!string.IsNullOrEmpty(this.crawlSession.DomainLinkedTo))
                    this.view.UrlToMatchText = new Uri(this.crawlSession.DomainLinkedTo).Host;
            }

            // Called last so the base class sees the session and options already in place.
            base.SetStartingData(data);
        }

        /// <summary>
        /// Runs in two phases. Pages are loaded from the database only while no Compute click has
        /// happened, and the LinkFinder run follows only after a click or with preset options. A
        /// preset start therefore does both in one pass, while a later click reuses the pages
        /// already loaded.
        /// </summary>
        protected override void PrepareData()
        {
            if (this.crawlSession != null && !this.clicked)
            {
                SessionData sessionData = this.LoadSessionPagesFromDB(this.crawlSession);
                this.pagesList = sessionData.EditionFilteredPagesList;
                this.totItems = this.pagesList.Count;
                this.totHttpRequests = sessionData.TotHttpRequests;
            }

            if (this.clicked || this.autoStart)
            {
                // Any partial work still running in the suggestion trees is stopped before a new
                // LinkFinder replaces the one whose results they show.
                this.suggTreeLinksByRootDomain.StopPartialProgressIfAny();
                this.suggTreeLinksByHostName.StopPartialProgressIfAny();
                this.suggTreeLinksByAnchorText.StopPartialProgressIfAny();
                this.suggTreeLinksByLinkType.StopPartialProgressIfAny();

                // A fresh finder per run, so results of an earlier run never mix with the new
                // ones; options come from SetStartingData or Compute.
                this.linkFinder = new LinkFinder();
                this.linkFinder.Options = this.options;
                // Unsubscribing before subscribing guarantees the progress handler is attached
                // once, even if this block is edited to reuse an existing finder.
                this.linkFinder.PercentageChanged -= this.linkFinder_PercentageChanged;
                this.linkFinder.PercentageChanged += this.linkFinder_PercentageChanged;
                this.UseComputedProcessingEvents = true;
                try
                {
                    try
                    {
                        // Raises the processing-started notification before the scan so progress
                        // listeners are ready when the first percentage arrives.
                        this.OnDataProcessing(EventArgs.Empty);
                        PageContentsBuffer contentBuffer = new PageContentsBuffer((IMemoryAvailableTester)null);
                        linkFinder.Compute(this.pagesList, contentBuffer);
                    }
                    catch (Exception e)
                    {
                        // Any failure during the scan is wrapped with the session's base URI and
                        // page count, giving the report error its context, and is rethrown.
                        throw new Spider.Exceptions.ComputeReportException(e)
                                   {
                                       BaseUri = this.crawlSession.BaseUri,
                                       TotPages = this.totItems
                                   };
                    }
                }
                finally
                {
                    // In the finally block, so the processed notification is raised whether the
                    // scan succeeds, fails or is wrapped and rethrown.
                    this.OnDataProcessed(EventArgs.Empty);
                }
            }
            
            // Called after the optional run, so the base class continues with the results already
            // computed.
            base.PrepareData();
        }

        /// <summary>
        /// Progress from LinkFinder goes both to the view's own indicator and to the base class's
        /// shared processing progress.
        /// </summary>
        private void linkFinder_PercentageChanged(object sender, LinkFinderProgressionEventArgs e)
        {
            this.view.linkFinder_PercentageChanged(sender, e);
            this.Processing_PercentageChanged(sender, e);
        }

        #region IRunnable Members

        /// <summary>
        /// Stops only the suggestion trees. Abort also aborts the running LinkFinder.
        /// </summary>
        public void OnFormClosing()
        {
            this.suggTreeLinksByRootDomain.StopPartialProgressIfAny();
            this.suggTreeLinksByHostName.StopPartialProgressIfAny();
            this.suggTreeLinksByAnchorText.StopPartialProgressIfAny();
            this.suggTreeLinksByLinkType.StopPartialProgressIfAny();
        }

        public void Abort()
        {
            if (this.linkFinder != null)
                this.linkFinder.Abort();

            this.suggTreeLinksByRootDomain.StopPartialProgressIfAny();
            this.suggTreeLinksByHostName.StopPartialProgressIfAny();
            this.suggTreeLinksByAnchorText.StopPartialProgressIfAny();
            this.suggTreeLinksByLinkType.StopPartialProgressIfAny();
        }

        #endregion

        /// <summary>
        /// Quits early when the view is gone, disposed or aborted, because everything below writes
        /// to it.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            if (this.view == null || this.view.IsFormDisposed)
                return;

            if (this.view.FormAborted)
                return;

            // Results are bound only when a run was requested and a finder exists. Before the
            // first click the grid is left empty and only the counts below are raised.
            if (this.clicked || this.autoStart)
            {
                if (this.linkFinder != null)
                {
                    this.BindFilteredList();

                    this.view.SetEmptyGridLabelMessage(Strings.LinksInspectorEmptyResultSet);

                    // A null inspected-page count is shown as 0 and is the denominator for both
                    // summary items and both page grids.
                    int pagesComputed = this.linkFinder.InspectedHtmlPages != null ? this.linkFinder.InspectedHtmlPages.Value : 0;

                    List<CrawledPage> matchingList = this.linkFinder.NonMatchingPages != null ? this.linkFinder.NonMatchingPages : new List<CrawledPage>();
                    List<CrawledPage> nonMatchingList = this.linkFinder.MatchingPages != null ? this.linkFinder.MatchingPages : new List<CrawledPage>();

                    // Both page summaries always use the Info alert level, whatever their counts
                    // are.
                    BL.EnumAlertLevel alertLevel = EnumAlertLevel.Info;
                    BL.ISuggestionSummaryItem summaryItem1 = this.view.GetSummaryItemNonMatching(matchingList.Count, pagesComputed, alertLevel);
                    BL.ISuggestionSummaryItem summaryItem2 = this.view.GetSummaryItemMatching(nonMatchingList.Count, pagesComputed, alertLevel);

                    this.suggGridNonMatchingPages.SetList(matchingList, summaryItem1, Strings.LinksInspector_NonMatchingPages, this.crawlSession, pagesComputed);
                    this.suggGridMatchingPages.SetList(nonMatchingList, summaryItem2, Strings.LinksInspector_MatchingPages, this.crawlSession, pagesComputed);

                    this.view.LoadUIOnDataReady(this.linkFinder, matchingList.Count);
                    // The Compute button is enabled again here once results are bound.
                    this.view.EnableDisableComputeButton(true);
                }
            }

            // The crawl totals are raised only before the first Compute click, since they describe
            // the session and do not change with the match settings; the filter text is always
            // null here.
            if (!this.clicked)
            {
                string filterText = null;
                // Raised synchronously on the UI thread; see OnCountsComputed.
                this.OnCountsComputed(new CrawlCountsEventArgs
                {
                    Items = this.totItems,
                    Requests = this.totHttpRequests,
                    Pages = this.crawlSession.FetchedUrls,
                    FilterText = filterText
                });

                // Puts focus on the URL box so the user can type a match target right after the
                // session loads.
                this.view.SetFocusOnUrlToMatch();
            }

            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Handler of <see cref="Controller.DataLoadedInUi"/> event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDataLoadedInUI(EventArgs e)
        {
            // Base handling runs first, then Compute is enabled again for the next run.
            base.OnDataLoadedInUI(e);

            this.view.EnableDisableComputeButton(true);
        }

        /// <summary>
        /// Handler of <see cref="TabFormController.DataLoadingFromDB"/> event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDataLoadingFromDB(EventArgs e)
        {
            base.OnDataLoadingFromDB(e);

            // Disables Compute while pages are loading so a second run cannot start before the
            // page list exists.
            this.view.EnableDisableComputeButton(false);
        }

        /// <summary>
        /// Builds contents of a combo box containig number of pages.
        /// </summary>
        /// <param name="countNullable"></param>
        /// <param name="totalNullable"></param>
        /// <returns></returns>
        public static string GetCounterText(int? countNullable, int? totalNullable)
        {
            // Returns an empty string when no count is given. Otherwise the total must have a
            // value, and a total of 0 shows 0%. For example, count 3 and total 8 give 3 * 100 / 8
            // = 37.5, formatted as "3 / 8 (37.5%)" with the current culture's decimal separator.
            if (countNullable.HasValue)
            {
                int count = countNullable.Value;
                const string format = "{0} / {1} ({2:0.##}%)";
                int total = totalNullable.Value;
                decimal percentage = total != 0 ? count * 100M / total : 0.0M;

                return string.Format(CultureInfo.CurrentCulture, format, count, total, percentage);
            }

            return string.Empty;
        }

        /// <summary>
        /// Validates the URL box before starting anything, so an invalid address only sets the
        /// error and leaves the current results and the clicked flag untouched.
        /// </summary>
        public void Compute()
        {
            string urlToMatchText = this.view.UrlToMatchText;
            Uri uriToEvaluate = UrlHelper.GetUriFromAddressString(urlToMatchText);
            if (uriToEvaluate == null)
            {
                view.SetErrorProviderOnUrlToMatch(Strings.ValidationMessageInvalidUrl, true);
                return;
            }

            var matchTypePlusIfCorrect = this.view.GetSelectedMatchType();
            // Rebuilds the options from the view on each call, so every run uses the current match
            // type and URL. DomainLinkedTo is added only when the session has one.
            this.options = new LinkFinderParams
            {
                MatchType = matchTypePlusIfCorrect,
                UrlToMatch = uriToEvaluate,
                DomainLinkedTo = !string.IsNullOrEmpty(CrawlSession.DomainLinkedTo) ? new Uri(CrawlSession.DomainLinkedTo) : null
            };

            this.view.EnableDisableComputeButton(false);

            // Setting the flag before PrepareDataMain tells PrepareData to run LinkFinder, skip
            // reloading pages and, later, skip raising the crawl counts.
            this.clicked = true;
            this.PrepareDataMain();
        }

        /// <summary>
        /// Copy source URL to Clipboard
        /// </summary>
        public void CopySourceURL()
        {
            // Does nothing when no row is selected or the link has no source page.
            var lnk = view.GetSelectedItem();
            if (lnk != null && lnk.SourcePage != null)
            {
                CrawledPage srcPage = lnk.SourcePage;
                Uri srcUrl = srcPage.GetPageFullUri();
                this.view.CopyToClipboard(srcUrl.ToString());
            }
        }

        /// <summary>
        /// Open source URL in browser.
        /// </summary>
        public void BrowseSourceURL(IntPtr handle)
        {
            var lnk = view.GetSelectedItem();
            if (lnk !=null && lnk.SourcePage != null)
            {
                CrawledPage srcPage = lnk.SourcePage;
                Uri srcUrl = srcPage.GetPageFullUri();
                BrowserLauncher.Start(srcUrl.ToString(), handle);
            }
        }

        /// <summary>
        /// Copy destination URL to Clipboard
        /// </summary>
        public void CopyDestinationURL()
        {
            // Copies the link's own URL as stored, not the last redirect hop that GetFinalHopUrl
            // returns.
            var lnk = view.GetSelectedItem();
            if (lnk == null)
                return;

            this.view.CopyToClipboard(lnk.Url.ToString());
        }

        /// <summary>
        /// Open destination URL in browser.
        /// </summary>
        public void BrowseDestinationURL(IntPtr handle)
        {
            var lnk = view.GetSelectedItem();
            if (lnk == null)
                return;

            BrowserLauncher.Start(lnk.Url.ToString(), handle);
        }

        /// <summary>
        /// Developer professional call handler.
        /// </summary>
        /// <param name="sender"></param>
        public void DoShowInCode(object sender)
        {
            // Both entry points share OnShowInSomewhere and differ only in which event they raise.
            this.OnShowInSomewhere(sender, OnShowInCode);
        }

        /// <summary>
        /// Developer professional call handler.
        /// </summary>
        /// <param name="sender"></param>
        public void DoShowInDom(object sender)
        {
            this.OnShowInSomewhere(sender, OnShowInDom);
        }

        /// <summary>
        /// Builds a code position from whichever link the grid currently has selected and raises
        /// the chosen event with it.
        /// </summary>
        private void OnShowInSomewhere(object sender, OnShowInDelegate onShowInDelegate)
        {
            var lnk = view.GetSelectedItem();
            var codeCoord = CodeCoord.GetCodeCoord(lnk);
            onShowInDelegate.Invoke(sender, new ItemEventArgs<CodeCoord>(codeCoord));
        }

        /// <summary>
        /// Matches the signature of OnShowInCode and OnShowInDom, so either can be passed to
        /// OnShowInSomewhere.
        /// </summary>
        public delegate void OnShowInDelegate(object sender, ItemEventArgs<CodeCoord> e);

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        /// <summary>
        /// Copies the handler into a local first, so an unsubscription between the null check and
        /// the call cannot leave a null delegate to invoke.
        /// </summary>
        protected virtual void OnShowInCode(object sender, ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> handler = this.ShowInCode;
            if (handler != null)
                handler(sender, e);

        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        protected virtual void OnShowInDom(object sender, ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> handler = this.ShowInDom;
            if (handler != null)
                handler(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            var handler = this.PageNodeSelected;
            if (handler != null)
                handler(sender, e);
        }

        public void SelectNode(CrawledPage page)
        {
            
        }

        public void SelectNode(Uri uri)
        {

        }

        #region ICrawlSessionViewer Members

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
            set { crawlSession = value; }
        }

        /// <summary>
        /// Always null, because this report works on a stored session rather than a live crawler.
        /// </summary>
        public ISiteCrawler Crawler
        {
            get { return null; }
        }

        /// <summary>
        /// Explicit interface members forward to the public properties so both paths return the
        /// same values.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return this.CrawlSession; }
        }

        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return this.Crawler; }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        #endregion

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> handler = this.CountsComputed;
            // The handlers run synchronously on the calling thread, one after another.
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// An empty URL box counts as valid and clears the error. Compute still rejects it, because
        /// GetUriFromAddressString must return a URI before a run starts.
        /// </summary>
        public bool Validating()
        {
            string urlToMatchText = this.view.UrlToMatchText;
            if (string.IsNullOrEmpty(urlToMatchText))
            {
                this.view.SetErrorProviderOnUrlToMatch(null, false);
                return true;
            }

            Uri uriToEvaluate = UrlHelper.GetUriFromAddressString(urlToMatchText);
            if (uriToEvaluate == null)
            {
                this.view.SetErrorProviderOnUrlToMatch(Strings.ValidationMessageInvalidUrl, false);
                return false;
            }

            this.view.SetErrorProviderOnUrlToMatch(null, false);
            return true;
        }



        /// <summary>
        /// With the All filter, the finder's own list is bound as is. Any other filter binds a new
        /// list of the links that pass MatchFilter, and when there is no finder or no links an
        /// empty list is used.
        /// </summary>
        public void BindFilteredList()
        {
            LinksFilterEnum filterValue = this.view.GetListFilter();
            List<LinkDescriptor> allItems = this.linkFinder != null && this.linkFinder.LinksFound != null ? this.linkFinder.LinksFound : new List<LinkDescriptor>();

            var filteredByComboList = filterValue == LinksFilterEnum.All
                                          ? allItems
                                          : new List<LinkDescriptor>();

            if (allItems != null && filterValue != LinksFilterEnum.All)
                foreach (LinkDescriptor sourceItem in allItems)
                {
                    if (MatchFilter(sourceItem, filterValue))
                        filteredByComboList.Add(sourceItem);
                }

            // The export name is computed from this controller, the report label and the session
            // on every bind, so exports follow the current session.
            ExportContext exportContext = new ExportContext
            {
                ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportLinksInspector, this.crawlSession)
            };
            this.view.SortableBind(filteredByComboList, exportContext);

            if (filteredByComboList != null && allItems != null)
            {
                // For example, 40 links with 10 broken under the BrokenLink filter pass 10 and 40
                // to the mask. When a filter leaves 0 of a non-empty list, the empty-grid overlay
                // is hidden so the grid headers remain visible.
                string sQuantity = string.Format(CultureInfo.CurrentCulture, Strings.XOutOfYItemsMask, filteredByComboList.Count, allItems.Count);
                this.view.DisplayShownItemsNumber(sQuantity);
                // Se in lista totale ho valori ma ho filtrato
                // e non ho filtrato il nulla
                // allora visualizzo headers con possibilità di rimuovere il filtro
                if (filteredByComboList.Count == 0 && allItems.Count != 0)
                    this.view.SetEmptyGridVisibility(false);
            }
            else
                this.view.DisplayShownItemsNumber(string.Empty);
        }

        /// <summary>
        /// Nullable link facts that are unknown never satisfy a filter, so a link whose destination
        /// status was not determined is left out of the PR and broken-link views.
        /// </summary>
        private static bool MatchFilter(LinkDescriptor descr, LinksFilterEnum filter)
        {
            switch (filter)
            {
                case LinksFilterEnum.All:
                    return true;

                // A link that can pass PR counts here whatever happens at its destination.
                case LinksFilterEnum.CanPassPR:
                    return descr.CanPassPR;

                case LinksFilterEnum.DoNotReceivePR:
                    // Requires the link to be able to pass PR and its destination to be known not
                    // to receive it.
                    return descr.CanPassPR && descr.DestinationReceivesPR != null &&
                           !descr.DestinationReceivesPR.Value;

                case LinksFilterEnum.WastePR:
                    // Requires the destination to be known both to receive PR and to waste it.
                    return descr.DestinationReceivesPR != null && descr.DestinationReceivesPR.Value &&
                           descr.DestinationWastesPR != null && descr.DestinationWastesPR.Value;

                case LinksFilterEnum.BrokenLink:
                    return descr.IsBroken != null && descr.IsBroken.Value;

                case LinksFilterEnum.UnsafeBlank:
                    // Flags target="_blank" links with neither noopener nor noreferrer that point
                    // off the source page's domain. Links with no source page are not flagged.
                    return descr.Target == "_blank"
                        && !descr.NoOpener && !descr.NoReferrer
                        && descr.Url != null
                        && descr.SourcePage != null
                        && new LinkMatchStrategyExcludeDomain(descr.SourcePage.GetPageFullUri()).Matches(descr.Url);
                default:
                    // Filter values with no case here match no link.
                    return false;

            }
        }

        /// <summary>
        /// With no recorded hops the link's own URL is returned. Otherwise the last hop's full URI
        /// is returned, or null when that hop is null. For example, a link that redirects through
        /// two hops returns the address of the second hop.
        /// </summary>
        public Uri GetFinalHopUrl(LinkDescriptor lnk)
        {
            if (lnk.DestinationHops == null || lnk.DestinationHops.Count == 0)
                return lnk.Url;

            CrawledPage finalDestHop = lnk.DestinationHops[lnk.DestinationHops.Count - 1];
            return finalDestHop != null ? finalDestHop.GetPageFullUri() : null;
        }

        /// <summary>
        /// Checks the source page for Mozscape data. Items that are not LinkDescriptor give false.
        /// </summary>
        public bool EligibleForMozscapeDataSrc(object item)
        {
            LinkDescriptor lnk = item as LinkDescriptor;
            if (lnk == null)
                return false;

            CrawledPage sourcePage = lnk.SourcePage;
            return ViewTabularFormController.IsEligibleForMozscapeData(sourcePage);
        }

        /// <summary>
        /// Checks the last redirect hop when hops exist. Without hops it checks the source page
        /// instead of the destination, the same as EligibleForMozscapeDataSrc.
        /// </summary>
        public bool EligibleForMozscapeDataDst(object item)
        {
            LinkDescriptor lnk = item as LinkDescriptor;
            if (lnk == null)
                return false;

            if (lnk.DestinationHops == null || lnk.DestinationHops.Count == 0)
                return ViewTabularFormController.IsEligibleForMozscapeData(lnk.SourcePage);

            CrawledPage finalDestHop = lnk.DestinationHops[lnk.DestinationHops.Count - 1];
            return finalDestHop != null && ViewTabularFormController.IsEligibleForMozscapeData(finalDestHop);
        }

        /// <summary>
        /// Closing is governed by the links grid, whose IRunnable answers are returned as they are.
        /// </summary>
        public bool CanClose
        {
            get { return ((IRunnable)this.grid).CanClose; }
        }

        public bool AfterUserInteractionCanIBeClosed()
        {
            return ((IRunnable)this.grid).AfterUserInteractionCanIBeClosed();
        }

        /// <summary>
        /// Closes, then disposes the form, then drops the view reference before disposing this
        /// controller. Later UI callbacks see a null view and return early in LoadUIOnDataReady.
        /// </summary>
        public void CloseForm()
        {
            view.CloseForm();
            view.DisposeForm();
            this.view = null;
            this.Dispose(true);
        }

        #region ICloseController Members

        public void OnFormClosed()
        {
           
        }

        public IView View
        {
            get { return this.view; }
        }


        #endregion
    }
}
