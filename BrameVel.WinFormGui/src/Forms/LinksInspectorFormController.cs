/*
 * Runs link inspection over a stored crawl session and shows the results in the form's grid,
 * summary lists, pie charts and filter bar chart. A run starts in one of two ways: SetStartingData
 * supplies saved options (autoStart), or Compute builds options from the user's input (clicked).
 * Either way, PrepareData runs a fresh LinkFinder over the session's pages and LoadUIOnDataReady
 * pushes its results into the view. The linkFinder field holds the shared state read by the
 * result, action and eligibility methods, and it stays null until the first run. Show-in-source
 * requests from the four breakdown trees are re-raised as this controller's own events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrameVel.BL;
using BrameVel.BL.Links;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Controller of a tabbed form that shows links and maybe other things... 
    /// </summary>       
    public class LinksInspectorFormController : TabFormController, IController, ICloseController, IRunnable, IPageNodeSelector, ICrawlSessionViewer, IPageDomFeeder, IPageHtmlFeeder, IShowInCodeSource, IShowInDomSource, IPageLinksFeeder, IPageSingleSerpPreviewFeeder, IExportable
    {
        /// <summary>
        /// Identifies the form's tabs. The view's GetTabWrapper and IsTabSelected take these
        /// values, and RaiseVSSHelpEvent_Tab builds a help key from the member name, so renaming a
        /// member changes that key.
        /// </summary>
        public enum EnumLinkInspectorTabs
        {
            Summary = 0,
            LinkList = 1,
            LinksByRootDomain = 2,
            LinksByHostName = 3,
            LinksByAnchorText = 4,
            LinksByLinkType = 5,
            MatchingPages = 6,
            NonMatchingPages = 7,
        }

        /// <summary>
        /// The UI Form.
        /// </summary>
        private ILinksInspectorFormView view;

        /// <summary>
        /// The crawling session.
        /// </summary>
        private CrawlingSession crawlSession;

        /// <summary>
        /// Holds the result of the latest run. PrepareData replaces it with a new instance on each
        /// run, and it stays null until the first run, which is why the readers below check it for
        /// null.
        /// </summary>
        private LinkFinder linkFinder;


        public LinkFinder LinkFinder
        {
            get { return linkFinder; }
            set { linkFinder = value; }
        }


        /// <summary>
        /// Descriptors cover only the four tree tabs; the constructor replaces this initial list
        /// with its own before filling it.
        /// </summary>
        private List<RepDescrLinks<EnumLinkInspectorTabs>> reports = new List<RepDescrLinks<EnumLinkInspectorTabs>>();
        public List<RepDescrLinks<EnumLinkInspectorTabs>> Reports
        {
            get { return reports; }
        }

        /// <summary>
        /// The collection of pages we have to analyse 
        /// </summary>
        private ICollection<CrawledPage> pagesList;

        /// <summary>
        /// True if the user has clicked in the form at least one time.
        /// </summary>
        private bool clicked;
        /// <summary>
        /// Compute sets this and nothing in this class clears it. Once it is true, PrepareData no
        /// longer reloads pages from the database and reuses pagesList and the counts taken on the
        /// first load.
        /// </summary>
        public bool Clicked
        {
            get { return clicked; }
        }

        /// <summary>
        /// Total items to be displayed in the report (pages, images or whatever else we'll want to show)
        /// </summary>
        private int totItems;

        /// <summary>
        /// Taken from the session data on the first load and published through CountsComputed.
        /// </summary>
        private int totHttpRequests;

        /// <summary>
        /// Parameters for the next LinkFinder run. They come from the saved start data or are
        /// rebuilt by Compute from the view's inputs.
        /// </summary>
        private LinkFinderParams options;

        /// <summary>
        /// True when the start data carried options, so the first PrepareData runs the finder
        /// without waiting for a click.
        /// </summary>
        private bool autoStart;


        /// <summary>
        /// Sub-controllers of the four breakdown trees. Their partial progress is stopped before a
        /// new run, when the form is closing and on abort.
        /// </summary>
        private SuggestionTreeLinksController suggTreeLinksByRootDomain;
        private SuggestionTreeLinksController suggTreeLinksByHostName;
        private SuggestionTreeLinksController suggTreeLinksByAnchorText;
        private SuggestionTreeLinksController suggTreeLinksByLinkType;

        /// <summary>
        /// Sub-controllers of the matching and non-matching pages grids, which LoadUIOnDataReady
        /// fills after a run.
        /// </summary>
        private SuggestionGridPController suggGridNonMatchingPages;
        private SuggestionGridPController suggGridMatchingPages;

        /// <summary>
        /// Controller of the main links grid; CanClose and AfterUserInteractionCanIBeClosed are
        /// delegated to it.
        /// </summary>
        private DataGridViewExController grid;


        /// <summary>
        /// Collects the sub-controllers from the view, wires the stop request, configures the six
        /// pie charts, builds report descriptors for the four tree tabs and forwards the trees'
        /// show-in-source requests.
        /// </summary>
        public LinksInspectorFormController(ILinksInspectorFormView view) : base(view)
        {
            // the view
            this.view = view;
            // Gives the view its back-reference to this controller before any sub-view is queried.
            this.view.Controller = this;

            this.suggTreeLinksByRootDomain = view.GetSuggTreeLinksByRootDomain().ItsController;
            this.suggTreeLinksByHostName = view.GetSuggTreeLinksByHostName().ItsController;
            this.suggTreeLinksByAnchorText = view.GetSuggTreeLinksByAnchorText().ItsController;
            this.suggTreeLinksByLinkType = view.GetSuggTreeLinksByLinkType().ItsController;

            this.suggGridNonMatchingPages = view.GetSuggGridNonMatchingPages().ItsController;
            this.suggGridMatchingPages = view.GetSuggGridMatchingPages().ItsController;

            this.grid = view.GetDataGridViewExView().Controller;

            CanStopProcessing = true;
            // A stop request asks the current finder to stop. Before the first run linkFinder is
            // null and the request is ignored.
            this.ProcessingStopped += (s, e) =>
            {
                if (this.linkFinder != null)
                    this.linkFinder.StopProcessing();
            };

            

            // Each pie gets a title, a function that picks the LinkFinder distribution to break
            // down and, optionally, labels and fixed colours. These are functions, so the
            // localized strings are read each time they are called, not once here.
            PieChartParametersLinks<string> pieRootDomain = new PieChartParametersLinks<string>()
            {
                TitleFunc = () => Strings.LinksInspector_LinksByRootDomain,
                BreakDownFunc = (x) => x.DistributionByRootDomain
            };

            PieChartParametersLinks<string> pieHostName = new PieChartParametersLinks<string>()
            {
                TitleFunc = () => Strings.LinksInspector_LinksByHostName,
                BreakDownFunc = (x) => x.DistributionByHostName
            };

            PieChartParametersLinks<string> pieAnchorText = new PieChartParametersLinks<string>()
            {
                TitleFunc = () => Strings.LinksInspector_LinksByAnchorText,
                EmptyLabelFunc = () => Strings.LinksInspector_NoAnchorText,
                BreakDownFunc = (x) => x.DistributionByAnchorText
            };

            // Slice colours are fixed per value. Here true is yellow and false green, the reverse
            // of the pairing in the pass-PR pie below.
            PieChartParametersLinks<bool> pieFollowNoFollow = new PieChartParametersLinks<bool>()
            {
                TitleFunc = () => Strings.LinksInspector_LinksByFollowNoFollow,
                BreakDownFunc = (x) => x.DistributionByFollowNoFollow,
                SliceColors = new Dictionary<bool, UIColor>()
                {
                    {true, UIColor.Yellow},
                    {false, UIColor.Green}
                }
            };

            // Boolean slices are labelled with the localized Yes and No strings instead of the raw
            // values.
            PieChartParametersLinks<bool> pieCanPassPR = new PieChartParametersLinks<bool>()
            {
                TitleFunc = () => Strings.LinksInspector_LinksByCanPassPR,
                BreakDownFunc = (x) => x.DistributionByCanPassPR,
                LabelFunc = (x) => x ? Strings.Yes : Strings.No,
                SliceColors = new Dictionary<bool, UIColor>()
                {
                    {false, UIColor.Yellow},
                    {true, UIColor.Green}
                }
            };

            // Link type keys arrive as strings, which LocalizeLinkType parses back into
            // EnumLinkType to get a display name.
            PieChartParametersLinks<string> pieLinkType = new PieChartParametersLinks<string>()
            {
                TitleFunc = () => Strings.LinksInspector_LinksByLinkType,
                BreakDownFunc = (x) => x.DistributionByLinkType,
                LabelFunc = (x) => LocalizeLinkType(x)
            };

            // The follow/no-follow and pass-PR pies go only to the view; the other four are also
            // attached to report descriptors below.
            view.SetPieRootDomainParameters(pieRootDomain);
            view.SetPieHostNameParameters(pieHostName);
            view.SetPieAnchorTextParameters(pieAnchorText);
            view.SetPieFollowNoFollowParameters(pieFollowNoFollow);
            view.SetPieCanPassPRParameters(pieCanPassPR);
            view.SetPieLinkTypeParameters(pieLinkType);


            this.reports = new List<RepDescrLinks<EnumLinkInspectorTabs>>();

            #region RepDescr definition
            // This is a method group conversion: each descriptor calls the view's GetTabWrapper
            // with its own tab value whenever it needs the tab.
            Func<EnumLinkInspectorTabs, ITabPageAdapter> tabGetterFunc = view.GetTabWrapper;
            // Each descriptor ties a tab to its tree and pie parameters. It also gets a name for
            // duplicate values, built as the item label, a slash and the source URL column name.
            reports.Add(new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByRootDomain, tabGetterFunc)
            {
                IsTabSelectedFunc = view.IsTabSelected(EnumLinkInspectorTabs.LinksByRootDomain),
                SuggTree = view.GetSuggTreeLinksByRootDomain(),
                DupValueNameFunc = () => Strings.LinksInspector_RootDomain + " / " + LocStrings.ColumnName_SourceURL,
                PieChartParams = pieRootDomain
            });
            reports.Add(new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByHostName, tabGetterFunc)
            {
                IsTabSelectedFunc = view.IsTabSelected(EnumLinkInspectorTabs.LinksByHostName),
                SuggTree = view.GetSuggTreeLinksByHostName(),
                DupValueNameFunc = () => Strings.LinksInspector_HostName + " / " + LocStrings.ColumnName_SourceURL,
                PieChartParams = pieHostName
            });
            // Only the anchor text report has an EmptyTextFunc, and it uses the same string as the
            // pie's label for links without anchor text.
            reports.Add(new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByAnchorText, tabGetterFunc)
            {
                IsTabSelectedFunc = view.IsTabSelected(EnumLinkInspectorTabs.LinksByAnchorText),
                SuggTree = view.GetSuggTreeLinksByAnchorText(),
                DupValueNameFunc = () => Strings.LinksInspector_AnchorText + " / " + LocStrings.ColumnName_SourceURL,
                PieChartParams = pieAnchorText,
                EmptyTextFunc = () => Strings.LinksInspector_NoAnchorText
            });

            reports.Add(new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByLinkType, tabGetterFunc)
            {
                IsTabSelectedFunc = view.IsTabSelected(EnumLinkInspectorTabs.LinksByLinkType),
                SuggTree = view.GetSuggTreeLinksByLinkType(),
                DupValueNameFunc = () => Strings.LinksInspector_LinkType + " / " + LocStrings.ColumnName_SourceURL,
                PieChartParams = pieLinkType
            });
            // Receives the complete list, so any descriptor added after this call is not part of
            // it.
            RepDescrLinks<EnumLinkInspectorTabs>.DoPlumbing(reports);

            #endregion

            // Each tree's requests go through OnShowInCode and OnShowInDom, which re-raise them to
            // this controller's subscribers with the tree as sender.
            this.suggTreeLinksByRootDomain.ShowInCode += OnShowInCode;
            this.suggTreeLinksByRootDomain.ShowInDom += OnShowInDom;
            this.suggTreeLinksByHostName.ShowInCode += OnShowInCode;
            this.suggTreeLinksByHostName.ShowInDom += OnShowInDom;
            this.suggTreeLinksByAnchorText.ShowInCode += OnShowInCode;
            this.suggTreeLinksByAnchorText.ShowInDom += OnShowInDom;
            this.suggTreeLinksByLinkType.ShowInCode += OnShowInCode;
            this.suggTreeLinksByLinkType.ShowInDom += OnShowInDom;
        }

        #region LocalizedName

        /// <summary>
        /// Parsing ignores case. A string that names no EnumLinkType member makes Enum.Parse throw
        /// ArgumentException.
        /// </summary>
        private string LocalizeLinkType(string linkTypeName)
        {
            EnumLinkType linkType = (EnumLinkType)Enum.Parse(typeof(EnumLinkType), linkTypeName, true);
            return LinkDescriptor.LocalizeLinkType(linkType);
        }
        #endregion

        /// <summary>
        /// Keeps the address box in step with the chosen match type. For example, Orphaned clears
        /// the watermark and disables the box, and Compute accepts no address for that type.
        /// </summary>
        public void ComboUrlMatchType_SelectedIndexChanged()
        {
            EnumMatchType matchType = view.GetSelectedMatchType();
            
            string watermarkTxt = GetUrlToMatchWatermarkText(matchType);
            view.SetUrlToMatchWatermark(watermarkTxt);

            bool enabled = GetUrlToMatchEnabled(matchType);
            view.SetUrlToMatchEnabled(enabled);
        }

        /// <summary>
        /// The two AnyPage types reuse the domain watermarks of the corresponding AnchorText types.
        /// An EnumMatchType member not listed here throws NotImplementedException, both here and in
        /// GetUrlToMatchEnabled, so a new member needs a case in both switches.
        /// </summary>
        private static string GetUrlToMatchWatermarkText(EnumMatchType matchType)
        {
            switch (matchType)
            {                
                case EnumMatchType.AnchorTextAndExpectedTargetPart:
                    return Strings.LinksInspector_Watermark_EnumMatchType_Domain;
                case EnumMatchType.AnchorTextAndTargetUrl:
                    return Strings.LinksInspector_Watermark_EnumMatchType_DomainExact;
                case EnumMatchType.AnyAnchorTextButExpectedTargetPart:
                    return Strings.LinksInspector_Watermark_EnumMatchType_UrlPartial;
                case EnumMatchType.AnyAnchorTextButTargetUrl:
                    return Strings.LinksInspector_Watermark_EnumMatchType_UrlExact;
                case EnumMatchType.AnyPageWithAnyAnchorTextButExpectedTargetPart:
                    return Strings.LinksInspector_Watermark_EnumMatchType_Domain;
                case EnumMatchType.AnyPageWithAnyAnchorTextButTargetUrl:
                    return Strings.LinksInspector_Watermark_EnumMatchType_DomainExact;
                case EnumMatchType.Orphaned:
                    return string.Empty;
                default:
                    throw new NotImplementedException();
            }
        }

        private bool GetUrlToMatchEnabled(EnumMatchType matchType)
        {
            switch (matchType)
            {
                case EnumMatchType.AnchorTextAndExpectedTargetPart:
                case EnumMatchType.AnchorTextAndTargetUrl:
                case EnumMatchType.AnyAnchorTextButExpectedTargetPart:
                case EnumMatchType.AnyAnchorTextButTargetUrl:
                case EnumMatchType.AnyPageWithAnyAnchorTextButExpectedTargetPart:
                case EnumMatchType.AnyPageWithAnyAnchorTextButTargetUrl:
                    return true;
                case EnumMatchType.Orphaned:
                    return false;
                default:
                    throw new NotImplementedException();
            }            
        }

        /// <summary>
        /// Asks the container for the edition mediator on every read; the answer is not cached.
        /// </summary>
        public bool UserCanSeeDetailTabs
        {
            get
            {
                IEditionMediator editionMediator = IocContainer.GetEditionMediator();
                return (editionMediator.CanUseLinksInspector);
            }
        }

        /// <summary>
        /// Builds a teaser command for links inspection that carries the not-available warning. It
        /// hands the command to the view's InvokeAsync instead of invoking it directly.
        /// </summary>
        public void InvokePromo()
        {
            TeaserCommandOption opt = new TeaserCommandOption()
            {
                Command = CommandType.LinksInspection,
                ShowNotAvailableWarning = true
            };
            CommandEventArgs comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null)
            {
                TeaserOptions = opt
            };

            view.InvokeAsync(() => TheApp.Instance.Commands.Invoke(comArgs));
        }


        /// <summary>
        /// Reads the session and the optional saved options. With options, the inputs are restored
        /// and the compute button stays disabled until the automatic run finishes; without them,
        /// the address box is prefilled from the linked domain. The cast throws
        /// InvalidCastException if data is any other type, and base.SetStartingData runs only after
        /// these fields are set.
        /// </summary>
        public override void SetStartingData(object data)
        {
            LinkInspectorStartData sdata = (LinkInspectorStartData)data;

            this.crawlSession = sdata.Session;

            // The grid's preferred site is the base URI, or the linked domain when there is no
            // base URI. With neither, it is left unset.
            if (!string.IsNullOrEmpty(crawlSession.BaseUri))
            {
                view.SetGridGwtPreferredSiteProperty(crawlSession.BaseUri);
            }
            else if (!string.IsNullOrEmpty(crawlSession.DomainLinkedTo))
            {
                view.SetGridGwtPreferredSiteProperty(crawlSession.DomainLinkedTo);
            }

            if (sdata.Options != null)
            {
                this.options = sdata.Options;
                view.PreservePreviousLocalizedPropertyValue(sdata.Options.MatchType);
                view.UrlToMatchText = sdata.Options.UrlToMatch?.ToString() ?? string.Empty;
                view.EnableDisableComputeButton(false);
                this.autoStart = true;
            }
            else
            {
                if (!string.IsNullOrEmpty(crawlSession.DomainLinkedTo))
                {
                    // Shows only the host part of the linked domain. new Uri needs an absolute
                    // address here; a non-absolute string makes it throw UriFormatException.
                    view.UrlToMatchText = new Uri(crawlSession.DomainLinkedTo).Host;
                }
            }

            base.SetStartingData(data);
        }

        /// <summary>
        /// The first call loads the session's pages from the database. When a run is wanted, it
        /// stops tree progress, builds a fresh LinkFinder with the current options and computes it
        /// over the pages, with the processing events around the computation.
        /// </summary>
        protected override void PrepareData()
        {
            // Checking clicked here means a recompute keeps the page set and counts from the first
            // load.
            if (this.crawlSession != null && !clicked)
            {
                SessionData sessionData = base.LoadSessionPagesFromDB(this.crawlSession);

                this.pagesList = sessionData.EditionFilteredPagesList;
                this.totItems = this.pagesList.Count;
                this.totHttpRequests = sessionData.TotHttpRequests;
            }

            if (this.clicked || this.autoStart)
            {
                suggTreeLinksByRootDomain.StopPartialProgressIfAny();
                suggTreeLinksByHostName.StopPartialProgressIfAny();
                suggTreeLinksByAnchorText.StopPartialProgressIfAny();
                suggTreeLinksByLinkType.StopPartialProgressIfAny();

                this.linkFinder = new LinkFinder();
                this.linkFinder.Options = this.options;
                this.linkFinder.PercentageChanged -= linkFinder_PercentageChanged;
                this.linkFinder.PercentageChanged += linkFinder_PercentageChanged;

                UseComputedProcessingEvents = true;

                try
                {
                    OnDataProcessing(EventArgs.Empty);

                    PageContentsBuffer buf = new PageContentsBuffer(null);
                    this.linkFinder.Compute(this.pagesList, buf);
                }
                catch (Exception ex)
                {
                    // Any failure is wrapped with the base URI and the page count and then
                    // rethrown. The finally block still raises OnDataProcessed, so the processing
                    // state is closed on both success and failure.
                    ComputeReportException mex = new ComputeReportException(ex);
                    mex.BaseUri = this.crawlSession.BaseUri;
                    mex.TotPages = totItems;

                    throw mex;
                }
                finally
                {
                    OnDataProcessed(EventArgs.Empty);
                }
            }

            base.PrepareData();
        }

        /// <summary>
        /// Forwards progress both to the view's own display and to the base class's processing
        /// progress.
        /// </summary>
        private void linkFinder_PercentageChanged(object sender, LinkFinderProgressionEventArgs e)
        {
            view.linkFinder_PercentageChanged(sender, e);
            Processing_PercentageChanged(sender, e);
        }

        /// <summary>
        /// Only stops tree progress; a finder that is still running is left to Abort or to the stop
        /// request.
        /// </summary>
        public void OnFormClosing()
        {
            this.suggTreeLinksByRootDomain.StopPartialProgressIfAny();
            this.suggTreeLinksByHostName.StopPartialProgressIfAny();
            this.suggTreeLinksByAnchorText.StopPartialProgressIfAny();
            this.suggTreeLinksByLinkType.StopPartialProgressIfAny();
        }

        /// <summary>
        /// The stop request calls StopProcessing, but this method calls the finder's Abort, then
        /// stops tree progress as OnFormClosing does.
        /// </summary>
        public void Abort()
        {
            if (this.linkFinder != null)
                this.linkFinder.Abort();

            this.suggTreeLinksByRootDomain.StopPartialProgressIfAny();
            this.suggTreeLinksByHostName.StopPartialProgressIfAny();
            this.suggTreeLinksByAnchorText.StopPartialProgressIfAny();
            this.suggTreeLinksByLinkType.StopPartialProgressIfAny();
        }

        /// <summary>
        /// Returns early, without touching the UI or calling the base, once the view is gone,
        /// disposed or aborted. CloseForm sets view to null, so a run that completes after closing
        /// ends here.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            if (view == null || view.IsFormDisposed)
                return;

            if (view.FormAborted)
                return;

            // Results are shown only when a run was requested and a finder exists.
            if ((this.clicked || this.autoStart) && (this.linkFinder != null))
            {
                BindFilteredList();
                FillChartFilter();


                view.SetEmptyGridLabelMessage(Strings.LinksInspectorEmptyResultSet);

                // Missing results count as zero inspected pages and empty lists, so the summaries
                // and grids always receive a value.
                int inspectedPages = linkFinder.InspectedHtmlPages.HasValue ? linkFinder.InspectedHtmlPages.Value : 0;
                List<CrawledPage> nonMatching = linkFinder.NonMatchingPages != null ? linkFinder.NonMatchingPages : new List<CrawledPage>();
                List<CrawledPage> matching = linkFinder.MatchingPages != null ? linkFinder.MatchingPages : new List<CrawledPage>();

                // Both summaries use the orange level whatever the counts are.
                EnumAlertLevel alertLevel = EnumAlertLevel.Orange;
                ISuggestionSummaryItem summItemNonMatch = view.GetSummaryItemNonMatching(nonMatching.Count, inspectedPages, alertLevel);
                ISuggestionSummaryItem summItemMatch = view.GetSummaryItemMatching(matching.Count, inspectedPages, alertLevel);
                suggGridNonMatchingPages.SetList(nonMatching, summItemNonMatch, Strings.LinksInspector_NonMatchingPages, crawlSession, inspectedPages);
                suggGridMatchingPages.SetList(matching, summItemMatch, Strings.LinksInspector_MatchingPages, crawlSession, inspectedPages);
                
                view.SetDistributionBreakdownRootDomain(linkFinder.DistributionByRootDomain);
                view.SetDistributionBreakdownHostName(linkFinder.DistributionByHostName);
                view.SetDistributionBreakdownAnchorText(linkFinder.DistributionByAnchorText);
                view.SetDistributionBreakdownFollowNoFollow(linkFinder.DistributionByFollowNoFollow);
                view.SetDistributionBreakdownCanPassPR(linkFinder.DistributionByCanPassPR);
                view.SetDistributionBreakdownLinkType(linkFinder.DistributionByLinkType);

                view.LoadUIOnDataReady(linkFinder, nonMatching.Count);
                // Re-enables the compute button that Compute or SetStartingData disabled.
                view.EnableDisableComputeButton(true);
            }

            // Only on the initial load, publishes the item, request and page counts with no filter
            // text and moves focus to the address box.
            if (!clicked)
            {
                string filterText = null;
                OnCountsComputed(new CrawlCountsEventArgs()
                {
                    Items = this.totItems,
                    Requests = this.totHttpRequests,
                    Pages = this.crawlSession.FetchedUrls,
                    FilterText = filterText
                });

                view.SetFocusOnUrlToMatch();
            }

            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Together with OnDataLoadingFromDB below, keeps the compute button disabled while pages
        /// load from the database and enables it once the data reaches the UI.
        /// </summary>
        protected override void OnDataLoadedInUI(EventArgs e)
        {
            base.OnDataLoadedInUI(e);
            view.EnableDisableComputeButton(true);
        }

        protected override void OnDataLoadingFromDB(EventArgs e)
        {
            base.OnDataLoadingFromDB(e);
            view.EnableDisableComputeButton(false);
        }

        #region New Chart Filter
        /// <summary>
        /// Pairs a filter with a lazily localized name and a copy of the links it holds; Count is
        /// the length of that list.
        /// </summary>
        public class BarChartItem
        {
            public BarChartItem(LinksFilterEnum filter, Func<string> name)
            {
                this.Filter = filter;
                this.Name = name;
                this.List = new List<LinkDescriptor>();
            }

            public LinksFilterEnum Filter { get; private set; }
            public Func<string> Name { get; private set; }
            public int Count { get { return this.List.Count; } }
            public List<LinkDescriptor> List { get; private set; }
        }


        /// <summary>
        /// Builds one bar per LinksFilterEnum value, in enum order, sized by that filter's list.
        /// DicByFilterOption must hold an entry for every value, AllLinks included. Nothing is
        /// drawn when no run has produced results yet.
        /// </summary>
        private void FillChartFilter()
        {
            if (this.linkFinder == null || this.linkFinder.DicByFilterOption == null)
                return;

            List<Func<string>> x = new List<Func<string>>();
            List<int> y = new List<int>();

            List<LinksFilterEnum> linkFilters = Enum.GetValues(typeof(LinksFilterEnum)).Cast<LinksFilterEnum>().ToList();
            foreach (LinksFilterEnum filter in linkFilters)
            {
                BarChartItem bItem = new BarChartItem(filter, GetFilterCompactName(filter));
                bItem.List.AddRange(this.linkFinder.DicByFilterOption[filter]);

                x.Add(bItem.Name);
                y.Add(bItem.Count);
            }

            view.DisplayFilterGraph(() => Strings.ImgsFilterSelectorGraphTitle, x, y);
        }

        /// <summary>
        /// Returns functions rather than strings, so the chart reads the localized name when it
        /// draws. Unknown values throw NotImplementedException, and FillChartFilter calls this for
        /// every enum value, so a new LinksFilterEnum member needs a case here.
        /// </summary>
        private Func<string> GetFilterCompactName(LinksFilterEnum filter)
        {
            switch (filter)
            {
                case LinksFilterEnum.AllLinks:
                    return () => BLStrings.LinksFilterEnumCompact_All;
                case LinksFilterEnum.BrokenLinks:
                    return () => BLStrings.LinksFilterEnumCompact_BrokenLinks;
                case LinksFilterEnum.CanPassPR:
                    return () => BLStrings.LinksFilterEnumCompact_CanPassPR;
                case LinksFilterEnum.DoNotReceivePR:
                    return () => BLStrings.LinksFilterEnumCompact_DoNotReceivePR;
                case LinksFilterEnum.RedirectChains:
                    return () => BLStrings.LinksFilterEnumCompact_RedirectChains;
                case LinksFilterEnum.UnsafeBlank:
                    return () => BLStrings.LinksFilterEnumCompact_UnsafeBlank;
                case LinksFilterEnum.WastePR:
                    return () => BLStrings.LinksFilterEnumCompact_WastePR;
                default:
                    throw new NotImplementedException();
            }
        }
        #endregion

        /// <summary>
        /// Formats the count, total and percentage with the current culture's separators, keeping
        /// at most two decimals. For example, 3 and 8 give 3 / 8 (37.5%), 1 and 3 give 1 / 3
        /// (33.33%), and 5 and 0 give 5 / 0 (0%). A null count gives an empty string.
        /// </summary>
        public static string GetCounterText(int? countNullable, int? totalNullable)
        {
            if (countNullable == null)
                return string.Empty;

            int count = countNullable.Value;
            int total = totalNullable.Value;

            decimal percent = total != 0 ? (decimal)count * 100 / total : 0.0M;
            return string.Format(CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##}%)", count, total, percent);
        }

        /// <summary>
        /// Checks the address against the match type. On success it stores new options, disables
        /// the compute button, marks the form as clicked and starts the data pipeline. An
        /// unparsable address is accepted only for Orphaned, and UrlToMatch is then null. clicked
        /// is set before PrepareDataMain, so any PrepareData reached through it sees the click.
        /// </summary>
        public void Compute()
        {
            EnumMatchType matchType = view.GetSelectedMatchType();
            string strUrlAnchor = view.UrlToMatchText;
            Uri anchorUri;

            anchorUri = UrlHelper.GetUriFromAddressString(strUrlAnchor);

            if (anchorUri == null && matchType != EnumMatchType.Orphaned)
            {
                view.SetErrorProviderOnUrlToMatch(Strings.ValidationMessageInvalidUrl, true);
            }
            else
            {
                // DomainLinkedTo is passed to new Uri unchanged, so it must be absolute whenever
                // it is set.
                options = new LinkFinderParams()
                {
                    MatchType = matchType,
                    UrlToMatch = anchorUri,
                    DomainLinkedTo = !string.IsNullOrEmpty(this.CrawlSession.DomainLinkedTo) ? new Uri(this.CrawlSession.DomainLinkedTo) : null
                };

                view.EnableDisableComputeButton(false);
                clicked = true;
                this.PrepareDataMain();
            }

        }

        #region Actions Executed By Buttons

        /// <summary>
        /// Copies the full address of the page that holds the selected link. Nothing happens when
        /// there is no selection or no source page.
        /// </summary>
        public void CopySourceURL()
        {
            LinkDescriptor item = view.GetSelectedItem();
            if ((item != null) && (item.SourcePage != null))
            {
                CrawledPage page = item.SourcePage;
                Uri pFy = page.GetPageFullUri();

                view.CopyToClipboard(pFy.ToString());
            }

        }

        /// <summary>
        /// Opens the source page's full address, with the window handle supplied by the view.
        /// </summary>
        public void BrowseSourceURL(IntPtr handle)
        {
            LinkDescriptor item = view.GetSelectedItem();
            if ((item != null) && (item.SourcePage != null))
            {
                CrawledPage page = item.SourcePage;
                Uri pFy = page.GetPageFullUri();

                BrowserLauncher.Start(pFy.ToString(), handle);
            }

        }

        /// <summary>
        /// Uses the link's own Url, not the last redirect hop that GetFinalHopUrl would return.
        /// </summary>
        public void CopyDestinationURL()
        {
            LinkDescriptor item = view.GetSelectedItem();
            if ((item == null)) return;

            Uri url = item.Url;
            view.CopyToClipboard(url.ToString());
        }

        public void BrowseDestinationURL(IntPtr handle)
        {
            LinkDescriptor item = view.GetSelectedItem();
            if ((item == null)) return;

            Uri url = item.Url;
            BrowserLauncher.Start(url.ToString(), handle);
        }
        #endregion

        // ShowIn(Code|Dom) Events Management
        #region Implements ISh.. interfaces
        public void DoShowInCode(object sender)
        {
            // Both entry points share OnShowInSomewhere and differ only in the raiser they pass to
            // it.
            OnShowInSomewhere(sender, OnShowInCode);
        }

        public void DoShowInDom(object sender)
        {
            OnShowInSomewhere(sender, OnShowInDom);
        }

        public delegate void OnShowInDelegate(object sender, ItemEventArgs<CodeCoord> e);
        /// <summary>
        /// Builds the code coordinates from the grid's selected link and hands them to the given
        /// raiser along with the original sender.
        /// </summary>
        private void OnShowInSomewhere(object sender, OnShowInDelegate onShowInDelegate)
        {
            LinkDescriptor link = view.GetSelectedItem();
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(link);
            
            onShowInDelegate(sender, new ItemEventArgs<CodeCoord>(codeCoord));
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        protected virtual void OnShowInCode(object sender, ItemEventArgs<CodeCoord> e)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = this.ShowInCode;
            if (handler != null)
                handler(sender, e);
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        protected virtual void OnShowInDom(object sender, ItemEventArgs<CodeCoord> e)
        {
            var handler = this.ShowInDom;
            if (handler != null)
                handler(sender, e);
        }
        #endregion

        #region Implement IPageNodeSelector
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            var handler = this.PageNodeSelected;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Both overloads are empty, so selecting a node from outside has no effect on this form.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
        }

        public void SelectNode(Uri uri)
        {
        }
        #endregion

        #region Implements ICrawlSessionViewer
        public CrawlingSession CrawlSession
        {
            get
            {
                return this.crawlSession;
            }
            set
            {
                this.crawlSession = value;
            }
        }

        /// <summary>
        /// Always returns null for this controller.
        /// </summary>
        public ISiteCrawler Crawler
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The explicit interface implementations return the public members, so interface callers
        /// and class callers see the same values.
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

        #region Implements IPageCountFiller..
        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var handler = this.CountsComputed;
            if (handler != null)
            {
                // The handlers run synchronously on the calling thread, one after another.
                handler(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Validation for the user entered pattern.
        /// </summary>
        /// <returns>False if the pattern entered by the user is invalid, in this case we show up an error label.
        /// True if we can continue with our processings.
        /// </returns>
        public bool Validating()
        {
            // Empty input clears the error and passes, leaving the empty-address case to Compute;
            // any other text must parse as an address. The false flag here, against true in
            // Compute, is passed to the view unchanged.
            string strUrlAnchor = view.UrlToMatchText;

            if (string.IsNullOrEmpty(strUrlAnchor))
            {
                view.SetErrorProviderOnUrlToMatch(null, false);
                return true;
            }

            Uri anchorUri = UrlHelper.GetUriFromAddressString(strUrlAnchor);

            if (anchorUri == null)
            {
                view.SetErrorProviderOnUrlToMatch(Strings.ValidationMessageInvalidUrl, false);
                return false;
            }
            else
            {
                view.SetErrorProviderOnUrlToMatch(null, false);
                return true;
            }

        }

        /// <summary>
        /// Fills up the view grid
        /// </summary>
        public void BindFilteredList()
        {
            // AllLinks shows LinksFound as it is. Any other filter takes its list from
            // DicByFilterOption, and a missing finder or list falls back to an empty list.
            LinksFilterEnum listFilter = view.GetListFilter();
            var fullSetList = this.linkFinder != null && this.linkFinder.LinksFound != null ? this.linkFinder.LinksFound : new List<LinkDescriptor>();
            
            List<LinkDescriptor> shownList;
            if (listFilter == LinksFilterEnum.AllLinks)
                shownList = fullSetList;
            else
            {
                shownList = linkFinder?.DicByFilterOption?[listFilter];
                if (shownList == null)
                {
                    shownList = new List<LinkDescriptor>();
                }
            }

            // The export name is derived from the session and passed to the grid together with the
            // bound list.
            ExportContext ctx = new ExportContext()
            {
                ReportName = this.CalculateExportName(Strings.ExportLinksInspector, crawlSession)
            };
            view.SortableBind(shownList, ctx);


            if ((shownList != null) && (fullSetList != null))
            {
                // Fills the localized mask with the shown and total counts, for example 12 shown
                // out of 340 found.
                string itemNumbStr = string.Format(CultureInfo.CurrentCulture, Strings.XOutOfYItemsMask, shownList.Count, fullSetList.Count);
                view.DisplayShownItemsNumber(itemNumbStr);

                // When the filter alone empties the grid, the empty-grid label is hidden, so that
                // message is kept for runs that found no links at all.
                if ((shownList.Count == 0) && (fullSetList.Count != 0))
                {
                    view.SetEmptyGridVisibility(false);
                }
            }
            else
            {
                view.DisplayShownItemsNumber(string.Empty);
            }
        }

        /// <summary>
        /// Returns the item's destination Uri which should be used for external validation.
        /// So, redirected uri for ok redirects (3XX) and the directed one if no redirects are followed.
        /// </summary>
        /// <param name="lnk"></param>
        /// <returns></returns>
        public Uri GetFinalHopUrl(LinkDescriptor lnk)
        {
            // With hops, returns the last hop's full address, or null if that entry is null.
            // Without hops, returns the link's own Url.
            if ((lnk.DestinationHops != null) && lnk.DestinationHops.Count > 0)
            {
                CrawledPage finalHop = lnk.DestinationHops[lnk.DestinationHops.Count - 1];
                
                if (finalHop != null)
                    return finalHop.GetPageFullUri();
                else
                    return null;
            }

            return lnk.Url;
        }

        /// <summary>
        /// The button functionality ("view all backlinks to this url", in new window) must work on any link in the grid, <br />
        /// So, the source page or any destination hop from it.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool EligibleForMozscapeDataSrc(object item)
        {
            // Items that are not links are never eligible; for a link, the source page's
            // eligibility decides.
            LinkDescriptor lnk = item as LinkDescriptor;
            if (lnk == null)
                return false;

            CrawledPage page = lnk.SourcePage;
            return ViewTabularFormController.IsEligibleForMozscapeData(page);
        }

        public bool EligibleForMozscapeDataDst(object item)
        {
            LinkDescriptor lnk = item as LinkDescriptor;
            if (lnk == null)
                return false;

            // With no hops, the source page is checked; otherwise the last hop is. A null last hop
            // is not eligible.
            if (lnk.DestinationHops == null || lnk.DestinationHops.Count == 0)
            {
                return ViewTabularFormController.IsEligibleForMozscapeData(lnk.SourcePage);
            }
            else
            {
                CrawledPage lastDstHop = lnk.DestinationHops[lnk.DestinationHops.Count - 1];
                if (lastDstHop != null)
                    return ViewTabularFormController.IsEligibleForMozscapeData(lastDstHop);
                else
                    return false;
            }
        }

        #region ICloseController Members

        /// <summary>
        /// Closing decisions are made entirely by the main grid, through its IRunnable
        /// implementation.
        /// </summary>
        public bool CanClose
        {
            get { return ((IRunnable)this.grid).CanClose; }
        }

        /// <summary>
        /// Implements method defined in IRunnerUIView
        /// Returns the form and all its sons true if they can be closed.
        /// </summary>
        /// <returns>True if ask a confirm to user if it's the case and got a positive reply</returns>
        public bool AfterUserInteractionCanIBeClosed()
        {
            return ((IRunnable)this.grid).AfterUserInteractionCanIBeClosed();
        }

        /// <summary>
        /// We've been asked to close the form, so let's do it.
        /// </summary>
        public void CloseForm()
        {
            // Closes the form, disposes it, drops the view reference and then disposes this
            // controller, in that order. Afterwards View returns null and LoadUIOnDataReady
            // returns early.
            this.view.CloseForm();

            this.view.DisposeForm();
            this.view = null;
            this.Dispose(true);
        }

        public void OnFormClosed()
        {

        }

        public IView View
        {
            get
            {
                return this.view;
            }
        }

        #endregion

        #region VSSHelp

        /// <summary>
        /// The help key is the command name, an underscore and the tab's member name, for example
        /// LinksInspection_MatchingPages. The fixed keys below use the same prefix.
        /// </summary>
        internal void RaiseVSSHelpEvent_Tab(EnumLinkInspectorTabs sugg)
        {
            string tabName = sugg.ToString();
            TheApp.Instance.RaiseVSSHelpEvent(CommandType.LinksInspection.ToString() + "_" + tabName);
        }

        internal void RaiseVSSHelpEvent_UrlMatchType()
        {
            // Fixed help keys, one per control or summary item, each raised through the
            // application instance.
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_UrlMatchType");
        }
        internal void RaiseVSSHelpEvent_UrlToMatch()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_UrlToMatch");
        }

        internal void RaiseVSSHelpEvent_Summary_LinksFound()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_Summary_LinksFound");
        }
        internal void RaiseVSSHelpEvent_Summary_MatchingPages()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_Summary_MatchingPages");
        }
        internal void RaiseVSSHelpEvent_Summary_NonMatchingPages()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_Summary_NonMatchingPages");
        }
        internal void RaiseVSSHelpEvent_LinkList_LinksFound()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_LinkList_LinksFound");
        }
        internal void RaiseVSSHelpEvent_LinkList_ShowWhat()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_LinkList_ShowWhat");
        }
        internal void RaiseVSSHelpEvent_LinkList_Shown()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_LinkList_Shown");
        }
        internal void RaiseVSSHelpEvent_LinkList_MatchingPages()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_LinkList_MatchingPages");
        }
        internal void RaiseVSSHelpEvent_LinkList_DrpExportTo()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_LinkList_DrpExportTo");
        }
        internal void RaiseVSSHelpEvent_LinkList_DrpAddSA()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_LinkList_DrpAddSA");
        }
        internal void RaiseVSSHelpEvent_LinkList_DrpAddBwt()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_LinkList_DrpAddBwt");
        }
        internal void RaiseVSSHelpEvent_LinkList_DrpAddMoz()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LinksInspection_LinkList_DrpAddMoz");
        }

        #endregion
    }
}
