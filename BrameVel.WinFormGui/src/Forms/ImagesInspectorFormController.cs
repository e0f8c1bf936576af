/*
 * Drives the images inspection screen for one crawl session. It loads the session's pages, runs an
 * ImageFinder over them in the background, and then feeds the finder's results into the view's pie
 * charts, suggestion trees, filter bar chart, image list and unique-image list. SetStartingData
 * must supply the session before PrepareData runs. PrepareData fills the finder and
 * LoadUIOnDataReady reads it, so the finder is the state the two phases share. Context-menu
 * commands read the view's current selection to copy or open page and image addresses, open the
 * compression dialog, or raise show-in-code and show-in-DOM events; the child suggestion trees
 * route those same events through this controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.CompilerServices;

using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.EditionMediators;

using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;

using BrameVel.BL;
using BrameVel.BL.Links;
using BrameVel.BL.Images;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Histogram;


using HtmlAgilityPack;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.DB;
using System.CodeDom;
using StatusCodeEnum = BrameVel.Spider.DB.PageStatusCounters.StatusCodeEnum;

namespace BrameVel.WinFormGui.Forms
{   
    /// <summary>
    /// Controller behind the images inspector view. The many interfaces let the surrounding shell
    /// pull histograms, crawl counts, close decisions and code coordinates from it without knowing
    /// the concrete screen.
    /// </summary>
    public class ImagesInspectorFormController : TabFormController,
        ICloseController,
        IRunnable,
        IExportable,
        IHistogramSource,
        ICrawlSessionViewer,
        IPageNodeSelector,
        IPageImgsFeeder,
        IPageSingleSerpPreviewFeeder,
        IPageDomFeeder,
        IPageHtmlFeeder,
        IShowInCodeSource,
        IShowInDomSource
    {
        #region Vars
        
        /// <summary>
        /// Set to null by CloseForm, which is why LoadUIOnDataReady checks it before touching any
        /// control.
        /// </summary>
        private IImagesInspectorFormView view;

        /// <summary>
        /// Assigned by SetStartingData or the CrawlSession setter. When it is null, PrepareData
        /// skips loading pages from the database.
        /// </summary>
        private CrawlingSession crawlSession;

        /// <summary>
        /// A fresh finder is created on every PrepareData run. It is null before the first run, so
        /// Abort and the stop handler check it first.
        /// </summary>
        private ImageFinder imgFinder;
        /// <summary>
        /// Edition-filtered pages loaded for the session; this is the input the finder scans for
        /// images.
        /// </summary>
        private ICollection<CrawledPage> pagesList;
        /// <summary>
        /// Page count, reported as Items in CountsComputed and attached to the report exception
        /// when computing fails.
        /// </summary>
        private int totItems;
        /// <summary>
        /// HTTP request total from the page load, reported as Requests in CountsComputed.
        /// </summary>
        private int totHttpRequests;

        #endregion

        #region Controllers for children
        /// <summary>
        /// Child controllers are taken from the view's trees in the constructor and live as long as
        /// this controller.
        /// </summary>
        private SuggestionTreeImagesController<string> suggTreePagesByImage;
        private SuggestionTreeImagesController<string> suggTreeImagesByDomain;
        private SuggestionTreeImagesController<string> suggTreeImagesByProtocol;
        private SuggestionTreeImagesController<StatusCodeEnum> suggTreeImagesByStatusCode;
        /// <summary>
        /// The grid controller answers the close questions in CanClose and
        /// AfterUserInteractionCanIBeClosed.
        /// </summary>
        private DataGridViewExController grid;
        #endregion

        #region Constructors
        /// <summary>
        /// It builds a new ImagesInspectorFormController instance
        /// </summary>
        /// <param name="view">The view for this controller</param>
        public ImagesInspectorFormController(IImagesInspectorFormView view)
            : base(view)
        {
            // The view is stored before any Set call below, because all chart setup goes through
            // it.
            this.view = view;

            //Set up controls (triggers default pie chart properties initialization 
            var optCategoryDomain = new PieChartParameters<string, ImgDescriptor>
            {
                TitleFunc = () => Strings.ImagesInspector_ImagesByDomain,
            };
            // Only a title is given here, so slice labels and colours come from the chart's
            // defaults.
            this.view.SetPieImagesByDomainParameters(optCategoryDomain);
            this.view.SetPieImagesByDomainChartLegendVisibility(true);

            // Same setup as the domain pie, for the protocol split of images.
            var optCategoryProtocol = new PieChartParameters<string, ImgDescriptor>
            {
                TitleFunc = () => Strings.ImagesInspector_ImagesByProtocol,
            };
            this.view.SetPieImagesByProtocolParameters(optCategoryProtocol);
            this.view.SetPieImagesByProtocolChartLegendVisibility(true);

            //Set "Images by Status code" chart parameters
            var optCategoryCode = new PieChartParameters<StatusCodeEnum, ImgDescriptor>
            {
                TitleFunc = () => Strings.ImagesInspector_ImagesByStatusCode,
                LabelFunc = x => GetStatusCodeFamilyLabel(x),
                SliceColors = new Dictionary<StatusCodeEnum, UIColor>
                        {
                            { StatusCodeEnum.Code_2xx, UIColor.Green },
                            { StatusCodeEnum.Code_3xx, UIColor.Blue },
                            { StatusCodeEnum.Code_4xx, UIColor.Red },
                            { StatusCodeEnum.Code_5xx, UIColor.Orange },
                            { StatusCodeEnum.Code_non_standard, UIColor.Gray },
                            { StatusCodeEnum.Not_yet_crawled, UIColor.LightGray }
                        }
            };
            // Legend stays visible so the status-family labels can be read next to the slices.
            this.view.SetPieImagesByStatusCodeParameters(optCategoryCode);
            this.view.SetPieImagesByStatusCodeChartLegendVisibility(true);


            //Set "Pages by images" chart parameters
            var optCategoryPagesByImgs = new PieChartParameters<string, ImgDescriptor>
            {
                TitleFunc = () => Strings.ImagesInspector_PagesByImages,
            };
            // Pie of pages grouped by image, titled only; labels use the chart defaults.
            this.view.SetPiePagesByImagesParameters(optCategoryPagesByImgs);
            this.view.SetPiePagesByImagesLegendVisibility(true);

            // Boolean keys: true means the image has an alt attribute (green) and false means it
            // lacks one (red).
            var optAltPresence = new PieChartParameters<Boolean, ImgDescriptor>
            {
                TitleFunc = () => Strings.ImagesInspector_AltPresence,
                LabelFunc = x => x ? Strings.ImagesInspector_WithAlt : Strings.ImagesInspector_WithoutAlt,
                SliceColors = new Dictionary<Boolean, UIColor>
                            {
                                { false, UIColor.Red },
                                { true, UIColor.Green }
                            }
            };
            // The alt and title pies get no legend call, unlike the four pies above.
            this.view.SetPieImagesByAltPresenceParameters(optAltPresence);

            // Title presence uses yellow rather than red for missing, so it reads as a milder
            // issue than a missing alt.
            var optTitlePresence = new PieChartParameters<Boolean, ImgDescriptor>
            {
                TitleFunc = () => Strings.ImagesInspector_TitlePresence,
                LabelFunc = x => x ? Strings.ImagesInspector_WithTitle : Strings.ImagesInspector_WithoutTitle,
                SliceColors = new Dictionary<Boolean, UIColor>
                            {
                                { false, UIColor.Yellow },
                                { true, UIColor.Green }
                            }
            };
            this.view.SetPieImagesByTitlePresenceParameters(optTitlePresence);

            // Lets the shell offer a stop action; stopping is forwarded to the finder by the
            // handler below.
            this.CanStopProcessing = true;
            this.ProcessingStopped += (s, e) =>
            {
                // A stop can be requested before PrepareData has created a finder, hence the null
                // check.
                if (imgFinder != null) imgFinder.StopProcessing();
            };

            //Set controllers for children
            this.suggTreePagesByImage = view.GetSuggTreePagesByImage().ItsController;
            // Each tree's controller is read from the view rather than built here, so the view
            // owns the tree controls.
            this.suggTreeImagesByDomain = view.GetSuggTreeImagesByDomain().ItsController;
            this.suggTreeImagesByProtocol = view.GetSuggTreeImagesByProtocol().ItsController;
            this.suggTreeImagesByStatusCode = view.GetSuggTreeImagesByStatusCode().ItsController;

            //wire child events to this
            this.suggTreePagesByImage.ShowInCode += this.OnShowInCode;
            this.suggTreePagesByImage.ShowInDom += this.OnShowInDom;

            this.suggTreeImagesByDomain.ShowInCode += this.OnShowInCode;
            this.suggTreeImagesByDomain.ShowInDom += this.OnShowInDom;

            this.suggTreeImagesByProtocol.ShowInCode += this.OnShowInCode;
            this.suggTreeImagesByProtocol.ShowInDom += this.OnShowInDom;

            this.suggTreeImagesByStatusCode.ShowInCode += this.OnShowInCode;
            this.suggTreeImagesByStatusCode.ShowInDom += this.OnShowInDom;

            // Grid controller of the main image list, used later for close decisions.
            this.grid = view.GetDataGridViewExView().Controller;
        }
        #endregion

        public Boolean UserCanSeeDetailTabs
        {
            get
            {
                // The edition mediator is queried on every read, so the answer follows the current
                // edition without caching.
                IEditionMediator em = IocContainer.GetEditionMediator();
                return em.CanInspectImages;
            }
        }

        public void InvokePromo()
        {
            // Asks for the teaser of the image inspection command with a not-available warning.
            TeaserCommandOption teaserOptions = new TeaserCommandOption
            {
                Command = CommandType.ImagesInspection,
                ShowNotAvailableWarning = true
            };
            CommandEventArgs comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null,
                BrameVel.WinFormGui.FrameworkForms.StartProjectFormController.StartMode.LoadProject, null,
                null, null, -1, null)
            {
                TeaserOptions = teaserOptions
            };
            // The command is queued through the view's InvokeAsync rather than invoked inline.
            this.view.InvokeAsync(() => TheApp.Instance.Commands.Invoke(comArgs));
        }

        public override void SetStartingData(object data)
        {
            // The starting data must be a CrawlingSession; any other type makes the cast throw.
            var cs = (CrawlingSession)data;
            this.crawlSession = cs;
            // BaseUri wins over DomainLinkedTo. When both are empty, the grid's preferred-site
            // property is left unchanged.
            if (!String.IsNullOrEmpty(this.crawlSession.BaseUri))
            {
                this.view.SetGridGwtPreferredSiteProperty(this.crawlSession.BaseUri);
            }
            else if (!String.IsNullOrEmpty(this.crawlSession.DomainLinkedTo))
            {
                this.view.SetGridGwtPreferredSiteProperty(this.crawlSession.DomainLinkedTo);
            }
            // The base call comes last, so the session and preferred site are already set when the
            // base class acts on the data.
            base.SetStartingData(data);
        }

        public Boolean ShouldIBeActivated(Object parameter)
        {
            // Reference comparison: this tab is activated only for the exact session instance it
            // was started with.
            return this.crawlSession == parameter;
        }

        /// <summary>
        /// Order matters: load pages, create and subscribe the finder, raise DataProcessing,
        /// compute, raise DataProcessed in finally, then call the base. If the session is null,
        /// pagesList keeps its previous value and is still handed to the finder.
        /// </summary>
        protected override void PrepareData()
        {
            if (this.crawlSession != null)
            {
                //load the CrawlSession's HTML pages and transform them into a CrawledPage collection
                var data = LoadSessionPagesFromDB(this.crawlSession);
                this.pagesList = data.EditionFilteredPagesList;
                this.totItems = this.pagesList.Count;
                this.totHttpRequests = data.TotHttpRequests;
            }

            //data must be computed in background
            this.imgFinder = new ImageFinder();
            // Removing before adding guarantees the progress handler is attached to this finder
            // exactly once.
            this.imgFinder.PercentageChanged -= this.imgFinder_PercentageChanged;
            this.imgFinder.PercentageChanged += this.imgFinder_PercentageChanged;

            // Switches the base class to the computed processing events raised around Compute
            // below.
            this.UseComputedProcessingEvents = true;

            try
            {
                // Raised before the long computation so the UI can show progress; the finally
                // block always pairs it with DataProcessed, even when Compute throws.
                OnDataProcessing(EventArgs.Empty);

                // A fresh page contents buffer is given to each computation.
                var pcb = new PageContentsBuffer();
                this.imgFinder.Compute(this.pagesList, pcb);
            }
            catch (Exception e)
            {
                // Any failure is wrapped with the session's base URI and page count so the report
                // carries context, then rethrown.
                var x = new ComputeReportException(e);
                x.BaseUri = crawlSession.BaseUri;
                x.TotPages = totItems;
                throw x;
            }
            finally
            {
                OnDataProcessed(EventArgs.Empty);
            }

            // Reached only when Compute succeeded, because a failure rethrows before this line.
            base.PrepareData();
        }

        private void imgFinder_PercentageChanged(object sender, ImageFinderProgressionEventArgs e)
        {
            // Progress goes to the shared percentage handler, and the image counter is updated
            // live with the tags found so far.
            Processing_PercentageChanged(sender, e);
            var currentView = this.view;
            if (currentView == null) return; //closed behind our back
            currentView.SetImgsCountText(e.ImgTagsFoundCount.ToString());
        }

        public void Abort()
        {
            // Does nothing when no computation has started yet.
            if (this.imgFinder != null) this.imgFinder.Abort();
        }

        protected override void LoadUIOnDataReady()
        {
            // The view may have been closed while data was computing in the background.
            if (view == null || view.IsFormDisposed) return; //closed/null behind our back

            // An aborted run leaves all controls unbound.
            if (view.Aborted) return; //user aborted crawling

            // The image list is bound first using the view's current filter, then the unique-image
            // list, then the filter bar chart.
            this.BindFilteredList();
            this.BindImgResList();

            this.FillChartFilter();

            #region Internationalization
            // Text is passed as functions so labels resolve at display time in the current UI
            // language.
            view.SetDupValueNameForPagesByImage(() => Strings.ImagesInspector_ColGroupPagesByImage);
            view.SetDupValueNameForImagesByDomain(() => Strings.ImagesInspector_ColGroupImagesByDomain);
            view.SetDupValueNameForImagesByProtocol(() => Strings.ImagesInspector_ColGroupImagesByProtocol);
            view.SetDupValueNameForImagesByStatusCode(() => Strings.ImagesInspector_ColGroupImagesByStatusCode);
            view.SetGroupLabelTextImagesByDomainFunc(() => Strings.ImagesInspector_GroupLabelImagesByDomain);
            view.SetGroupLabelTextImagesByProtocolFunc(() => Strings.ImagesInspector_GroupLabelImagesByProtocol);
            view.SetGroupLabelTextImagesByStatusCodeFunc(() => Strings.ImagesInspector_GroupLabelImagesByStatusCode);

            // The sub-column shows the resolved absolute URL when there is one, otherwise the raw
            // src text, such as an embedded data URI.
            view.SetSubColValueFuncImagesByDomain(x => x.Url != null ? x.Url.ToString() : x.Src);
            view.SetSubColValueFuncImagesByProtocol(x => x.Url != null ? x.Url.ToString() : x.Src);
            view.SetSubColValueFuncImagesByStatusCode(x => x.Url != null ? x.Url.ToString() : x.Src);
            #endregion

            // The total number of image tags is the denominator every dictionary view uses for its
            // shares.
            int totImgs = imgFinder.ImagesFound.Count;
            this.view.SetDictionaryPagesByImage(imgFinder.DicPagesByImage, totImgs);
            this.view.SetDictionaryImagesByDomain(imgFinder.DicImagesByDomain, totImgs);
            this.view.SetDictionaryImagesByProtocol(imgFinder.DicImagesByProtocol, totImgs);
            this.view.SetDictionaryImagesByStatusCode(imgFinder.DicImagesByStatusCode, totImgs);

            // Each distribution feeds the breakdown pie of the same name configured in the
            // constructor.
            this.view.SetDistributionBreakdownPagesByImages(imgFinder.DistributionPagesByImage);
            this.view.SetDistributionBreakdownImagesByDomain(imgFinder.DistributionImagesByDomain);
            this.view.SetDistributionBreakdownImagesByProtocol(imgFinder.DistributionImagesByProtocol);
            this.view.SetDistributionBreakdownImagesByStatusCode(imgFinder.DistributionImagesByStatusCode);
            this.view.SetDistributionBreakdownAltPresence(imgFinder.DistributionImagesByAltPresence);
            this.view.SetDistributionBreakdownTitlePresence(imgFinder.DistributionImagesByTitlePresence);

            // Charts are redrawn once, after all breakdowns are set.
            view.UpdateGraphs();

            // True when the finder found no image tags. The same flag drives the empty-grid
            // placeholder and the summary chart call.
            bool thereIsNothing = (imgFinder == null ||
                                   imgFinder.ImagesFound == null ||
                                   imgFinder.ImagesFound.Count == 0);
            this.view.SetEmptyGridVisibility(thereIsNothing);
            this.view.ShowSummaryCharts(thereIsNothing);
            this.view.SetImgsCountText(totImgs.ToString());

            // Pages reports the session's fetched URL count, while Items is the edition-filtered
            // page count.
            OnCountsComputed(new CrawlCountsEventArgs
                {
                    Items = totItems,
                    Requests = totHttpRequests,
                    Pages = crawlSession.FetchedUrls
                }
            );

            // The finder's bucket collection is published to histogram listeners through
            // HistographSourceChanged.
            var buckets = imgFinder.BucketsCollKB;
            var args = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(buckets);
            OnHistographSourceChanged(this, args);

            base.LoadUIOnDataReady();
        }

        //STATIC HELPERS

        public Boolean EligibleForMozscapeData(object item)
        {
            // Only image descriptors qualify, and the decision is delegated to the page that
            // contains the image.
            ImgDescriptor desc = item as ImgDescriptor;
            if (desc == null) return false;
            else return ViewTabularFormController.IsEligibleForMozscapeData(desc.SourcePage);
        }

        /// <summary>
        /// Maps each status family to its localized label; a value not listed falls back to its
        /// enum name.
        /// </summary>
        public static string GetStatusCodeFamilyLabel(StatusCodeEnum code)
        {
            switch (code)
            {
                case StatusCodeEnum.Not_yet_crawled:
                    return Strings.StatusCounters_NotCrawled;
                case StatusCodeEnum.Code_non_standard:
                    return Strings.StatusCounters_Others;
                case StatusCodeEnum.Code_2xx:
                    return Strings.StatusCounters_2xx;
                case StatusCodeEnum.Code_3xx:
                    return Strings.StatusCounters_3xx;
                case StatusCodeEnum.Code_4xx:
                    return Strings.StatusCounters_4xx;
                case StatusCodeEnum.Code_5xx:
                    return Strings.StatusCounters_5xx;
                default:
                    return code.ToString();
            }
        }

        #region Filter (graph + navigation)

        /// <summary>
        /// Builds the filter bar chart with one bar per ImgsFilterEnum value, in declaration order.
        /// Each bar's height is the number of descriptors stored under that value. Every enum value
        /// needs an entry in DicByFilterOption and a case in GetFilterCompactName, or this method
        /// throws.
        /// </summary>
        private void FillChartFilter()
        {
            if (imgFinder == null || imgFinder.DicByFilterOption == null) return;
            // x is graph label, y is number of images inside
            List<Func<string>> x = new List<Func<string>>();
            List<int> y = new List<int>();

            List<ImgsFilterEnum> enums = Enum.GetValues(typeof(ImgsFilterEnum))
                .Cast<ImgsFilterEnum>()
                .ToList();

            foreach (ImgsFilterEnum xenum in enums)
            {
                // The item copies the filter's descriptors only to expose their count as the bar
                // height.
                BarChartItem myItem = new BarChartItem(xenum, GetFilterCompactName(xenum));
                myItem.List.AddRange(imgFinder.DicByFilterOption[xenum]);
                x.Add(myItem.Name);
                y.Add(myItem.Count);
            }

            view.DisplayFilterGraph(() => Strings.ImgsFilterSelectorGraphTitle, x, y);
        }

        /// <summary>
        /// Returns a function rather than a string so the compact name is looked up in BLStrings
        /// each time it is shown.
        /// </summary>
        private Func<String> GetFilterCompactName(ImgsFilterEnum filter)
        {
            switch (filter)
            {
                case ImgsFilterEnum.All:
                    return () => BLStrings.ImgsFilterEnumCompact_All;
                case ImgsFilterEnum.ExternalImages:
                    return () => BLStrings.ImgsFilterEnumCompact_ExternalImages;
                case ImgsFilterEnum.NoAlt:
                    return () => BLStrings.ImgsFilterEnumCompact_NoAlt;
                case ImgsFilterEnum.NonMatchingWidthHeight:
                    return () => BLStrings.ImgsFilterEnumCompact_NonMatchingWidthHeight;
                case ImgsFilterEnum.NoWidthHeight:
                    return () => BLStrings.ImgsFilterEnumCompact_NoWidthHeight;
                case ImgsFilterEnum.PointingToHttpStatusIssue:
                    return () => BLStrings.ImgsFilterEnumCompact_PointingToHttpIssue;
                default:
                    // Reached for any enum value without a case above.
                    throw new ArgumentOutOfRangeException("filter");
            }
        }

        public void BindFilteredList()
        {
            // Public so the view can call it again whenever the user picks another filter.
            ImgsFilterEnum filter = view.GetListFilter();
            // With no finder or no images, an empty list stands in so binding and counts still
            // work.
            List<ImgDescriptor> orig_list = imgFinder != null && imgFinder.ImagesFound != null ?
                imgFinder.ImagesFound : new List<ImgDescriptor>();

            // All shows every descriptor; any other filter uses the finder's precomputed list for
            // that option, and a missing entry becomes an empty list.
            List<ImgDescriptor> list = filter == ImgsFilterEnum.All ? orig_list :
                imgFinder?.DicByFilterOption?[filter];
            if (list == null)
            {
                list = new List<ImgDescriptor>();
            }
            SortableBind(list);

            if (list != null && orig_list != null)
            {
                // Example: with 40 images and the no-alt filter holding 12, the mask is filled
                // with 12 and 40.
                string s = String.Format(CultureInfo.CurrentCulture, Resources.Strings.XOutOfYItemsMask,
                    list.Count, orig_list.Count);
                view.DisplayShownItemsNumber(s);
            }
            else
            {
                view.DisplayShownItemsNumber(String.Empty);
            }
        }

        #endregion

        private void BindImgResList()
        {
            // Binds the deduplicated image resources, or an empty list when the finder has none.
            List<ImageResource> orig_list = imgFinder != null && imgFinder.UniqueImages != null ?
                imgFinder.UniqueImages : new List<ImageResource>();
            view.BindImgResources(orig_list);
        }

        /// <summary>
        /// It binds a collection of ImgDescriptor items to the DataGridView, with the context used to export grids
        /// </summary>
        /// <param name="list">The image descriptors list</param>
        private void SortableBind(List<ImgDescriptor> list)
        {
            // The export name is derived from the session, so exported files name the crawl they
            // came from.
            ExportContext ctx = new ExportContext
            {
                ReportName = this.CalculateExportName(Resources.Strings.ExportImagesInspector, this.crawlSession)
            };
            view.BindList(list, ctx);
        }

        #region Implementation of Image contextmenu commands
        //--------------------------------------------------------
        //   Implementation of Image contextmenu commands
        //--------------------------------------------------------

        /// <summary>
        /// Return the webpage referred by selected image link
        /// </summary>
        /// <param name="img">Image link descriptor</param>
        /// <returns>Matching or null</returns>
        public CrawledPage GetDestinationItem(ImgDescriptor img)
        {
            // Returns null for no selection, and for an image with no resolved URL that is not
            // embedded.
            if (img == null) return null;

            ImageResource ir;
            Uri url = img.Url;
            if (url == null)
            {
                if (!img.Embedded) return null;

                //embedded image --> create dummy page with an HTML/IMG/SRC being the Base64 of the embedded image
                CrawledPage dummyImgPage = new DataUriDummyPage(img.Src)
                {
                    Session = this.CrawlSession
                };

                return dummyImgPage;

            }
            // Looks the resolved URL up in the finder's resource map; ImageItem is the crawled
            // item for the image itself, not the page that shows it.
            if (imgFinder.DicImgResources.TryGetValue(url, out ir))
            {
                return ir.ImageItem;
            }
            else return null;
        }

        /// <summary>
        /// Retrieve and format an image source URL
        /// </summary>
        /// <param name="link">Current image descriptor</param>
        /// <returns> Matching or null</returns>
        public String GetEmbeddedImageTruncatedText(ImgDescriptor link)
        {
            // Uses the raw src, so embedded data URIs are shortened too.
            if (link == null || link.Src == null) return String.Empty;

            string sourceText = link.Src;
            return TruncateUrlText(sourceText);
        }

        public String GetEmbeddedImageTruncatedText(ImageResource imgRes)
        {
            // Uses the absolute URI of the unique resource; no URL gives an empty string.
            if (imgRes == null || imgRes.Url == null) return String.Empty;

            string sourceText = imgRes.Url.AbsoluteUri;
            return TruncateUrlText(sourceText);
        }

        /// <summary>
        /// Keeps at most 100 characters. Example: a 250-character URL becomes its first 100
        /// characters plus " [...]", 106 in all; 100 characters or fewer pass unchanged.
        /// </summary>
        private static string TruncateUrlText(string url)
        {
            int MAX_LEN = 100;
            if (url.Length <= MAX_LEN) return url;

            return url.Substring(0, MAX_LEN) + " [...]";
        }

        /// <summary>
        /// Copy page URL to clipboard
        /// </summary>
        public void CopyPageURL()
        {
            //retrieved selected item
            ImgDescriptor item = view.GetSelectedItem();

            // Copies the address of the page containing the image, not the image address.
            if (item != null && item.SourcePage != null)
            {
                Uri value = item.SourceUrl;
                //copy cell value to clipboard
                view.CopyToClipboard(value.ToString());
            }
        }

        /// <summary>
        /// Open system web brower to display page
        /// </summary>
        public void BrowsePageURL(IntPtr handle)
        {
            ImgDescriptor item = view.GetSelectedItem();

            // Opens the containing page, with the window handle passed to BrowserLauncher.
            if (item != null && item.SourcePage != null)
            {
                Uri value = item.SourceUrl;
                //open URL with associated application
                BrowserLauncher.Start(value.ToString(), handle);
            }
        }

        /// <summary>
        /// Copy image URL to clipboard
        /// </summary>
        public void CopyImageURL()
        {
            ImgDescriptor item = view.GetSelectedItem();
            // Nothing is selected, so the clipboard is left untouched.
            if (item == null) return;

            Uri value = item.Url;
            // An image without a resolved URL, such as an embedded one, copies an empty string.
            String urlText = value == null ? String.Empty : value.ToString();
            view.CopyToClipboard(urlText);
        }

        /// <summary>
        /// Open system web brower to display image
        /// </summary>
        public void BrowseImageURL(IntPtr handle)
        {
            ImgDescriptor item = view.GetSelectedItem();
            if (item == null) return;

            Uri value = item.Url;
            // Only resolved URLs are opened; embedded images are skipped silently.
            if (value != null)
            {
                //open URL with associated application
                BrowserLauncher.Start(value.ToString(), handle);
            }
        }

        /// <summary>
        /// Copy image URL to clipboard
        /// </summary>
        public void CopyImageURL_ImgRes()
        {
            // Same as CopyImageURL, but reads the selection of the unique-image list.
            ImageResource item = view.GetSelectedImageResource();
            if (item == null) return;

            Uri value = item.Url;
            String urlText = value == null ? String.Empty : value.ToString();
            view.CopyToClipboard(urlText);
        }

        /// <summary>
        /// Open system web brower to display image
        /// </summary>
        public void BrowseImageURL_ImgRes(IntPtr handle)
        {
            // Same as BrowseImageURL, but for the unique-image list's selection.
            ImageResource item = view.GetSelectedImageResource();
            if (item == null) return;

            Uri value = item.Url;
            if (value != null)
            {
                //open URL with associated application
                BrowserLauncher.Start(value.ToString(), handle);
            }
        }

        public void DoOptimizeImage_ImgRes()
        {
            // The selection may be null; the private overload returns early in that case.
            ImageResource item = view.GetSelectedImageResource();
            this.DoOptimizeImage(item);
        }

        public void DoOptimizeImage()
        {
            ImgDescriptor item = view.GetSelectedItem();
            if (item == null) return;

            // The descriptor's shared resource is what gets compressed, so the dialog acts once
            // per unique image.
            ImageResource imgResource = item.ImgResource;
            this.DoOptimizeImage(imgResource);
        }

        /// <summary>
        /// Open an image "optimization dialog" to try to compress the image
        /// </summary>
        private void DoOptimizeImage(ImageResource imgResource)
        {
            // The dialog opens only for a resource that has a crawled item and allows an
            // optimization attempt.
            if (imgResource == null) return;
            if (imgResource.ImageItem == null) return;

            if (!imgResource.CanAttemptOptimization) return;

            view.ShowImageOptimizeDialog(imgResource);
        }

        /// <summary>
        /// Enables the optimize button to match the newly selected image; with no selection, the
        /// button keeps its previous state.
        /// </summary>
        internal void GridSelectionChanged()
        {
            ImgDescriptor item = view.GetSelectedItem();
            if (item == null) return;

            bool canTry = item.CanAttemptOptimization;
            view.SetOptimizeImageButtonEnabled(canTry);
        }
        #endregion

        public void DoShowInCode(object sender)
        {
            // Both commands share one path and differ only in which event is raised.
            OnShowInSomewhere(sender, this.OnShowInCode);
        }

        public void DoShowInDom(object sender)
        {
            OnShowInSomewhere(sender, this.OnShowInDom);
        }

        /// <summary>
        /// Lets OnShowInSomewhere raise either the code or the DOM event through one signature.
        /// </summary>
        public delegate void OnShowInDelegate(object sender, ItemEventArgs<CodeCoord> e);
        private void OnShowInSomewhere(object sender, OnShowInDelegate onShowInDelegate)
        {
            // The view is told to select the current source before the selected descriptor is
            // read.
            view.SelectCurrentSource();
            var lk = view.GetSelectedItem();
            // Converts the selected image descriptor into code coordinates for the code or DOM
            // viewers.
            var coord = CodeCoord.GetCodeCoord(lk);
            onShowInDelegate(sender, new ItemEventArgs<CodeCoord>(coord));
        }

        #region Event handlers (VSE IHistographSource --decoupled--> IHistogrammable)

        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;
        /// <summary>
        /// Copies the handler to a local so a concurrent unsubscribe cannot null it between the
        /// check and the call.
        /// </summary>
        public void OnHistographSourceChanged(Object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            var handler = HistographSourceChanged;
            if (handler != null) handler(sender, e);
        }
        #endregion

        #region Event handlers (VSE IShowInCodeSource)

        /// <summary>
        /// One bar of the filter chart: the filter, its lazily localized name and the descriptors
        /// matching it.
        /// </summary>
        public class BarChartItem
        {
            public BarChartItem(ImgsFilterEnum filter, Func<string> name)
            {
                this.Filter = filter;
                this.Name = name;
                this.List = new List<ImgDescriptor>();
            }

            public ImgsFilterEnum Filter
            {
                get;
                private set;
            }

            public Func<String> Name
            {
                get;
                private set;
            }

            /// <summary>
            /// Derived from List, so the bar height always equals the stored descriptor count.
            /// </summary>
            public int Count
            {
                get { return this.List.Count; }
            }

            public List<ImgDescriptor> List
            {
                get;
                private set;
            }
        }
        
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        /// <summary>
        /// Also subscribed to the four suggestion trees, so their requests reach outside listeners
        /// unchanged.
        /// </summary>
        protected virtual void OnShowInCode(object sender, ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInCode;
            if (handler != null) handler(sender, e);
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        /// <summary>
        /// DOM counterpart of OnShowInCode, wired to the same child trees.
        /// </summary>
        protected virtual void OnShowInDom(object sender, ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInDom;
            if (handler != null) handler(sender, e);
        }

        #endregion

        #region Event handlers (VSE IPageNodeSelector)

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            // Relays page selection to subscribers without changing the arguments.
            EventHandler<CrawledPageEventArgs> handler = PageNodeSelected;
            if (handler != null) handler(sender, e);
        }
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        #endregion

        /// <summary>
        /// Node selection requests from the shell are accepted and ignored by this screen.
        /// </summary>
        public void SelectNode(CrawledPage page) { }
        public void SelectNode(Uri uri) { }

        #region Event handlers (VSE ICrawlSessionViewer)

        /// <summary>
        /// The CrawlingSession instance displayed by this view.
        /// </summary>
        public CrawlingSession CrawlSession
        {
            // The setter replaces the session without recomputing; data is rebuilt only on the
            // next PrepareData.
            get { return this.crawlSession; }
            set { this.crawlSession = value; }
        }

        /// <summary>
        /// The crawler used to create the underlying CrawlSession (may be null).
        /// </summary>
        public ISiteCrawler Crawler
        {
            // Always null: this screen reads stored crawl data rather than a live crawler.
            get { return null; }
        }

        /// <summary>
        /// Explicit interface members forward to the public properties, so both views of the object
        /// agree.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return this.CrawlSession; }
        }
        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return this.Crawler; }
        }

        /// <summary>
        /// Occurs when crawling session is changed
        /// </summary>
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        /// <summary>
        /// Occurs when page counts are available (not thread-aware)
        /// </summary>
        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> handler = CountsComputed;
            // BeginInvoke runs the handlers on a thread-pool thread, so subscribers must move any
            // UI work back to the UI thread themselves.
            if (handler != null) handler.BeginInvoke(this, e, null, null);
        }

        #endregion

        #region Event handlers (VSE ICloseController)

        /// <summary>
        /// State change asker
        /// </summary>
        public Boolean CanClose
        {
            get
            {
                // Closing is decided entirely by the image grid's state.
                return this.grid.CanClose;
            }
        }

        public Boolean AfterUserInteractionCanIBeClosed()
        {
            // Also delegated to the grid, which may involve asking the user.
            return this.grid.AfterUserInteractionCanIBeClosed();
        }

        public void CloseForm()
        {
            // Order matters: close and dispose the form, drop the view reference, then dispose the
            // controller; a later LoadUIOnDataReady then returns early on the null view.
            this.view.CloseForm();
            this.view.DisposeForm();
            this.view = null;
            this.Dispose(true);
        }
        public void OnFormClosed() { }

        #endregion


        #region VSS Help events
        //-------------------------------
        // VSS helpers handlers
        //-------------------------------


        internal void RaiseVSSHelpEvent_Tab(EnumImagesInspectorTabs sugg)
        {
            var strSugg = sugg.ToString();
            // The help key is the command name, an underscore and the tab's enum name; for
            // example, a tab value named Summary gives ImagesInspection_Summary.
            TheApp.Instance.RaiseVSSHelpEvent(CommandType.ImagesInspection.ToString() + "_" + strSugg);
        }

        internal void RaiseVSSHelpEvent_Summary_ImagesFound()
        {
            // The fixed help keys below use the same ImagesInspection prefix, each naming one area
            // of the screen.
            TheApp.Instance.RaiseVSSHelpEvent("ImagesInspection_Summary_ImagesFound");
        }

        internal void RaiseVSSHelpEvent_ImageList_ImagesFound()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImagesInspection_ImageList_ImagesFound");
        }
        internal void RaiseVSSHelpEvent_ImageList_ShowWhat()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImagesInspection_ImageList_ShowWhat");
        }
        internal void RaiseVSSHelpEvent_ImageList_Shown()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImagesInspection_ImageList_Shown");
        }
        internal void RaiseVSSHelpEvent_ImageList_ShowAsContent()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImagesInspection_ImageList_ShowAsContent");
        }
        internal void RaiseVSSHelpEvent_ImageList_DrpExportTo()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ImagesInspection_ImageList_DrpExportTo");
        }

        #endregion VSS Help events

    }
}
