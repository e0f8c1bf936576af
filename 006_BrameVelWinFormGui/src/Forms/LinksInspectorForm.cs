/*
 * Lets the user pick a match type and a URL, runs a LinkFinder over the pages of a crawl session,
 * and shows the links it finds in several views: a filterable grid, summary pie charts, grouped
 * trees, and lists of matching and non-matching pages. SetStartingData stores the session and,
 * when the start data carry options, sets autoStart so the first load computes at once. Otherwise
 * btnCompute_Click builds the options, sets clicked and calls PrepareDataMain. PrepareData loads
 * the pages and runs the finder, and LoadUIOnDataReady copies the finder's results into every
 * control. The flags clicked, autoStart and processEvents decide whether a computation runs, which
 * counts are reported, and whether the filter combo may rebind the grid.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization ;
using System.ComponentModel ;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Controls;
using BrameVel.Spider.Links;
using BrameVel.BL.Links;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;
using System.Threading ;
using BrameVel.BL;
using BrameVel.WinFormGui.ObjectModel ;
using BrameVel.Spider.Serp;
using BrameVel.BL.Breakdown;

namespace BrameVel.WinFormGui.Forms
{
    public partial class LinksInspectorForm : TabForm,
        IPageNodeSelector,
        ICrawlSessionViewer,
        IPageDomFeeder, 
        IPageHtmlFeeder,
        IShowInCodeSource,
        IShowInDomSource,
        IPageLinksFeeder,
        IPageSingleSerpPreviewFeeder,
        IExportable
    {
        #region Nested types

        /// <summary>
        /// Keys of the reports dictionary, one per grouped-tree tab; the code uses them only as
        /// dictionary keys and as the first argument to RepDescrLinks.
        /// </summary>
        public enum EnumLinkInspectorTabs
        {
            LinksByRootDomain = 0,
            LinksByHostName = 1,
            LinksByAnchorText = 2,
            LinksByLinkType = 3
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set by SetStartingData and read by PrepareData, LoadUIOnDataReady, btnCompute_Click and
        /// the export name, so it must be set before any computation.
        /// </summary>
        CrawlingSession crawlSession;
        /// <summary>
        /// Null until the first computation; PrepareData replaces it with a fresh instance on every
        /// run, and LoadUIOnDataReady and BindFilteredList treat null as "no results yet".
        /// </summary>
        LinkFinder linkFinder;
        /// <summary>
        /// Loaded from the database only while clicked is false, so computations after the first
        /// click reuse the same page collection instead of reloading it.
        /// </summary>
        ICollection<CrawledPage> pagesList;
	    /// <summary>
	    /// Number of loaded pages, reported through CountsComputed and attached to
	    /// ComputeReportException as TotPages when a computation fails.
	    /// </summary>
	    int totItems;
        /// <summary>
        /// Number of loaded pages whose EunumCrawlStatus equals 0, passed on as Requests in
        /// CountsComputed.
        /// </summary>
        int totHttpRequests;
        /// <summary>
        /// One descriptor per grouped tab, tying each tab to its suggestion tree, its pie
        /// parameters and its display-name functions.
        /// </summary>
        Dictionary<EnumLinkInspectorTabs, RepDescrLinks<EnumLinkInspectorTabs>> reports;
        /// <summary>
        /// Becomes true on the first successful Compute click and is never reset in this class;
        /// after that, pages are not reloaded, CountsComputed is not raised again, and the
        /// empty-grid text switches to the empty-result message.
        /// </summary>
        bool clicked;
        /// <summary>
        /// Built by btnCompute_Click or taken from the start data, then handed to each new
        /// LinkFinder in PrepareData.
        /// </summary>
        LinkFinderParams options;
        /// <summary>
        /// True when the start data carried options, so PrepareData and LoadUIOnDataReady compute
        /// and show results on the first load without a click.
        /// </summary>
        bool autoStart;
        /// <summary>
        /// Gate for tsCmbShowWhat_SelectedIndexChanged: false during construction and while
        /// AppLanguageChanged rebuilds the combo data sources, so those programmatic selection
        /// changes do not rebind the grid.
        /// </summary>
        bool processEvents;
        /// <summary>
        /// Overlay shown over the empty grid, with a message and a link; the designer's Dispose
        /// detaches its AddTheFirstItem handler and disposes it.
        /// </summary>
        EmptyControlC2A<DataGridView> emptyGridC2A;
        /// <summary>
        /// A blank 16x16 bitmap used wherever an image cell should show no symbol, for example for
        /// followed links.
        /// </summary>
        static Image emptyImage = new Bitmap(16, 16);
        static Image grayedX = ImgResources.delete_16x_Disabled;
        static Image redX = ImgResources.delete_16x;
        static Image grayedQuestion = ImgResources.question_mark_gray_16;
        static Image nofollowIcon = ImgResources.nofollow;
        /// <summary>
        /// Static fields initialise in declaration order, so every alias below must stay after the
        /// image it copies; moving one above its source would leave it null.
        /// </summary>
        static Image followIcon = emptyImage;

        #region check & red cross icons
        /// <summary>
        /// Several icon names share one Image object, for example grayedX serves as the no-index,
        /// non-canonical source and non-canonical destination icon, so changing a source image
        /// changes every alias.
        /// </summary>
        static Image greenTick = ImgResources._112_Tick_Green_16x16_72;
        static Image canPassPRIcon = greenTick;
        /// <summary>
        /// Links that cannot pass PR are shown with the same nofollow symbol used for nofollow
        /// links.
        /// </summary>
        static Image cannotPassPRIcon = nofollowIcon ;

        /// <summary>
        /// Source-page icons have only two looks: grid_CellFormatting shows the warning only for an
        /// explicit false, so a null value looks the same as true.
        /// </summary>
        static Image srcPageIndexIcon = emptyImage;
        static Image srcPageNoIndexIcon = grayedX;
        static Image srcPageFollowIcon = emptyImage;
        static Image srcPageNoFollowIcon = nofollowIcon;
        static Image srcPageNonCanonicalIcon = grayedX;
        static Image srcPageCanonicalIcon = emptyImage ;
        /// <summary>
        /// Destination-page icons have three looks: blank for true, the nofollow symbol or a gray X
        /// for false, and a gray question mark when the value is null.
        /// </summary>
        static Image destIndexYesIcon = emptyImage;
        static Image destIndexNoIcon = nofollowIcon;
        static Image destIndexUnknownIcon = grayedQuestion ;
        static Image destFollowYesIcon = emptyImage;
        static Image destFollowNoIcon = nofollowIcon;
        static Image destFollowUnknownIcon = grayedQuestion ;
        static Image dstPageNonCanonicalIcon = grayedX ;
        static Image dstPageCanonicalIcon = emptyImage;
        static Image dstPageCanonicalUnknownIcon = grayedQuestion ;

        /// <summary>
        /// With these pairs, a red X appears when the destination does not receive PR and when it
        /// wastes PR; the green tick marks a destination that receives it.
        /// </summary>
        static Image dstReceivesYesPRIcon = greenTick ;
        static Image dstReceivesNotPRIcon = redX ;
        static Image dstReceivesPrUnknownIcon = grayedQuestion ;
        static Image dstWastesYesPRIcon = redX;
        static Image dstWastesNotPRIcon = emptyImage ;
        static Image dstWastesPrUnknownIcon = grayedQuestion ;
        #endregion

        #endregion
        #region Constructors

        /// <summary>
        /// Builds the controls, wires the charts, trees and links to their tabs, creates one report
        /// descriptor per grouped tab, and draws the empty charts. processEvents is set to true
        /// only at the end, so selection changes made during construction do not bind the grid.
        /// </summary>
        public LinksInspectorForm()
        {
            // Must run first: every control used below is created inside InitializeComponent.
            InitializeComponent();
            this.Icon  = ImgResources.link_inspector_16 ;

            // The designer builds the two language columns, but they are removed here, so they
            // never appear in the grid.
            grid.Columns.Remove(colSourceLanguage);
            grid.Columns.Remove(colDestinationLanguage);
            

            // Both page grids always keep their URL and title columns.
            suggGridNonMatchingPages.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title);
            suggGridMatchingPages.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title ) ;
            

            // The lambda removes the handler before adding it, so repeated registration does not
            // subscribe twice; page selections inside any tab are passed on as this form's
            // PageNodeSelected.
            UISuggestionsHelper.RegisterPageSelectors(tabControl.TabPages,
                x =>
                {
                    x.PageNodeSelected -= OnPageNodeSelected;
                    x.PageNodeSelected += OnPageNodeSelected;
                });
            // The lambda reads the field when it runs, so stopping always reaches whichever finder
            // PrepareData created most recently; before the first computation nothing happens.
            ProcessingStopped += (s, e) =>
            {
                if (linkFinder != null)
                {
                    linkFinder.StopProcessing();
                }
            };
            LocalizedEnumComboHelper
                .SetDataSource<EnumMatchType>(cmbUrlMatchType);

            // The first entry is selected before the watermark handler is attached, so this
            // initial selection does not run the handler.
            cmbUrlMatchType.SelectedIndex = 0;
            cmbUrlMatchType.SelectedIndexChanged += cmbUrlMatchType_SelectedIndexChanged;

            // These two grid handlers are attached here rather than in the designer;
            // CellFormatting turns the boolean columns into icons.
            grid.CellEnter += grid_CellEnter;
            grid.CellFormatting += grid_CellFormatting;

            // The overlay wraps the grid, sits in pnlTabs 80 pixels from the top, and reuses the
            // Compute button's text as its link text.
            emptyGridC2A
                = new EmptyControlC2A<DataGridView>(
                    new RowDataGridViewWrapper(grid) { Holder = pnlTabs, TopSpacing = 80 },
                    this);
            emptyGridC2A.LabelMessage = Strings.LinksInspectorSelectCriteria;
            emptyGridC2A.LinkMessage = btnCompute.Text;
            // Clicking the overlay's link behaves exactly like pressing Compute, including URL
            // validation.
            emptyGridC2A.AddTheFirstItem += EmptyGridC2A_AddTheFirstItem;

            #region SuggestionTree with pie
            // Each parameter set pairs a title function with a selector into one of LinkFinder's
            // distributions; titles are read through functions, so redrawing after a language
            // change fetches the text again.
            PieChartParameters<string, LinkDescriptor> ppRootDomain = new PieChartParameters<string, LinkDescriptor> {
                    TitleFunc = () => Strings.LinksInspector_LinksByRootDomain,
                    BreakDownFunc = x => x.DistributionByRootDomain
                };

            PieChartParameters<string, LinkDescriptor> ppHostName = new PieChartParameters<string, LinkDescriptor> {
                    TitleFunc = () => Strings.LinksInspector_LinksByHostName,
                    BreakDownFunc = x => x.DistributionByHostName
                };

            // Only the anchor-text chart has a label for the empty value, which covers links
            // without anchor text.
            PieChartParameters<string, LinkDescriptor> ppAnchorText = new PieChartParameters<string, LinkDescriptor> {
                    TitleFunc = () => Strings.LinksInspector_LinksByAnchorText,
                    EmptyLabelFunc = () => Strings.LinksInspector_NoAnchorText,
                    BreakDownFunc = x => x.DistributionByAnchorText
                };

            PieChartParameters<bool, LinkDescriptor> ppFollowNoFollow = new PieChartParameters<bool, LinkDescriptor> {
                    TitleFunc = () => Strings.LinksInspector_LinksByFollowNoFollow,
                    BreakDownFunc = x => x.DistributionByFollowNoFollow
                };

            // Boolean slices are labelled with the localized Yes and No strings, and link-type
            // slices with the value's ToString.
            PieChartParameters<bool, LinkDescriptor> ppCanPassPR = new PieChartParameters<bool, LinkDescriptor> {
                    TitleFunc = () => Strings.LinksInspector_LinksByCanPassPR,
                    BreakDownFunc = x => x.DistributionByCanPassPR,
                    LabelFunc = x => x ? Strings.Yes : Strings.No 
                };

            PieChartParameters<string, LinkDescriptor> ppLinkType = new PieChartParameters<string, LinkDescriptor> {
                    TitleFunc = () => Strings.LinksInspector_LinksByLinkType,
                    BreakDownFunc = x => x.DistributionByLinkType,
                    LabelFunc = x => x.ToString()
                };

            // The same parameter objects are later stored in the reports entries, so each pie and
            // its grouped tab share one definition.
            pieRootDomain.SetParameters(ppRootDomain);
            pieHostName.SetParameters(ppHostName);
            pieAnchorText.SetParameters(ppAnchorText);
            pieFollowNoFollow.SetParameters(ppFollowNoFollow);
            pieCanPassPR.SetParameters(ppCanPassPR);
            pieLinkType.SetParameters(ppLinkType);

            // Only the four string-keyed charts open a tab when clicked; the follow and
            // can-pass-PR charts have no tab of their own and get no click handler.
            this.pieRootDomain.GraphClicked += delegate(object sender, EventArgs e) {
                this.tabControl.SelectTab(this.tabLinksByRootDomain);
            };
            this.pieHostName.GraphClicked += delegate(object sender, EventArgs e) {
                this.tabControl.SelectTab(this.tabLinksByHostName);
            };
            this.pieAnchorText.GraphClicked += delegate(object sender, EventArgs e) {
                this.tabControl.SelectTab(this.tabLinksByAnchorText);
            };
            this.pieLinkType.GraphClicked += delegate(object sender, EventArgs e) {
                this.tabControl.SelectTab(this.tabLinksByLinkType);
            };

            // The link labels under the charts open the same tabs as clicking the charts.
            this.lnkRootDomain.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) {
                this.tabControl.SelectTab(this.tabLinksByRootDomain);
            };
            this.lnkHostName.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) {
                this.tabControl.SelectTab(this.tabLinksByHostName);
            };
            this.lnkAnchorText.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) {
                this.tabControl.SelectTab(this.tabLinksByAnchorText);
            };
            this.lnkLinkType.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) {
                this.tabControl.SelectTab(this.tabLinksByLinkType);
            };

            // The three summary toolstrip links open the link list and the two page-list tabs.
            this.tsLnkViewLinkList.Click += delegate(object sender, EventArgs e) {
                this.tabControl.SelectTab(this.tabLinkList);
            };
            this.tsLnkViewMatchingPages.Click += delegate(object sender, EventArgs e) {
                this.tabControl.SelectTab(this.tabMatchingPages);
            };
            this.tsLnkViewNonMatchingPages.Click += delegate(object sender, EventArgs e) {
                this.tabControl.SelectTab(this.tabNonMatchingPages);
            };
            
            // The app-wide event keeps a reference to this form until the designer's Dispose
            // unsubscribes it.
            TheApp.Instance.LanguageChanged += new EventHandler(AppLanguageChanged);
            #endregion

            // By default the grid maps each row to its source page's full URI; the two miAddSa
            // handlers replace this provider.
            grid.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => x.SourcePage.GetPageFullUri());

            reports = new Dictionary<EnumLinkInspectorTabs, RepDescrLinks<EnumLinkInspectorTabs>>();

            // Each entry needs the tab, its tree and the pie parameters; DupValueNameFunc gives
            // the localized name of the grouping value.
            reports[EnumLinkInspectorTabs.LinksByRootDomain]
                = new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByRootDomain, tabLinksByRootDomain)
                {
                    SuggTree = suggTreeLinksByRootDomain,
                    DupValueNameFunc = () => Strings.LinksInspector_RootDomain,
                    PieChartParams = ppRootDomain
                };

            reports[EnumLinkInspectorTabs.LinksByHostName]
                = new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByHostName, tabLinksByHostName)
                {
                    SuggTree = suggTreeLinksByHostName,
                    DupValueNameFunc = () => Strings.LinksInspector_HostName,
                    PieChartParams = ppHostName
                };

            // Only the anchor-text report has EmptyTextFunc, matching the chart's empty label.
            reports[EnumLinkInspectorTabs.LinksByAnchorText]
                = new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByAnchorText, tabLinksByAnchorText)
                {
                    SuggTree = suggTreeLinksByAnchorText,
                    DupValueNameFunc = () => Strings.LinksInspector_AnchorText,
                    PieChartParams = ppAnchorText,
                    EmptyTextFunc = () => Strings.LinksInspector_NoAnchorText
                };

            reports[EnumLinkInspectorTabs.LinksByLinkType]
                = new RepDescrLinks<EnumLinkInspectorTabs>(EnumLinkInspectorTabs.LinksByLinkType, tabLinksByLinkType)
                {
                    SuggTree = suggTreeLinksByLinkType,
                    DupValueNameFunc = () => Strings.LinksInspector_LinkType,
                    PieChartParams = ppLinkType
                };

            // Called once all four entries are in the dictionary.
            RepDescrLinks<EnumLinkInspectorTabs>.DoPlumbing(reports);

            // The trees' show-in-code and show-in-DOM requests are raised again through this
            // form's own events, so subscribers get them the same way as requests from the grid
            // menu.
            suggTreeLinksByRootDomain.ShowInCode += OnShowInCode;
            suggTreeLinksByRootDomain.ShowInDom += OnShowInDom;
            suggTreeLinksByHostName.ShowInCode += OnShowInCode;
            suggTreeLinksByHostName.ShowInDom += OnShowInDom;
            suggTreeLinksByAnchorText.ShowInCode += OnShowInCode;
            suggTreeLinksByAnchorText.ShowInDom += OnShowInDom;
            suggTreeLinksByLinkType.ShowInCode += OnShowInCode;
            suggTreeLinksByLinkType.ShowInDom += OnShowInDom;
            
            // The designer has already attached tsCmbShowWhat_SelectedIndexChanged, but
            // processEvents is still false here, so selecting the first filter does not bind the
            // grid yet.
            LocalizedEnumComboHelper.SetDataSource<LinksFilterEnum>(tsCmbShowWhat.ComboBox);
            tsCmbShowWhat.SelectedIndex = 0;

            // Draws the charts and the trees' pies with no data, so the summary tab has content
            // before the first computation.
            UpdateGraphs();

            processEvents = true ;
        }

        #endregion
        #region event handlers

        #region cmbUrlMatchType_SelectedIndexChanged
        /// <summary>
        /// Updates the text box watermark to match the chosen match type. The NotIn variants reuse
        /// the watermarks of their In counterparts, and any other value throws
        /// NotImplementedException, so a new EnumMatchType member needs a case here.
        /// </summary>
        void cmbUrlMatchType_SelectedIndexChanged(object sender, EventArgs e) {
            var val = cmbUrlMatchType.GetSelectedValue<EnumMatchType>();

            switch (val) {
                case EnumMatchType.InDomain :
                    txtUrlToMatch.Watermark = Strings.LinksInspector_Watermark_EnumMatchType_Domain;
                    break;
                case EnumMatchType.InDomainExact :
                    txtUrlToMatch.Watermark = Strings.LinksInspector_Watermark_EnumMatchType_DomainExact;
                    break;
                case EnumMatchType.InUrlPartial :
                    txtUrlToMatch.Watermark = Strings.LinksInspector_Watermark_EnumMatchType_UrlPartial;
                    break;
                case EnumMatchType.InUrlExact :
                    txtUrlToMatch.Watermark = Strings.LinksInspector_Watermark_EnumMatchType_UrlExact;
                    break;
                case EnumMatchType.NotInDomain :
                    txtUrlToMatch.Watermark = Strings.LinksInspector_Watermark_EnumMatchType_Domain;
                    break;
                case EnumMatchType.NotInDomainExact :
                    txtUrlToMatch.Watermark = Strings.LinksInspector_Watermark_EnumMatchType_DomainExact;
                    break;
                default :
                    throw new NotImplementedException();
            }
        }
        #endregion

        #region EmptyGridC2A_AddTheFirstItem
        /// <summary>
        /// Runs the full Compute path, so an invalid URL shows the same error as pressing the
        /// button.
        /// </summary>
        void EmptyGridC2A_AddTheFirstItem(object sender, EventArgs e) {
            btnCompute_Click(sender, e);
        }
        #endregion
        #region AppLanguageChanged
        /// <summary>
        /// Relocalizes the UI. It returns at once if the form is already disposed. The empty-grid
        /// text depends on clicked: the "select criteria" prompt before the first computation, the
        /// empty-result message after it.
        /// </summary>
        void AppLanguageChanged(object sender, EventArgs e) {
            if (this.IsDisposed) {
                return;
            }

            if (emptyGridC2A != null) {
                emptyGridC2A.LinkMessage = btnCompute.Text;
                emptyGridC2A.LabelMessage
                    = clicked
                    ? Strings.LinksInspectorEmptyResultSet
                    : Strings.LinksInspectorSelectCriteria;
            }
            
            // A - UrlMatchTypeCombo
            bool pe = processEvents;
            // Rebuilding a combo's data source changes its selection; with processEvents off, the
            // show-what combo does not rebind the grid in the middle of this update.
            processEvents = false;
            // The selected value is read before the rebuild and put back afterwards, so the user
            // keeps the same match type when its label text changes language.
            var oldMatchType = LocalizedEnumComboHelper.GetSelectedValue<EnumMatchType>(cmbUrlMatchType);
            LocalizedEnumComboHelper.SetDataSource<EnumMatchType>(cmbUrlMatchType);
            LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<EnumMatchType>(cmbUrlMatchType, oldMatchType);

            // B - ShowWhat Combo
            LinksFilterEnum og = LocalizedEnumComboHelper.GetSelectedValue<LinksFilterEnum>(tsCmbShowWhat.ComboBox);
            LocalizedEnumComboHelper.SetDataSource<LinksFilterEnum>(tsCmbShowWhat.ComboBox);
            LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<LinksFilterEnum>(tsCmbShowWhat.ComboBox, og);

            // Redraws the charts so titles and labels use the new language, then restores the
            // flag's earlier value instead of forcing it to true.
            UpdateGraphs();
            processEvents = pe ;
        }
        #endregion
        #region UpdateGraphs
        /// <summary>
        /// Redraws the six summary charts, then each grouped tab's own pie; entries without a tree
        /// are skipped.
        /// </summary>
        void UpdateGraphs() {
            pieRootDomain.GraphBreakDown();
            pieHostName.GraphBreakDown();
            pieAnchorText.GraphBreakDown();
            pieFollowNoFollow.GraphBreakDown();
            pieCanPassPR.GraphBreakDown();
            pieLinkType.GraphBreakDown();

            foreach (var k in reports.Keys) {
                var repDescr = reports[k];
                if (repDescr.SuggTree != null) {
                    repDescr.SuggTree.GraphPieChart();
                }
            }
        }
        #endregion 
        #region SetStartingData
        /// <summary>
        /// The data must be a LinkInspectorStartData with a non-null Session, or the cast or the
        /// BaseUri read throws. A non-empty BaseUri becomes the grid's preferred site.
        /// </summary>
        public override void SetStartingData(object data) {
            LinkInspectorStartData lsd = (LinkInspectorStartData)data;

            this.crawlSession = lsd.Session;
            if (!string.IsNullOrEmpty( crawlSession.BaseUri ))
            {
                grid.GwtPreferredSiteProperty = crawlSession.BaseUri;
            }

            // Preset options fill the match type and the URL box, disable Compute, and set
            // autoStart so the first load runs the search.
            if (lsd.Options != null) {
                options = lsd.Options;
                cmbUrlMatchType.PreservePreviousLocalizedPropertyValue<EnumMatchType>(lsd.Options.MatchType);
                
                this.txtUrlToMatch.SafeSetText(lsd.Options.UrlToMatch.ToString());
                
                EnableDisableComputeButton(false);

                autoStart = true;
            }
            else if ((!string.IsNullOrEmpty(crawlSession.DomainLinkedTo)))
            {
                // Without options, the box is pre-filled with only the host of DomainLinkedTo,
                // without scheme, port or path; new Uri throws if that value is not an absolute
                // URI.
                txtUrlToMatch.SafeSetText(new Uri(crawlSession.DomainLinkedTo).Host);
            }

            base.SetStartingData(data);
        }
        #endregion
        #region PrepareData
        /// <summary>
        /// Before any click, loads the session's pages and counts them. When clicked or autoStart
        /// is set, it runs a fresh LinkFinder over those pages. OnDataProcessed runs in the finally
        /// block, so it follows OnDataProcessing even when Compute throws.
        /// </summary>
        protected override void PrepareData() {
                if (this.crawlSession != null && (!clicked))
                {
                    pagesList = LoadSessionPagesFromDB(crawlSession);
                    totItems = pagesList.Count;
                    totHttpRequests = pagesList.Count(x => x.EunumCrawlStatus == 0);
                }
                if (clicked || autoStart)
                {
                    // Stops any partial work still running in the trees before a new result set
                    // replaces their data.
                    suggTreeLinksByRootDomain.StopPartialProgessIfAny();
                    suggTreeLinksByHostName.StopPartialProgessIfAny();
                    suggTreeLinksByAnchorText.StopPartialProgessIfAny();
                    suggTreeLinksByLinkType.StopPartialProgessIfAny();

                    // A new finder per run drops the previous run's results; the unsubscribe on
                    // the new instance only keeps the subscription single.
                    linkFinder = new LinkFinder();

                    linkFinder.Options = options;
                    linkFinder.PercentageChanged -= linkFinder_PercentageChanged;
                    linkFinder.PercentageChanged += linkFinder_PercentageChanged;

                    // Lets the finder's percentage events drive this form's progress display (see
                    // linkFinder_PercentageChanged).
                    this.UseComputedProcessingEvents = true;
                    try
                    {
                        OnDataProcessing(EventArgs.Empty);
                        var pcb = new PageContentsBuffer(null);
                        linkFinder.Compute(pagesList, pcb);
                    }
                    catch (Exception e)
                    {
                        // Any failure is wrapped with the session's base URI and page count, so
                        // the report error carries that context.
                        throw new ComputeReportException(e)
                        {
                            BaseUri = crawlSession.BaseUri,
                            TotPages = this.totItems
                        };
                    }
                    finally
                    {
                        OnDataProcessed(EventArgs.Empty);
                    }
                }
            base.PrepareData();
        }

        /// <summary>
        /// Shows live progress as links found out of links inspected, for example 25 found of 200
        /// gives "25 / 200 (12.5%)". The same text goes to the link-list and summary toolstrips
        /// through SafeGui, and the event is then passed on to the base progress handler.
        /// </summary>
        void linkFinder_PercentageChanged(object sender, LinkFinderProgressionEventArgs e) {
            
            var linksCount = new int?(e.LinksFoundCount);
            string txt = GetCounterText(linksCount, e.InspectedLinksCount);
            SafeGui.SetToolStripItemText(tsLinkList,tsTxtLinksFound, txt);
            SafeGui.SetToolStripItemText(tsSummary, tsTxtSummaryLinksFound, txt);

            Processing_PercentageChanged(sender, e);
        }
        #endregion
        #region OnClosing
        /// <summary>
        /// Stops any partial work in the four trees before the base close logic runs.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            suggTreeLinksByRootDomain.StopPartialProgessIfAny() ;
            suggTreeLinksByHostName.StopPartialProgessIfAny() ;
            suggTreeLinksByAnchorText.StopPartialProgessIfAny() ;
            suggTreeLinksByLinkType.StopPartialProgessIfAny() ;
            
            base.OnClosing(e);
        }
        #endregion
        #region Abort
        /// <summary>
        /// Aborts the running finder first, then the trees' partial work, then the base processing.
        /// </summary>
        public override void Abort() {
            if (linkFinder != null)
            {
                linkFinder.Abort() ;
            }

            suggTreeLinksByRootDomain.StopPartialProgessIfAny() ;
            suggTreeLinksByHostName.StopPartialProgessIfAny() ;
            suggTreeLinksByAnchorText.StopPartialProgessIfAny() ;
            suggTreeLinksByLinkType.StopPartialProgessIfAny() ;

            base.Abort();
        }
        #endregion
        #region LoadUIOnDataReady
        /// <summary>
        /// Pushes results into the UI only after a computation that produced a finder; it returns
        /// early if the form is disposed or the load was aborted. The initial load without
        /// autoStart only raises the counts and focuses the URL box.
        /// </summary>
        protected override void LoadUIOnDataReady() {
                if (this.IsDisposed) return;
                if (Aborted) return;

		        if (clicked || autoStart)
		        {
			        if (linkFinder != null)
			        {
                        // Binds the grid with the current show-what filter before the overlay text
                        // changes, so an empty grid now shows the empty-result message.
                        BindFilteredList();

                        if (emptyGridC2A != null) {
                            emptyGridC2A.LabelMessage = Strings.LinksInspectorEmptyResultSet;
                        }


                        // A null page count from the finder becomes 0 for the tab summaries.
                        int inspectCount
                            = linkFinder.InspectedHtmlPages ?? 0;

                        // Null page lists become empty lists, so the page grids always receive a
                        // list.
                        var nonMatchPages
                            = this.linkFinder.NonMatchingPages != null
                            ? this.linkFinder.NonMatchingPages
                            : new List<CrawledPage>();

                        var matchPages
                            = this.linkFinder.MatchingPages != null
                            ? this.linkFinder.MatchingPages
                            : new List<CrawledPage>();

                        var alertLevel
                            = SuggestionSummaryItem.EnumAlertLevel.Info;

                        // Both page tabs get an Info-level summary item sized against the number
                        // of inspected HTML pages.
                        var nonMatchTabSummary
                            = new SuggestionSummaryItem(
                                    tabNonMatchingPages, nonMatchPages.Count, inspectCount, alertLevel);
                        var matchTabSummary
                            = new SuggestionSummaryItem(
                                    tabMatchingPages, matchPages.Count, inspectCount, alertLevel);

                        suggGridNonMatchingPages.SetList(
                            nonMatchPages,
                            nonMatchTabSummary,
                            Strings.LinksInspector_NonMatchingPages,
                            this.crawlSession,
                            inspectCount);

                        suggGridMatchingPages.SetList(
                            matchPages,
                            matchTabSummary,
                            Strings.LinksInspector_MatchingPages,
                            this.crawlSession,
                            inspectCount);

                        // Each chart pulls its own breakdown from the finder, using the
                        // BreakDownFunc set in the constructor.
                        pieRootDomain.TakeDistributionBreakdown(this.linkFinder);
                        pieHostName.TakeDistributionBreakdown(this.linkFinder);
                        pieAnchorText.TakeDistributionBreakdown(this.linkFinder);
                        pieFollowNoFollow.TakeDistributionBreakdown(this.linkFinder);
                        pieCanPassPR.TakeDistributionBreakdown(this.linkFinder);
                        pieLinkType.TakeDistributionBreakdown(this.linkFinder);
                        
                        foreach (var k in reports.Keys) {
                            var repDescr = reports[k];

                            if (repDescr.SuggTree != null) {
                                repDescr.SuggTree.TakeDistributionBreakdown(this.linkFinder);
                            }                            
                        }

                        // All four trees use the total number of found links as the common base.
                        int total = linkFinder.LinksFound != null ? linkFinder.LinksFound.Count : 0;
                        suggTreeLinksByRootDomain.SetDictionary(linkFinder.DistributionByRootDomain.RawDictionary, total);
                        suggTreeLinksByHostName.SetDictionary(linkFinder.DistributionByHostName.RawDictionary, total);
                        suggTreeLinksByAnchorText.SetDictionary(linkFinder.DistributionByAnchorText.RawDictionary, total);
                        suggTreeLinksByLinkType.SetDictionary(linkFinder.DistributionByLinkType.RawDictionary, total);

                        // Called after SetDictionary on every tree, so each one builds its view
                        // from the new dictionary.
                        suggTreeLinksByRootDomain.InvalidateOldModel();
                        suggTreeLinksByHostName.InvalidateOldModel();
                        suggTreeLinksByAnchorText.InvalidateOldModel();
                        suggTreeLinksByLinkType.InvalidateOldModel();

			            // -- it may be that the query executed properly but no pages matched the criteria
                        int linksCount = linkFinder.LinksFound != null ? linkFinder.LinksFound.Count : 0;
                        // The chart grid is hidden when no links were found; the toolstrip
                        // counters stay visible.
                        SafeGui.SetVisible(tlpSummary, (linksCount != 0));

                        // A null LinksFound becomes a null count, and GetCounterText then gives an
                        // empty string instead of "0 / ...".
                        int? foundLinks
                            = linkFinder.LinksFound == null
                            ? (int?)null
                            : linkFinder.LinksFound.Count;

                        string txtLinksFound
                            = GetCounterText(foundLinks, linkFinder.InspectedLinks);
                        SafeGui.SetToolStripItemText(tsLinkList, tsTxtLinksFound, txtLinksFound);
                        SafeGui.SetToolStripItemText(tsSummary, tsTxtSummaryLinksFound, txtLinksFound);

                        // Matching pages are counted against inspected HTML pages, for example 12
                        // of 48 gives "12 / 48 (25%)".
                        string txtMatchingPages
                            = GetCounterText(linkFinder.MatchingHtmlPages, linkFinder.InspectedHtmlPages);
                        SafeGui.SetToolStripItemText(tsLinkList, tsTxtMatchingPages, txtMatchingPages);
                        SafeGui.SetToolStripItemText(tsSummary, tsTxtSummaryMatchingPages, txtMatchingPages);                                              
                        
                        // If the finder reports no inspected-page count, the non-matching text is
                        // left empty as well.
                        var nonMatchPagesCountNullable
                            = linkFinder.InspectedHtmlPages == null
                            ? (int?)null
                            : nonMatchPages.Count;

                        string txtNonMatchingPages
                            = GetCounterText(nonMatchPagesCountNullable, linkFinder.InspectedHtmlPages);
                        SafeGui.SetToolStripItemText(tsSummary, tsTxtSummaryNonMatchingPages, txtNonMatchingPages);

                        // Compute is enabled again only after every control has its new data.
                        EnableDisableComputeButton(true);
			        }
		        }
                // Raised only before the first click, including the autoStart load, so the
                // session-wide counts are reported once and later computations do not repeat them.
                if (!clicked) {
                    this.OnCountsComputed(
                        new CrawlCountsEventArgs()
                        {
                            Items = this.totItems,
                            Requests = this.totHttpRequests,
                            Pages = crawlSession.FetchedUrls,
                            FilterText = null
                        });
                    this.txtUrlToMatch.SafeSetFocus();
                }

			    base.LoadUIOnDataReady();
        }
        #endregion
        #region OnDataLoadedInUI
        /// <summary>
        /// Re-enables Compute through a post to the form's SynchronizationContext, so the change
        /// runs on the UI context whatever thread calls this.
        /// </summary>
        protected override void OnDataLoadedInUI(EventArgs e) {
            base.OnDataLoadedInUI(e);

            SynchronizationContextTrait.SafePost(SynchronizationContext, _ =>
            {
                EnableDisableComputeButton(true);
            }, null);
        }
        #endregion
        #region OnDataLoadingFromDB
        /// <summary>
        /// Disables Compute while the base form loads from the database, again by a post to the UI
        /// context.
        /// </summary>
        protected override void OnDataLoadingFromDB(EventArgs e) {
            base.OnDataLoadingFromDB(e);

            SynchronizationContextTrait.SafePost(SynchronizationContext, _ =>
            {
                EnableDisableComputeButton(false);
            }, null);
        }
        #endregion
        #region GetCounterText
        /// <summary>
        /// Formats "count / total (percent%)". A null count gives an empty string, so callers must
        /// pass a total whenever they pass a count. A zero total gives 0% instead of dividing by
        /// zero. Decimal division avoids integer truncation, and "0.##" keeps at most two decimals:
        /// 1 of 3 gives 33.33%, 2 of 4 gives 50%. The current culture decides the decimal
        /// separator.
        /// </summary>
        static string GetCounterText(int? countNullable, int? totalNullable) {

            if (countNullable != null) {
                int count = countNullable.Value;
                int total = totalNullable.Value;

                var perCent =
                    total == 0 ?
                        0.0m :
                         (((decimal)count * (decimal)100) / (decimal)total);

                return string.Format(CultureInfo.CurrentCulture,
                     "{0} / {1} ({2:0.##}%)", count, total, perCent);
            }
            return string.Empty;
        }
        #endregion

        #region btnCompute_Click
        /// <summary>
        /// Validates the URL box, stores new options, marks the form as clicked, and starts the
        /// load. On an invalid URL it shows the error and returns before clicked changes.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e) {
            string addressStr = txtUrlToMatch.Text;

            var uri = UrlHelper.GetUriFromAddressString(addressStr);
            if (uri == null)
            {
                this.errorProvider.SetIconPadding(this.txtUrlToMatch, -20);
                this.errorProvider.SetError(this.txtUrlToMatch, Strings.ValidationMessageInvalidUrl);
                this.txtUrlToMatch.Focus();
                return;
            }
            EnumMatchType mt = cmbUrlMatchType.GetSelectedValue<EnumMatchType>();

            // DomainLinkedTo comes from the session and stays null when the session has none.
            options = new LinkFinderParams
            {
                MatchType = mt,
                UrlToMatch = uri,
                DomainLinkedTo
                    = !string.IsNullOrEmpty(CrawlSession.DomainLinkedTo)
                    ? new Uri(CrawlSession.DomainLinkedTo)
                    : null
            };

            // Compute is disabled before the load starts; LoadUIOnDataReady and OnDataLoadedInUI
            // enable it again.
            EnableDisableComputeButton(false);
            clicked = true;

            PrepareDataMain();
        }

        /// <summary>
        /// Enabled shows lime, disabled shows the system control colour; the link-list toolstrip
        /// follows the same state, so filter and export are blocked while a computation runs.
        /// </summary>
        void EnableDisableComputeButton(bool enabled) {
            Color c
                = enabled
                ? Color.Lime
                : SystemColors.Control;

            btnCompute.SafeSetBackColor(c);
            this.btnCompute.SafeSetEnable(enabled);

            this.tsLinkList.SafeSetEnable(enabled);
        }
         #endregion
        #region grid_CellEnter
        /// <summary>
        /// Entering any cell reports the row's source page as the selected page; rows without a
        /// source page raise nothing.
        /// </summary>
        private void grid_CellEnter(object sender, DataGridViewCellEventArgs e) {
            LinkDescriptor lnk = GetSelectedItem();
            if (lnk != null && lnk.SourcePage != null) {
                var page = lnk.SourcePage;
                OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null));
            }
        }
        #endregion
        #region miCopySourceURL_Click
        /// <summary>
        /// Copies the source page's full URI; nothing happens when no row is current or the link
        /// has no source page.
        /// </summary>
        private void miCopySourceURL_Click(object sender, EventArgs e) {
            LinkDescriptor lnk = GetSelectedItem();
            if (lnk != null && lnk.SourcePage != null)
            {
                var page = lnk.SourcePage;
                var uri = page.GetPageFullUri();
                SafeClipboard.SetText(this, uri.ToString());
            }
        }
        #endregion
        #region miBrowseSourceURL_Click
        private void miBrowseSourceURL_Click(object sender, EventArgs e) {
            var owner = (IWin32Window) this;
            LinkDescriptor lnk = GetSelectedItem();
            if (lnk != null && lnk.SourcePage != null)
            {
                var page = lnk.SourcePage;
                var uri = page.GetPageFullUri();
                BrowserLauncher.Start(uri.ToString(), owner);
            }
        }
        #endregion
        #region miCopyDestinationURL_Click
        /// <summary>
        /// The destination is the link's own Url, so only a missing row needs a check here.
        /// </summary>
        private void miCopyDestinationURL_Click(object sender, EventArgs e) {
            LinkDescriptor lnk = GetSelectedItem();

            if (lnk == null) return;
            var uri = lnk.Url;
            SafeClipboard.SetText(this, uri.ToString());
        }
        #endregion
        #region miBrowseDestinationURL_Click
        private void miBrowseDestinationURL_Click(object sender, EventArgs e) {
            var owner = (IWin32Window) this;
            LinkDescriptor lnk = GetSelectedItem();

            if (lnk == null) return;
            var uri = lnk.Url;
            BrowserLauncher.Start(uri.ToString(), owner);
        }
        #endregion
        #region miShowInCode_Click / miShowInDOM_Click
        private void miShowInCode_Click(object sender, EventArgs e) {
            OnShowInSomewhere(sender, OnShowInCode);
        }

        private void miShowInDOM_Click(object sender, EventArgs e) {
            OnShowInSomewhere(sender, OnShowInDom);            
        }

        /// <summary>
        /// Matches the signature of OnShowInCode and OnShowInDom, so one helper serves both menu
        /// items.
        /// </summary>
        delegate void OnShowInDelegate(object sender, ItemEventArgs<CodeCoord> e);

        /// <summary>
        /// Builds the code coordinates of the current row's link and sends them through the chosen
        /// raise method.
        /// </summary>
        void OnShowInSomewhere (object sender, OnShowInDelegate onShowInDelegate) {
            LinkDescriptor itm = GetSelectedItem();
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(itm);
            onShowInDelegate(sender, new ItemEventArgs<CodeCoord>(codeCoord));
        }
        #endregion
        #region grid_CellMouseDown
        private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indexes are header or row-header clicks, which get no menu.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (e.Button == MouseButtons.Right)
            {
                SetCellContextMenu(e, grid, contextMenuStrip);
            }
        }

        /// <summary>
        /// Makes the right-clicked cell current first, so GetSelectedItem returns that row and not
        /// the previously selected one. Cells in unbound columns get no menu. The menu opens at the
        /// click point: e.X and e.Y are relative to the cell, so a cell with left edge 120 clicked
        /// at X 15 opens at 135.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!grid.Columns[e.ColumnIndex].IsDataBound) return;

            LinkDescriptor sel = GetSelectedItem();
            if (sel == null) return;

            List<ToolStripItem> itms = ChoseMenuItemsForPage(sel);
            SiteTree.SetMenuItemsVisibility(contextMenu, itms);

            Rectangle cellDispRect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(grid, new Point(cellDispRect.Left + e.X, cellDispRect.Top + e.Y));
        }

        /// <summary>
        /// The item argument is not used; every link row gets the same six entries.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(LinkDescriptor item) {
	        return new List<ToolStripItem>() {
		        miCopySourceURL, 
		        miBrowseSourceURL, 
		        miCopyDestinationURL, 
		        miBrowseDestinationURL,
                miShowInCode,
                miShowInDOM 
	        };
        }

        /// <summary>
        /// Reads the current row's bound LinkDescriptor through the grid extension.
        /// </summary>
        private LinkDescriptor GetSelectedItem() {
            return grid.GetCurrentRowItem<LinkDescriptor>();
        }
        #endregion

        #endregion



        #region ShowIn*Source Members

			#region OnShowInXXXX
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe between the
        /// check and the call cannot cause a null call.
        /// </summary>
        protected virtual void OnShowInCode(object sender, ItemEventArgs<CodeCoord> e) {
            EventHandler<ItemEventArgs<CodeCoord>> handler = this.ShowInCode;
            if (handler != null) {
                handler(sender, e);
            }
        }
        
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        protected virtual void OnShowInDom(object sender, ItemEventArgs<CodeCoord> e) {
            EventHandler<ItemEventArgs<CodeCoord>> handler = this.ShowInDom;
            if (handler != null) {
                handler(sender, e);
            }
        }
			#endregion

        #endregion

        #region IPageNodeSelector Members

			#region OnPageNodeSelected
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        protected void OnPageNodeSelected(object sender, CrawledPageEventArgs e) {
            EventHandler<CrawledPageEventArgs> handler = this.PageNodeSelected;
            if (handler != null) {
                handler(sender, e);
            }
        }
			#endregion

        public void SelectNode(CrawledPage page) {
        }

        public void SelectNode(Uri uri) {
        }

		#endregion

        #region ICrawlSessionViewer Members
        public CrawlingSession CrawlSession {
            get { return crawlSession; }
        }

        /// <summary>
        /// Returns null: the form works on pages loaded from the database, not on a running
        /// crawler.
        /// </summary>
        public Spider.ISiteCrawler Crawler {
            get { return null; }
        }

        /// <summary>
        /// The explicit interface members only forward to the public properties.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession {
            get { return this.CrawlSession; }
        }

        Spider.ISiteCrawler ICrawlSessionViewer.Crawler {
            get { return this.Crawler; }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        /// <summary>
        /// Delegate.BeginInvoke runs the handler on a thread-pool thread and accepts only a
        /// single-target delegate, so at most one subscriber may be attached and it must marshal
        /// any UI work itself.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e) {
            EventHandler<CrawlCountsEventArgs> handler = this.CountsComputed;
            if (handler != null) {
                handler.BeginInvoke(this, e, null, null);
            }
        }
        #endregion

        #region grid_CellFormatting

        /// <summary>
        /// Replaces the values of the image columns with icons and sets FormattingApplied, so the
        /// grid shows the Image as is. Headers and rows without a LinkDescriptor are skipped. Each
        /// column check returns after it handles its column, so only one branch runs per cell.
        /// </summary>
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {

            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var row = grid.Rows[e.RowIndex];
            LinkDescriptor lnk = row.DataBoundItem as LinkDescriptor;
            if (lnk == null) return;

            if (e.ColumnIndex == colCanPassPR.Index) {
                if (lnk.CanPassPR) {
                    e.Value = canPassPRIcon;
                } else {
                    e.Value = cannotPassPRIcon;
                }
                e.FormattingApplied = true;
                return;
            }

            // Three states: true, false, and null shown with the gray question mark.
            if (e.ColumnIndex == colDestinationReceivesPR.Index) {
                if (lnk.DestinationReceivesPR != null) {
                    if (lnk.DestinationReceivesPR.Value) {
                        e.Value = dstReceivesYesPRIcon;
                    } else {
                        e.Value = dstReceivesNotPRIcon;
                    }
                } else {
                    e.Value = dstReceivesPrUnknownIcon;
                }
                e.FormattingApplied = true;
                return;                
            }

            if (e.ColumnIndex == colDestinationWastesPR.Index) {

                if (lnk.DestinationWastesPR != null) {
                    if (lnk.DestinationWastesPR.Value) {
                        e.Value = dstWastesYesPRIcon;
                    } else {
                        e.Value = dstWastesNotPRIcon;
                    }
                } else {
                    e.Value = dstWastesPrUnknownIcon;
                }
                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colNoFollow.Index) {
                if (lnk.NoFollow) {
                    e.Value = nofollowIcon;
                } else {
                    e.Value = followIcon;
                }                
                e.FormattingApplied = true;
                return;
            }

            // Only an explicit false shows the warning; null shows the same blank icon as true.
            if (e.ColumnIndex == colSourcePageIndex.Index) {
                if (lnk.SourcePageIndex.HasValue && !lnk.SourcePageIndex.Value) {
                    e.Value = srcPageNoIndexIcon;
                } else {
                    e.Value = srcPageIndexIcon;
                }
                e.FormattingApplied = true;
                return;
            }
            if (e.ColumnIndex == colSourcePageFollow.Index) {
                if (lnk.SourcePageFollow.HasValue && !lnk.SourcePageFollow.Value) {
                    e.Value = srcPageNoFollowIcon;
                } else {
                    e.Value = srcPageFollowIcon;
                }
                e.FormattingApplied = true;
                return;
            }
            if (e.ColumnIndex == colSourceIsCanonical.Index) {
                if (lnk.SourcePageIsCanonical.HasValue && !lnk.SourcePageIsCanonical.Value) {
                    e.Value = srcPageNonCanonicalIcon;
                } else {
                    e.Value = srcPageCanonicalIcon;
                }
                e.FormattingApplied = true;
                return;
            }

            // Destination columns keep null apart from true and false, using the gray question
            // mark.
            if (e.ColumnIndex == colDestinationPageIndex.Index) {
                if (lnk.DestinationPageIndex.HasValue) {
                    if (lnk.DestinationPageIndex.Value) {
                        e.Value = destIndexYesIcon;
                    } else {
						e.Value = destIndexNoIcon;
					}
				} else {
					e.Value = destIndexUnknownIcon;
				}
				e.FormattingApplied = true;
				return;
			}
            if (e.ColumnIndex == colDestinationPageFollow.Index) {
                if (lnk.DestinationPageFollow.HasValue) {
                    if (lnk.DestinationPageFollow.Value) {
                        e.Value = destFollowYesIcon;
                    } else {
						e.Value = destFollowNoIcon;
					}
				} else {
					e.Value = destFollowUnknownIcon;
				}
				e.FormattingApplied = true;
				return;
			}
            if (e.ColumnIndex == colDestinationPageIsCanonical.Index) {
                if (lnk.DestinationPageIsCanonical.HasValue) {
                    if (lnk.DestinationPageIsCanonical.Value) {
						e.Value = dstPageCanonicalIcon;
					} else {
						e.Value = dstPageNonCanonicalIcon;
					}
				} else {
					e.Value = dstPageCanonicalUnknownIcon;
				}
				e.FormattingApplied = true;
				return;
			}
			// The hops column keeps its normal text; only its tooltip is set here, and
			// FormattingApplied is not set, so default formatting still runs.
			if (e.ColumnIndex == colDestinationHopsText.Index) {
				var cell = row.Cells[colDestinationHopsText.Index];
				cell.ToolTipText = lnk.GetDestinationHopsTooltip();
			}
        }
        #endregion
        #region grid_CellContentClick
        /// <summary>
        /// Clicking a line or position link opens the menu with only the show-in-code and
        /// show-in-DOM entries, centred on the cell: a 60 by 22 cell opens the menu 30 and 11
        /// pixels from its corner.
        /// </summary>
        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
            if (e.ColumnIndex == colLine.Index || e.ColumnIndex == colPosition.Index) {
                List<ToolStripItem> itms = new List<ToolStripItem>();

                itms.Add(miShowInCode);
                itms.Add(miShowInDOM);
                SiteTree.SetMenuItemsVisibility(contextMenuStrip, itms);
                
                Rectangle cellDispRect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                contextMenuStrip.Show(grid, new Point(cellDispRect.Left + cell.Size.Width / 2, cellDispRect.Top + cell.Size.Height / 2));
            }
        }
        #endregion
        #region txtLinkUrl_Validating
        /// <summary>
        /// An empty box clears the error and passes validation. An unparsable address sets the
        /// error and cancels, so focus stays in the box. A valid one clears the error and resets
        /// the icon padding to 0.
        /// </summary>
        private void txtLinkUrl_Validating(object sender, CancelEventArgs e) {
            string addressStr = txtUrlToMatch.Text;
            
            
            if (string.IsNullOrEmpty(addressStr))
            {
                this.errorProvider.SetIconPadding(this.txtUrlToMatch, -30);
                this.errorProvider.SetError(this.txtUrlToMatch, null);
                return;
            }

            var uri = UrlHelper.GetUriFromAddressString(addressStr);
            if (uri == null)
            {
                this.errorProvider.SetIconPadding(this.txtUrlToMatch, -30);
                this.errorProvider.SetError(this.txtUrlToMatch, Strings.ValidationMessageInvalidUrl);
                e.Cancel = true;
            }
            else
            {
                this.errorProvider.SetIconPadding(this.txtUrlToMatch, 0);
                this.errorProvider.SetError(this.txtUrlToMatch, null);
                
                return;
            }
        }
        #endregion
        #region tabControl_Selected
        /// <summary>
        /// Each newly shown tab reports its selected page, so the selection listeners follow the
        /// active view.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e) {
            var page = e.TabPage.GetSelectedPage() ;
            OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null)) ;
        }
        #endregion
        #region tabControl_Selecting
        /// <summary>
        /// Tab changes are refused while LoadingData is true, so the user stays on the current tab
        /// until the load ends.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e) {
            e.Cancel = this.LoadingData;
        }
        #endregion

        #region tsMiExportToExcel_Click
        /// <summary>
        /// Both exports work on what the grid currently holds, so the show-what filter limits the
        /// exported rows.
        /// </summary>
        private void tsMiExportToExcel_Click(object sender, EventArgs e) {
            grid.ExportToExcel();
        }
        #endregion
        #region tsMiExportToCSV_Click
        private void tsMiExportToCSV_Click(object sender, EventArgs e) {
            grid.ExportToCsv();
        }
        #endregion

        #region tsBtnShowHideColumns_Click
        private void tsBtnShowHideColumns_Click(object sender, EventArgs e) {
            TheApp.Instance.ShowGridColumnsPicker(grid);
        }
        #endregion
        #region tsCmbShowWhat_SelectedIndexChanged
        /// <summary>
        /// Rebinds only when processEvents is true, so programmatic selection changes do not
        /// trigger a rebind.
        /// </summary>
        private void tsCmbShowWhat_SelectedIndexChanged(object sender, EventArgs e) {
            if (!processEvents) return ;
            BindFilteredList() ;
        }

        public LinksFilterEnum GetListFilter() {
            return tsCmbShowWhat.ComboBox.GetSelectedValue<LinksFilterEnum>();
        }

        /// <summary>
        /// The export context gets a report name built from the localized title and the session;
        /// the grid keeps it for its export commands.
        /// </summary>
        public void SortableBind(List<LinkDescriptor> list) {
            ExportContext exportContext = new ExportContext()
            {
                ReportName = this.CalculateExportName(Strings.ExportLinksInspector, this.crawlSession)

            };

            grid.SortableBind(list, exportContext);
        }

        /// <summary>
        /// With the All filter, the finder's own list is bound without a copy; any other filter
        /// builds a new list with MatchFilter. Before any computation the source is an empty list.
        /// The toolstrip then shows the shown and total counts through Strings.XOutOfYItemsMask.
        /// </summary>
        public void BindFilteredList() {
            LinksFilterEnum filter = GetListFilter();

            List<LinkDescriptor> origList
                = (this.linkFinder != null && this.linkFinder.LinksFound != null)
                ? this.linkFinder.LinksFound
                : new List<LinkDescriptor>();

            List<LinkDescriptor> list;
            if (filter == LinksFilterEnum.All) {
                list = origList;
            } else {
                list = new List<LinkDescriptor>();

                if (origList != null) {
                    foreach (LinkDescriptor descr in origList) {
                        if (MatchFilter(descr, filter)) {
                            list.Add(descr);
                        }
                    }
                }
            }
            SortableBind(list);

            if (list != null && origList != null) {
                string txt = string.Format(
                            CultureInfo.CurrentCulture,
                            Strings.XOutOfYItemsMask,
                            list.Count, origList.Count);
                DisplayShownItemsNumber(txt);

                // When the filter, not the search, emptied the list, the overlay is told not to
                // show, so the empty-result message does not hide the fact that links exist.
                if (list.Count == 0 && origList.Count != 0) {
                    emptyGridC2A.ForceVisibility(false);
                }
            } else {
                this.DisplayShownItemsNumber(string.Empty);
            }
        }


        public void DisplayShownItemsNumber(string txt) {
            this.SafeSetToolStripItemText(tsTxtShown, txt);
        }

        /// <summary>
        /// Decides whether a link passes the filter. Unknown values count as not matching:
        /// DoNotReceivePR needs a link that can pass PR and a destination known not to receive it,
        /// WastePR needs receives and wastes both known and true, and BrokenLink needs IsBroken
        /// known and true.
        /// </summary>
        private static bool MatchFilter(LinkDescriptor descr, LinksFilterEnum filter) {
            switch (filter) {
                case LinksFilterEnum.All :
                    return true;
                case LinksFilterEnum.CanPassPR :
                    return descr.CanPassPR;
                case LinksFilterEnum.DoNotReceivePR :
                    if (descr.CanPassPR) {
                        if (descr.DestinationReceivesPR != null) {
                            return (!descr.DestinationReceivesPR.Value);
                        }
                    }
                    return false ;
                case LinksFilterEnum.WastePR :
                    if (descr.DestinationReceivesPR != null) {
                        if (descr.DestinationReceivesPR.Value) {
                            if (descr.DestinationWastesPR != null) {
                                return (descr.DestinationWastesPR.Value) ;
                            }
                        }
                    }
                    return false;
                case LinksFilterEnum.BrokenLink :
                    if (descr.IsBroken != null) {
                        return descr.IsBroken.Value;
                    }
                    return false;
                default :
                    return false;
            }
        }
        #endregion
        #region miAddSaSourceURL_Click
        /// <summary>
        /// Points the grid's URL provider back at the source page before adding the data, so the
        /// rows are matched by source URL.
        /// </summary>
        private void miAddSaSourceURL_Click(object sender, EventArgs e)
        {

            grid.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => x.SourcePage.GetPageFullUri());
            this.grid.AddGSearchAnalyticsData();
        }
        #endregion
        #region miAddSaDestinationURL_Click
        private void miAddSaDestinationURL_Click(object sender, EventArgs e) {
            // Rows are matched by where the link finally lands, after following any recorded hops.
            grid.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => GetFinalHopUrl(x)) ;
            this.grid.AddGSearchAnalyticsData();
        }

        /// <summary>
        /// Without hops, returns the link's own Url. Otherwise it returns the full URI of the last
        /// hop, so hops A then B give B, and a null last hop gives null.
        /// </summary>
        private Uri GetFinalHopUrl(LinkDescriptor lnk) {
            if (lnk.DestinationHops == null || lnk.DestinationHops.Count == 0) {
                return lnk.Url;
            }
            var retVal = lnk.DestinationHops[lnk.DestinationHops.Count - 1];

            if (retVal != null) {
                return retVal.GetPageFullUri();
            } else {
                return null ;
            }
        }
        #endregion

    }
}
