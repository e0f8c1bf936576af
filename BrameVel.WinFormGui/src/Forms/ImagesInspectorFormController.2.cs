/*
 * Drives an images inspection tab for one crawl session. SetStartingData stores the session.
 * PrepareData loads the session's pages and runs an ImageFinder over them. LoadUIOnDataReady then
 * pushes the finder's lists, dictionaries and distributions into the view's pie charts, suggestion
 * trees and grids, so the finder is the state the two phases share, and each PrepareData run
 * replaces it. The image list is filtered here by MatchFilter, with each descriptor tested in
 * turn. Context-menu commands act on the view's current selection, and the four child suggestion
 * trees route their show-in-code and show-in-DOM events through the same handlers this controller
 * raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Controllers;
using BrameVel.WinFormGui.Controls;
using BrameVel.BL.Images;
using BrameVel.BL.Descriptors;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.BL.Histogram;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Forms.Teaser;
using BrameVel.Spider.Exceptions;
using System.Globalization;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL;
using BrameVel.BL.Links;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.PageStatusCounters;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Controller for the images inspector view. The interfaces let the shell pull histograms,
    /// crawl counts, close decisions and code coordinates from it without knowing the concrete
    /// screen.
    /// </summary>
    public class ImagesInspectorFormController : TabFormController,
        IRunnable,
        IHistogramSource,
        ICrawlSessionViewer,
        IPageNodeSelector,
        IPageImgsFeeder,
        IPageSingleSerpPreviewFeeder,
        IPageDomFeeder,
        IPageHtmlFeeder,
        IShowInCodeSource,
        IShowInDomSource,
        IExportable
    {
        /// <summary>
        /// One signature for both OnShowInCode and OnShowInDom, so OnShowInSomewhere can raise
        /// either event.
        /// </summary>
        public delegate void OnShowInDelegate(object sender, ItemEventArgs<CodeCoord> e);

        #region Fields
        /// <summary>
        /// CloseForm sets this to null, and the progress handler and LoadUIOnDataReady check it
        /// before touching any control.
        /// </summary>
        private IImagesInspectorFormView view;

        /// <summary>
        /// Set by SetStartingData or the CrawlSession setter. When it is null, PrepareData skips
        /// the database load.
        /// </summary>
        private CrawlingSession crawlSession;
        /// <summary>
        /// Null until the first PrepareData run, which is why Abort, the stop handler and the
        /// binding methods test it first.
        /// </summary>
        private ImageFinder imgFinder;
        /// <summary>
        /// Pages loaded for the session; this collection is the input the finder scans.
        /// </summary>
        private ICollection<CrawledPage> pagesList;
        /// <summary>
        /// Page count, reported as Items in CountsComputed and attached to ComputeReportException
        /// when computing fails.
        /// </summary>
        private int totItems;
        /// <summary>
        /// HTTP request total from the page load, reported as Requests in CountsComputed.
        /// </summary>
        private int totHttpRequests;

        /// <summary>
        /// The four suggestion-tree controllers come from the view's tree controls in the
        /// constructor and stay for the controller's lifetime.
        /// </summary>
        private SuggestionTreeImagesController suggTreePagesByImage;

        private SuggestionTreeImagesController suggTreeImagesByDomain;

        private SuggestionTreeImagesController suggTreeImagesByProtocol;

        private SuggestionTreeImagesController suggTreeImagesByStatusCode;

        /// <summary>
        /// Controller of the main image grid; the close questions in CanClose and
        /// AfterUserInteractionCanIBeClosed are delegated to it.
        /// </summary>
        private DataGridViewExController grid;
        #endregion

        #region Constructor
        /// <summary>
        /// Sets up every chart, wires stop handling and subscribes to the child trees. The view
        /// must already hold its tree and grid controls, because their controllers are read here.
        /// </summary>
        public ImagesInspectorFormController(IImagesInspectorFormView view)
            : base(view)
        {
            this.view = view;

            // Each parameter local only holds the object passed to the view; the domain pie gets a
            // title only, so labels come from the chart's defaults.
            PieChartParameters<string, ImgDescriptor> piePagesByImageParams;
            this.view.SetPieImagesByDomainParameters(
                                                     piePagesByImageParams = new PieChartParameters<string, ImgDescriptor>()
                                                                                 {
                                                                                     TitleFunc = () => Strings.ImagesInspector_ImagesByDomain,
                                                                                 });
            this.view.SetPieImagesByDomainChartLegendVisibility(true);

            // Protocol pie, configured the same way as the domain pie.
            PieChartParameters<string, ImgDescriptor> pieImagesByExtensionParams;
            this.view.SetPieImagesByProtocolParameters(
                                                       pieImagesByExtensionParams = new PieChartParameters<string, ImgDescriptor>()
                                                                                        {
                                                                                            TitleFunc = () => Strings.ImagesInspector_ImagesByProtocol,
                                                                                        });
            this.view.SetPieImagesByProtocolChartLegendVisibility(true);

            // Status-code pie with string keys. Each key is parsed back into StatusCodeEnum by the
            // string overload of GetStatusCodeFamilyLabel, so every key must be an enum member
            // name.
            PieChartParameters<string, ImgDescriptor> pieImagesByTakesParams;
            this.view.SetPieImagesByStatusCodeParameters(
                                                         pieImagesByTakesParams = new PieChartParameters<string, ImgDescriptor>()
                                                                                      {
                                                                                          TitleFunc = () => Strings.ImagesInspector_ImagesByStatusCode,
                                                                                          LabelFunc = x => GetStatusCodeFamilyLabel(x),
                                                                                      });
            this.view.SetPieImagesByStatusCodeChartLegendVisibility(true);

            // Pie of pages grouped by image, titled only.
            PieChartParameters<string, ImgDescriptor> piePagesByImagesParams;
            this.view.SetPiePagesByImagesParameters(
                                                    piePagesByImagesParams = new PieChartParameters<string, ImgDescriptor>()
                                                                                 {
                                                                                     TitleFunc = () => Strings.ImagesInspector_PagesByImages,
                                                                                 });
            this.view.SetPiePagesByImagesLegendVisibility(true);

            // Boolean keys: true labels images that have an alt attribute, false labels those
            // without one.
            PieChartParameters<bool, ImgDescriptor> pieImagesByAltPresenceParams;
            this.view.SetPieImagesByAltPresenceParameters(
                                                          pieImagesByAltPresenceParams = new PieChartParameters<bool, ImgDescriptor>()
                                                                                             {
                                                                                                 TitleFunc = () => Strings.ImagesInspector_AltPresence,
                                                                                                 LabelFunc = x => x ? Strings.ImagesInspector_WithAlt : Strings.ImagesInspector_WithoutAlt,
                                                                                             });

            // Same boolean scheme for the title attribute. Neither this pie nor the alt pie gets a
            // legend call, unlike the four pies above.
            PieChartParameters<bool, ImgDescriptor> pieImagesByTitlePresenceParams;
            this.view.SetPieImagesByTitlePresenceParameters(
                                                            pieImagesByTitlePresenceParams = new PieChartParameters<bool, ImgDescriptor>()
                                                                                                 {
                                                                                                     TitleFunc = () => Strings.ImagesInspector_TitlePresence,
                                                                                                     LabelFunc = x => x ? Strings.ImagesInspector_WithTitle : Strings.ImagesInspector_WithoutTitle,
                                                                                                 });
            // Lets the shell offer a stop action. The handler below forwards the stop to the
            // current finder.
            CanStopProcessing = true;
            ProcessingStopped += (s, e) =>
                                     {
                                         // A stop can arrive before PrepareData has created a
                                         // finder, so the stop is ignored in that case.
                                         if (imgFinder != null)
                                         {
                                             imgFinder.StopProcessing();
                                         }
                                     };

            // The tree controllers are read from the view rather than built here, so the view owns
            // the tree controls.
            suggTreePagesByImage = view.GetSuggTreePagesByImage().ItsController;
            suggTreeImagesByDomain = view.GetSuggTreeImagesByDomain().ItsController;
            suggTreeImagesByProtocol = view.GetSuggTreeImagesByProtocol().ItsController;
            suggTreeImagesByStatusCode = view.GetSuggTreeImagesByStatusCode().ItsController;

            // Child show-in requests are relayed through this controller's own events, so outside
            // listeners subscribe in one place.
            suggTreePagesByImage.ShowInCode += OnShowInCode;
            suggTreeImagesByDomain.ShowInCode += OnShowInCode;
            suggTreeImagesByProtocol.ShowInCode += OnShowInCode;
            suggTreeImagesByStatusCode.ShowInCode += OnShowInCode;

            suggTreePagesByImage.ShowInDom += OnShowInDom;
            suggTreeImagesByDomain.ShowInDom += OnShowInDom;
            suggTreeImagesByProtocol.ShowInDom += OnShowInDom;
            suggTreeImagesByStatusCode.ShowInDom += OnShowInDom;

            // The grid controller is kept only for the close decisions further down.
            grid = view.GetDataGridViewExView().Controller;
        }
        #endregion



        #region FormController members

        /// <summary>
        /// Asks the edition mediator on every read, so the answer follows the current edition
        /// without caching.
        /// </summary>
        public bool UserCanSeeDetailTabs
        {
            get
            {
                IEditionMediator editionMediator = IocContainer.GetEditionMediator();
                return editionMediator.CanInspectImages;
            }
        }

        /// <summary>
        /// Requests the teaser for the image inspection command, with the not-available warning
        /// turned on.
        /// </summary>
        public void InvokePromo()
        {
            TeaserCommandOption teaserOption = new TeaserCommandOption()
                                                   {
                                                       Command = CommandType.ImagesInspection,
                                                       ShowNotAvailableWarning = true
                                                   };
            CommandEventArgs comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null)
                                           {
                                               TeaserOptions = teaserOption
                                           };
            // The command is queued through the view's InvokeAsync instead of running inline.
            view.InvokeAsync(() => TheApp.Instance.Commands.Invoke(comArgs));
        }

        #endregion

        #region TabFormController implementation
        /// <summary>
        /// The data must be a CrawlingSession; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override void SetStartingData(object data)
        {
            CrawlingSession sess = (CrawlingSession)data;
            crawlSession = sess;
            
            // BaseUri wins over DomainLinkedTo. When both are empty, the grid's preferred-site
            // property is left unchanged.
            if (!String.IsNullOrEmpty(crawlSession.BaseUri))
            {
                view.SetGridGwtPreferredSiteProperty(crawlSession.BaseUri);
            }
            else if (!String.IsNullOrEmpty(crawlSession.DomainLinkedTo))
            {
                view.SetGridGwtPreferredSiteProperty(crawlSession.DomainLinkedTo);
            }

            // Called last, so the session and preferred site are already in place when the base
            // class acts on the data.
            base.SetStartingData(data);
        }

        /// <summary>
        /// Order matters: load pages, create and subscribe the finder, raise DataProcessing,
        /// compute, raise DataProcessed in finally, and only then call the base.
        /// </summary>
        protected override void PrepareData()
        {
            // With no session, pagesList, totItems and totHttpRequests keep their previous values,
            // and the old pagesList is still handed to the finder.
            if (crawlSession != null)
            {
                SessionData sessionData = LoadSessionPagesFromDB(crawlSession);
                pagesList = sessionData.EditionFilteredPagesList;
                totItems = pagesList.Count;
                totHttpRequests = sessionData.TotHttpRequests;
            }

            // A fresh finder per run discards results from any earlier run before the new
            // computation starts.
            imgFinder = new ImageFinder();
            // Removing before adding attaches the progress handler exactly once, even if this code
            // runs again on the same finder.
            imgFinder.PercentageChanged -= imgFinder_PercentageChanged;
            imgFinder.PercentageChanged += imgFinder_PercentageChanged;
            // Switches the base class to the computed processing events raised around Compute
            // below.
            UseComputedProcessingEvents = true;
            try
            {
                try
                {
                    // Raised before the long computation so the UI can show progress; the finally
                    // block pairs it with DataProcessed even when Compute throws.
                    OnDataProcessing(EventArgs.Empty);
                    // Each computation gets its own page contents buffer, built with a null
                    // argument.
                    PageContentsBuffer pageContentsBuffer = new PageContentsBuffer(null);
                    imgFinder.Compute(pagesList, pageContentsBuffer);
                }
                catch (Exception ex)
                {
                    // Any failure is wrapped with the session's base URI and page count, so the
                    // report carries context, and then rethrown.
                    throw new ComputeReportException(ex) { BaseUri = crawlSession.BaseUri, TotPages = totItems };
                }
            }
            finally
            {
                // Runs on both success and failure, so listeners waiting on DataProcessed are
                // always released.
                OnDataProcessed(EventArgs.Empty);
            }
            // Reached only when Compute succeeded, because a failure leaves the method through the
            // rethrow.
            base.PrepareData();
        }

        /// <summary>
        /// Forwards progress to the shared percentage handler and updates the live image counter
        /// with the tags found so far.
        /// </summary>
        void imgFinder_PercentageChanged(object sender, ImageFinderProgressionEventArgs e)
        {
            Processing_PercentageChanged(sender, e);
            // The view is copied to a local first, because CloseForm can null the field while the
            // finder is still reporting.
            var currentView = view;
            if (currentView == null) return; //closed behind our back
            currentView.SetImgsCountText(e.ImgTagsFoundCount.ToString());
        }

        /// <summary>
        /// Does nothing when no computation has started yet.
        /// </summary>
        public void Abort()
        {
            if (imgFinder != null)
            {
                imgFinder.Abort();
            }
        }

        protected override void LoadUIOnDataReady()
        {
            // The form may have been closed or disposed while data was computing in the
            // background.
            if ((view == null) || (view.IsFormDisposed))
            {
                return;
            }
            // An aborted run leaves every control unbound.
            if (view.Aborted)
            {
                return;
            }

            // The filtered image list is bound first with the view's current filter, then the
            // unique-image list.
            BindFilteredList();
            BindImgResList();

            // Texts are passed as functions, so labels resolve when shown, in the current UI
            // language.
            Func<string> imgsByPageDupValTitleFunc = () => Strings.ImagesInspector_ColGroupPagesByImage;
            Func<string> imgsByDomainDupValTitleFunc = () => Strings.ImagesInspector_ColGroupImagesByDomain;
            Func<string> imgsByProtocolDupValTitleFunc = () => Strings.ImagesInspector_ColGroupImagesByProtocol;
            Func<string> imgsByStatusCodeDupValTitleFunc = () => Strings.ImagesInspector_ColGroupImagesByStatusCode;

            view.SetDupValueNameForPagesByImage(imgsByPageDupValTitleFunc);
            view.SetDupValueNameForImagesByDomain(imgsByDomainDupValTitleFunc);
            view.SetDupValueNameForImagesByProtocol(imgsByProtocolDupValTitleFunc);
            view.SetDupValueNameForImagesByStatusCode(imgsByStatusCodeDupValTitleFunc);

            Func<string> groupsByDomainLabelFunc = () => Strings.ImagesInspector_GroupLabelImagesByDomain;
            Func<string> groupsByProtocolLabelFunc = () => Strings.ImagesInspector_GroupLabelImagesByProtocol;
            Func<string> groupsByStatusCodeLabelFunc = () => Strings.ImagesInspector_GroupLabelImagesByStatusCode;

            view.SetGroupLabelTextImagesByDomainFunc(groupsByDomainLabelFunc);
            view.SetGroupLabelTextImagesByProtocolFunc(groupsByProtocolLabelFunc);
            view.SetGroupLabelTextImagesByStatusCodeFunc(groupsByStatusCodeLabelFunc);

            // The sub-column shows the resolved absolute URL when there is one, otherwise the raw
            // src text, such as an embedded data URI.
            Func<ImgDescriptor, string> subColValueFunc = x => x.Url != null ? x.Url.ToString() : x.Src;

            view.SetSubColValueFuncImagesByDomain(subColValueFunc);
            view.SetSubColValueFuncImagesByProtocol(subColValueFunc);
            view.SetSubColValueFuncImagesByStatusCode(subColValueFunc);

            // The total number of image tags is the denominator that every dictionary view uses
            // for its shares.
            int totImageResults = imgFinder.ImagesFound.Count;

            view.SetDictionaryPagesByImage(imgFinder.DicPagesByImage, totImageResults);
            view.SetDictionaryImagesByDomain(imgFinder.DicImagesByDomain, totImageResults);
            view.SetDictionaryImagesByProtocol(imgFinder.DicImagesByProtocol, totImageResults);
            view.SetDictionaryImagesByStatusCode(imgFinder.DicImagesByStatusCode, totImageResults);

            // Each distribution feeds the breakdown pie of the same name configured in the
            // constructor.
            view.SetDistributionBreakdownPagesByImages(imgFinder.DistributionPagesByImage);
            view.SetDistributionBreakdownImagesByDomain(imgFinder.DistributionImagesByDomain);
            view.SetDistributionBreakdownImagesByProtocol(imgFinder.DistributionImagesByProtocol);
            view.SetDistributionBreakdownImagesByStatusCode(imgFinder.DistributionImagesByStatusCode);
            view.SetDistributionBreakdownAltPresence(imgFinder.DistributionImagesByAltPresence);
            view.SetDistributionBreakdownTitlePresence(imgFinder.DistributionImagesByTitlePresence);

            // Charts are redrawn once, after every breakdown has been set.
            view.UpdateGraphs();
            view.ShowSummaryCharts();

            // Update the counter for images found.
            view.SetImgsCountText(totImageResults.ToString());

            // Notify the parent view about the counts
            CrawlCountsEventArgs crawlCountsArgs = new CrawlCountsEventArgs()
                                                       {
                                                           Items = totItems,
                                                           Requests = totHttpRequests,
                                                           Pages = crawlSession.FetchedUrls
                                                       };
            // Items is the loaded page count, while Pages is the session's fetched URL count, so
            // the two can differ.
            OnCountsComputed(crawlCountsArgs);

            // The finder's bucket collection is published to histogram listeners through
            // HistographSourceChanged.
            HistoBucketCollection<CrawledPage> buckets = imgFinder.BucketsCollKB;
            ItemEventArgs<HistoBucketCollection<CrawledPage>> changeSourceArgs =
                                                                       new ItemEventArgs
                                                                           <HistoBucketCollection<CrawledPage>>(buckets);

            OnHistographSourceChanged(this, changeSourceArgs);

            base.LoadUIOnDataReady();
        }
        #endregion

        /// <summary>
        /// Only image descriptors qualify, and the decision is delegated to the page that contains
        /// the image.
        /// </summary>
        public bool EligibleForMozscapeData(object item)
        {
            ImgDescriptor descr = item as ImgDescriptor;
            if (descr == null)
            {
                return false;
            }
            return ViewTabularFormController.IsEligibleForMozscapeData(descr.SourcePage);
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and throws ArgumentException for a name that is not a
        /// StatusCodeEnum member. For example, the key "_4xx" becomes StatusCodeEnum._4xx and then
        /// the 4xx label.
        /// </summary>
        private string GetStatusCodeFamilyLabel(string statusString)
        {
            StatusCodeEnum statusCode = (StatusCodeEnum)Enum.Parse(typeof(StatusCodeEnum), statusString);
            return GetStatusCodeFamilyLabel(statusCode);
        }

        /// <summary>
        /// Maps each status family to its localized label; any value without a case falls back to
        /// its enum name.
        /// </summary>
        public static string GetStatusCodeFamilyLabel(StatusCodeEnum code)
        {
            switch (code)
            {
                case StatusCodeEnum.NotCrawled:
                    return Strings.StatusCounters_NotCrawled;
                case StatusCodeEnum.OtherStatus:
                    return Strings.StatusCounters_Others;
                case StatusCodeEnum._2xx:
                    return Strings.StatusCounters_2xx;
                case StatusCodeEnum._3xx:
                    return Strings.StatusCounters_3xx;
                case StatusCodeEnum._4xx:
                    return Strings.StatusCounters_4xx;
                case StatusCodeEnum._5xx:
                    return Strings.StatusCounters_5xx;
            }
            return code.ToString();
        }

        /// <summary>
        /// Public so the view can call it again whenever the user picks another filter. It rebuilds
        /// the shown list from the finder's full image list on every call.
        /// </summary>
        public void BindFilteredList()
        {
            ImgsFilterEnum filter = view.GetListFilter();
            List<ImgDescriptor> shownImgsList = imgFinder != null && imgFinder.ImagesFound != null ? imgFinder.ImagesFound : new List<ImgDescriptor>();
            List<ImgDescriptor> filteredImgsList;
            // With All, the finder's own list is bound as it is, without a copy.
            if (filter == ImgsFilterEnum.All)
            {
                filteredImgsList = shownImgsList;
            }
            else
            {
                filteredImgsList = new List<ImgDescriptor>();
                if (shownImgsList != null)
                {
                    foreach (ImgDescriptor descr in shownImgsList)
                    {
                        if (MatchFilter(descr, filter))
                        {
                            filteredImgsList.Add(descr);
                        }
                    }
                }
            }
            // Binds before the count text is updated, so the grid and the "X out of Y" label
            // describe the same list.
            SortableBind(filteredImgsList);
            if ((filteredImgsList != null) && (shownImgsList != null))
            {
                // Example: 40 images in all and 12 passing the no-alt filter fill the mask with 12
                // and 40.
                string numberOfShownItems = string.Format(CultureInfo.CurrentCulture, Strings.XOutOfYItemsMask, 
                                                          filteredImgsList.Count, shownImgsList.Count);
                view.DisplayShownItemsNumber(numberOfShownItems);
            }
            else
            {
                view.DisplayShownItemsNumber(string.Empty);
            }
        }

        /// <summary>
        /// Decides whether one descriptor passes the given filter. Any filter without a case here
        /// matches nothing.
        /// </summary>
        private static bool MatchFilter(ImgDescriptor descr, ImgsFilterEnum filter)
        {
            switch (filter)
            {
                // All passes every descriptor.
                case ImgsFilterEnum.All:
                    return true;
                // A null alt and an empty alt both count as missing.
                case ImgsFilterEnum.NoAlt:
                    return String.IsNullOrEmpty(descr.Alt);
                // Images with no status, a status of 0 or below, or no typed status never match;
                // only a known status that is not OK-like does.
                case ImgsFilterEnum.PointingToHttpIssue:
                {
                    if ((descr.ImageStatusCodeInt != null) && (descr.ImageStatusCodeInt > 0) && (descr.ImageStatusCode != null))
                    {
                        return !HttpFetcher.IsOKLikeResponse(descr.ImageStatusCode.Value);
                    }
                    return false;
                }
                // Matches when either dimension attribute is missing, even if the other one is
                // present.
                case ImgsFilterEnum.NoWidthHeight:
                {
                    return (descr.Width == null) || (descr.Height == null);
                }
                // Compares the tag's width and height with those recorded on the crawled image
                // item. A tag with neither dimension, or an item with neither, is never reported.
                case ImgsFilterEnum.NonMatchingWidthHeight:
                {
                    if (descr.Width == null && descr.Height == null)
                    {
                        return false;
                    }

                    // Without a resource or its crawled item there is nothing to compare against,
                    // so the image does not match.
                    ImageResource resource = descr.ImgResource;
                    if (resource == null)
                    {
                        return false;
                    }
                    CrawledPage page = resource.ImageItem;
                    if (page == null)
                    {
                        return false;
                    }
                    if (page.Width == null && page.Height == null)
                    {
                        return false;
                    }
                    // Nullable comparison: with a tag of 100×50 and an item of 100×60, the heights
                    // differ and this returns true. A tag of 100 with no height against 100×60
                    // also returns true, because null differs from 60.
                    if ((descr.Width != page.Width) || (descr.Height != page.Height))
                    {
                        return true;
                    }
                    return false;
                }
                // Needs both the image address and the containing page's address. The result is
                // whatever the exclude-domain strategy built from the page address answers for the
                // image address.
                case ImgsFilterEnum.ExternalImages:
                {
                    if (descr.Url == null)
                    {
                        return false;
                    }

                    if (descr.SourceUrl == null)
                    {
                        return false;
                    }
                    LinkMatchStrategyDomain excludeOthers = new LinkMatchStrategyExcludeDomain(descr.SourceUrl);
                    return excludeOthers.Matches(descr.Url);
                }
            }

            // Reached only for filter values without a case above.
            return false;
        }

        /// <summary>
        /// Binds the deduplicated image resources, or an empty list when the finder has none.
        /// </summary>
        private void BindImgResList()
        {
            List<ImageResource> imgResList = (imgFinder != null) && (imgFinder.UniqueImages != null)
                                              ? imgFinder.UniqueImages
                                              : new List<ImageResource>();
            view.BindImgResources(imgResList);
        }

        /// <summary>
        /// The export name is derived from the session, so exported files name the crawl they came
        /// from.
        /// </summary>
        private void SortableBind(List<ImgDescriptor> list)
        {
            ExportContext ctx = new ExportContext()
                                    {
                                        ReportName =
                                            ExportableMixin.CalculateExportName(this, Strings.ExportImagesInspector,
                                                                crawlSession)
                                    };
            view.BindList(list, ctx);
        }

        /// <summary>
        /// Returns null for no selection and for an image with no resolved URL that is not
        /// embedded.
        /// </summary>
        public CrawledPage GetDestinationItem(ImgDescriptor img)
        {
            if (img == null)
            {
                return null;
            }
            Uri uri = img.Url;
            if (uri == null)
            {
                // An embedded image has no URL to look up, so a placeholder page built from the
                // src text stands in, tied to the current session.
                if (img.Embedded)
                {
                    CrawledPage dummyPage = new DataUriDummyPage(img.Src);
                    dummyPage.Session = crawlSession;
                    return dummyPage;
                }
                else
                {
                    return null;
                }
            }
            ImageResource resource;
            // Looks the resolved URL up in the finder's resource map. ImageItem is the crawled
            // item for the image itself, not the page that shows it.
            if (imgFinder.DicImgResources.TryGetValue(uri, out resource))
            {
                return resource.ImageItem;
            }
            return null;
        }

        /// <summary>
        /// Keeps at most 40 characters of the raw src. Example: a 100-character data URI becomes
        /// its first 40 characters plus " [...]", 46 in all; 40 or fewer pass unchanged.
        /// </summary>
        public string GetEmbeddedImageTruncatedText(ImgDescriptor link)
        {
            if (link == null)
            {
                return String.Empty;
            }
            if (link.Src == null)
            {
                return String.Empty;
            }

            int cutLength = 40;
            if (link.Src.Length <= cutLength)
            {
                return link.Src;
            }
            else
            {
                return link.Src.Substring(0, cutLength) + " [...]";
            }
        }

        /// <summary>
        /// Copies the address of the page containing the image, not the image address.
        /// </summary>
        public void CopyPageURL()
        {
            ImgDescriptor descr = view.GetSelectedItem();
            if (descr != null && descr.SourcePage != null)
            {
                Uri uri = descr.SourceUrl;
                view.CopyToClipboard(uri.ToString());
            }
        }

        /// <summary>
        /// Opens the containing page in the browser, passing the owner window handle to
        /// BrowserLauncher.
        /// </summary>
        public void BrowsePageURL(IntPtr handle)
        {
            ImgDescriptor descr = view.GetSelectedItem();
            if (descr != null && descr.SourcePage != null)
            {
                Uri uri = descr.SourceUrl;
                BrowserLauncher.Start(uri.ToString(), handle);
            }
        }

        /// <summary>
        /// With no selection the clipboard is left untouched; an image without a resolved URL
        /// copies an empty string.
        /// </summary>
        public void CopyImageURL()
        {
            ImgDescriptor descr = view.GetSelectedItem();
            if (descr == null)
            {
                return;
            }

            Uri uri = descr.Url;
            string url = uri == null ? String.Empty : uri.ToString();
            view.CopyToClipboard(url);
        }

        /// <summary>
        /// Only resolved URLs are opened; embedded images are skipped silently.
        /// </summary>
        public void BrowseImageURL(IntPtr handle)
        {
            ImgDescriptor descr = view.GetSelectedItem();
            if (descr == null)
            {
                return;
            }

            Uri uri = descr.Url;
            if (uri != null)
            {
                BrowserLauncher.Start(uri.ToString(), handle);
            }
        }

        /// <summary>
        /// Same as CopyImageURL, but reads the selection of the unique-image list.
        /// </summary>
        public void CopyImageURL_ImgRes()
        {
            ImageResource resource = view.GetSelectedImageResource();
            if (resource == null)
            {
                return;
            }
            Uri uri = resource.Url;
            string url = uri == null ? String.Empty : uri.ToString();
            view.CopyToClipboard(url);
        }

        /// <summary>
        /// Same as BrowseImageURL, but for the unique-image list's selection.
        /// </summary>
        public void BrowseImageURL_ImgRes(IntPtr handle)
        {
            ImageResource resource = view.GetSelectedImageResource();
            if (resource == null)
            {
                return;
            }
            Uri uri = resource.Url;
            if (uri != null)
            {
                BrowserLauncher.Start(uri.ToString(), handle);
            }
        }

        /// <summary>
        /// Both show-in commands share one path and differ only in which event is raised.
        /// </summary>
        public void DoShowInCode(object sender)
        {
            OnShowInSomewhere(sender, OnShowInCode);
        }

        public void DoShowInDom(object sender)
        {
            OnShowInSomewhere(sender, OnShowInDom);
        }

        /// <summary>
        /// The view first selects the current row or cell; without that, the selected descriptor
        /// read next would not reflect what the user pointed at.
        /// </summary>
        private void OnShowInSomewhere(object sender, OnShowInDelegate onShowInDelegate)
        {
            // Select current row or cell, otherwise the ShowInCode/Dom operation
            // will have no effect.
            //
            view.SelectCurrentSource();
            ImgDescriptor item = view.GetSelectedItem();
            // Converts the selected descriptor into code coordinates for the code or DOM viewers.
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(item);
            ItemEventArgs<CodeCoord> args = new ItemEventArgs<CodeCoord>(codeCoord);
            onShowInDelegate(sender, args);
        }
        #region IHistogramSource implementation
        /// <summary>
        /// Raised from LoadUIOnDataReady with the finder's buckets for histogram consumers.
        /// </summary>
        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

        public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            // The handler is copied to a local so an unsubscribe between the check and the call
            // cannot null it.
            EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> theEvent = HistographSourceChanged;
            if (theEvent != null)
            {
                theEvent(sender, e);
            }
        }
        #endregion

        #region IShowInCodeSource implementation
        /// <summary>
        /// Also subscribed to the four suggestion trees, so their requests reach outside listeners
        /// with the same sender and arguments.
        /// </summary>
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        protected virtual void OnShowInCode(object sender, ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> theEvent = ShowInCode;
            if (theEvent != null)
            {
                theEvent(sender, e);
            }
        }
        #endregion

        #region IShowInDomSource implementation
        /// <summary>
        /// DOM counterpart of ShowInCode, wired to the same child trees.
        /// </summary>
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        protected virtual void OnShowInDom(object sender, ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> theEvent = ShowInDom;
            if (theEvent != null)
            {
                theEvent(sender, e);
            }
        }
        #endregion

        #region IPageNodeSelectorInterface implementation
        /// <summary>
        /// OnPageNodeSelected relays page selection to subscribers without changing the arguments.
        /// </summary>
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> theEvent = PageNodeSelected;
            if (theEvent != null)
            {
                theEvent(sender, e);
            }
        }

        /// <summary>
        /// Node selection requests from the shell have no effect on this screen.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
            
        }

        public void SelectNode(Uri uri)
        {
            
        }
        #endregion

        #region ICrawlSessionViewer implementation

        /// <summary>
        /// The setter replaces the session without recomputing; data is rebuilt only on the next
        /// PrepareData.
        /// </summary>
        public CrawlingSession CrawlSession
        {
            get
            {
                return crawlSession;
            }
            set
            {
                crawlSession = value;
            }
        }

        /// <summary>
        /// Returns null, so callers get no crawler from this screen.
        /// </summary>
        public BrameVel.Spider.ISiteCrawler Crawler
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Explicit interface members forward to the public properties, so both views of the object
        /// agree.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get
            {
                return CrawlSession;
            }
        }
        BrameVel.Spider.ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get
            {
                return Crawler;
            }
        }
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        #endregion

        #region ICountsViewer implementation
        /// <summary>
        /// Raised once per LoadUIOnDataReady with the item, request and page counts.
        /// </summary>
        public  event EventHandler<CrawlCountsEventArgs> CountsComputed;

        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> ev = CountsComputed;
            if (ev != null)
            {
                // BeginInvoke runs the handlers asynchronously on a thread-pool thread, so
                // subscribers must move any UI work back to the UI thread themselves.
                ev.BeginInvoke(this, e, null, null);
            }
        }
        #endregion

        #region IRunnable implementation

        /// <summary>
        /// Closing is decided entirely by the image grid, reached through its IRunnable
        /// implementation.
        /// </summary>
        public bool CanClose
        {
            get { return ((IRunnable)grid).CanClose; }
        }

        /// <summary>
        /// Also delegated to the grid, which may involve asking the user.
        /// </summary>
        public bool AfterUserInteractionCanIBeClosed()
        {
            return ((IRunnable)grid).AfterUserInteractionCanIBeClosed();
        }

        /// <summary>
        /// Order matters: close and dispose the form, drop the view reference, then dispose the
        /// controller; a later LoadUIOnDataReady or progress callback then sees the null view and
        /// returns.
        /// </summary>
        public void CloseForm()
        {
            view.CloseForm();
            view.DisposeForm();
            view = null;
            Dispose(true);
        }

        /// <summary>
        /// Nothing to do after closing; CloseForm has already released the view.
        /// </summary>
        public void OnFormClosed()
        {
        }
        #endregion
    }
}
