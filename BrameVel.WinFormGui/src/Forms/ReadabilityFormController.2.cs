/*
 * Drives the readability tab in two phases switched by the clicked flag. After SetStartingData
 * stores the crawl session, the base load calls PrepareData, which reads the session's filtered
 * pages from the database, and LoadUIOnDataReady reports the counts. Compute validates the filter
 * inputs, captures them in an options object, sets clicked and re-runs PrepareDataMain.
 * PrepareData then runs ReadabilitySuggestions over the cached page list, and LoadUIOnDataReady
 * binds its overall view to the grid. Grid cell selection is passed on as page-node and histogram
 * events, and the compute button is disabled while loading and enabled again afterwards.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.Forms.Readability;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls.GWT;

using BrameVel.BL.Histogram;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL.Readability;
using BrameVel.BL;
using BrameVel.BL.Utils;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    using Resources = BrameVel.WinFormGui.Resources.Strings;

    public class ReadabilityFormController
        : TabFormController, IController, ICloseController, IRunnable, IPageNodeSelector, ICrawlSessionViewer, IPlainTextViewer,
          IPageShotViewer, IHistogramSource, IHeadingsFeeder, IPageSingleSerpPreviewFeeder, IExportable
    {
        IReadabilityFormView view;
        CrawlingSession crawlSession;
        ReadabilitySuggestions readSugg;
        /// <summary>
        /// Filled only while clicked is false, then reused by every computation.
        /// </summary>
        ICollection<CrawledPage> pagesList;
        int totItems;
        int totHttpRequests;
        /// <summary>
        /// Set by Compute and never reset here, so after the first Compute no PrepareData run
        /// reloads pages from the database.
        /// </summary>
        bool clicked = false;
        /// <summary>
        /// Snapshot of the form settings taken by Compute and handed to each new
        /// ReadabilitySuggestions in PrepareData.
        /// </summary>
        ReadabilityAnalisysOptions options;
        /// <summary>
        /// One colour gradient per score system, filled in the constructor and exposed through
        /// DicColors.
        /// </summary>
        Dictionary<EnumScoreSystem, ColorGradient> dicColors = new Dictionary<EnumScoreSystem, ColorGradient>();
        private DataGridViewExController grid;

        public ReadabilitySuggestions ReadSugg
        {
            get { return readSugg; }
        }


        public bool Clicked
        {
            get { return clicked; }
        }

        #region HistoColors

        public Dictionary<EnumScoreSystem, ColorGradient> DicColors
        {
            get { return dicColors; }
        }
        #endregion


        public ReadabilityFormController(IReadabilityFormView view)
            : base(view)
        {
            this.view = view;

            // The grid controller decides whether the form may close (see CanClose).
            grid = view.GetDataGridViewExView().Controller;

            this.CanStopProcessing = true;
            // A stop request reaches the analysis only after a Compute has created readSugg;
            // before that it does nothing here.
            this.ProcessingStopped += (s, e) =>
            {
                if (readSugg != null)
                    readSugg.StopProcessing();
            };

            #region HistoColors

            // Each score system gets a range and a colour pair: the 0 to 100 systems are given Red
            // then Green, and the 0 to 16 systems are given Green then Red.
            dicColors[EnumScoreSystem.Flesch] =
                new ColorGradient(0d, 100d, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.FleschKincaid] =
                new ColorGradient(0d, 16d, VssColor.Green, VssColor.Red);

            dicColors[EnumScoreSystem.Coleman_Liau] =
             new ColorGradient(0d, 16d, VssColor.Green, VssColor.Red);

            dicColors[EnumScoreSystem.Farr_Jenkins_Paterson] =
                new ColorGradient(0d, 16d, VssColor.Green, VssColor.Red);

            dicColors[EnumScoreSystem.AutomatedReadabilityIndex] =
            new ColorGradient(0d, 16d, VssColor.Green, VssColor.Red);

            dicColors[EnumScoreSystem.Smog] =
            new ColorGradient(0d, 16d, VssColor.Green, VssColor.Red);

            dicColors[EnumScoreSystem.Dale_Chall] =
            new ColorGradient(0d, 16d, VssColor.Green, VssColor.Red);


            dicColors[EnumScoreSystem.LIX_LixLa] =
                new ColorGradient(0d, 100d, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.RIX_Anderson_WC1_TC2] =
                new ColorGradient(0d, 100d, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.STOBL] =
                new ColorGradient(0d, 100d, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.Power_Sumner_Kearl] =
                new ColorGradient(0d, 100d, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.Linsear_Write] =
                new ColorGradient(0d, 100d, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.Bormuth] =
                new ColorGradient(0d, 100d, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.GunningFog] =
                new ColorGradient(0d, 16d, VssColor.Green, VssColor.Red);
            #endregion
        }

        #region IController Members

        /// <summary>
        /// Selects the language entry whose two-letter code matches the current UI culture,
        /// ignoring case; for a culture of "it-IT" the code is "it". When nothing matches, index 0
        /// is selected.
        /// </summary>
        public void PreSelectLanguage()
        {
            String currLang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            for (int i = 0; i < view.LanguageCount; i++)
            {
                LanguageItem curItem = view.GetLanguageItem(i);
                String langItem = curItem.TwoLetterISOLanguageName;
                if (String.Compare(currLang, langItem, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    view.SelectLanguageIndex = i;
                    return;
                }
            }

            view.SelectLanguageIndex = 0;
        }

        #endregion

        #region ITabFormController members


        /// <summary>
        /// A view window is supposed to be activated when an action of	
        /// information exchanging is active between this	
        /// and the entity provided
        /// </summary>
        /// <param name="parameter"></param>
        public bool ShouldIBeActivated(object parameter)
        {
            // Reference equality: only the very session instance this tab was started with
            // activates it, not an equal copy.
            return Object.ReferenceEquals(crawlSession, parameter);
        }



        public override void SetStartingData(object data)
        {
            // A value that is not a CrawlingSession makes this cast throw; a null value fails on
            // the next line.
            crawlSession = (CrawlingSession)data;
            // BaseUri takes priority over DomainLinkedTo; when both are empty the preferred site
            // property keeps its current value.
            if (!String.IsNullOrEmpty(crawlSession.BaseUri))
            {
                view.GridGwtPreferredSiteProperty = crawlSession.BaseUri;
            }
            else if (!String.IsNullOrEmpty(crawlSession.DomainLinkedTo))
            {
                view.GridGwtPreferredSiteProperty = crawlSession.DomainLinkedTo;
            }

            base.SetStartingData(data);
        }


        protected override void PrepareData()
        {
            // First phase: load the pages and counts used both by the counts event and by later
            // computations.
            if (crawlSession != null && !clicked)
            {
                SessionData pages = LoadSessionPagesFromDB(crawlSession);
                pagesList = pages.EditionFilteredPagesList;
                totItems = pagesList.Count;
                totHttpRequests = pages.TotHttpRequests;
            }
            if (clicked)  //user has clicked on the Compute!
            {
                readSugg = new ReadabilitySuggestions();
                readSugg.Options = options;
                // Removing the handler before adding it keeps a single subscription to the
                // progress event.
                readSugg.PercentageChanged -= Processing_PercentageChanged;
                readSugg.PercentageChanged += Processing_PercentageChanged;

                // Presumably makes the base class use the processing events raised below; the flag
                // is set before computing starts.
                this.UseComputedProcessingEvents = true;

                try
                {

                    // OnDataProcessing is raised before the computation, and OnDataProcessed sits
                    // in finally so it is raised even if Compute throws.
                    OnDataProcessing(EventArgs.Empty);
                    readSugg.Compute(pagesList);

                }
                catch (Exception e)
                {
                    // Any failure is rethrown wrapped, with the site's base URI and the page count
                    // attached.
                    throw new BrameVel.Spider.Exceptions.ComputeReportException(e)
                    {
                        BaseUri = crawlSession.BaseUri,
                        TotPages = totItems
                    };
                }
                finally
                {
                    this.OnDataProcessed(EventArgs.Empty);
                }
            }

            // Runs after both phases so the base sees readSugg already computed.
            base.PrepareData();

        }

        public void Abort()
        {
            if (readSugg != null)
                readSugg.Abort();
        }



        protected override void LoadUIOnDataReady()
        {

            // The form may have been closed or aborted while data was prepared in the background,
            // so nothing touches the view then.
            if (view == null || view.IsFormDisposed)
                return;
            if (view.Aborted)
                return;

            if (clicked && readSugg != null)
            {
                // The export name is built from the report's resource title and the crawl session.
                var ctx = new ExportContext
                {
                    ReportName = this.CalculateExportName(
                    Resources.ExportReadabilitySuggestions,
                    crawlSession)
                };

                // Binds the computed overall view together with the export context, then sets the
                // label and enables Compute again.
                view.SortableBind(readSugg.OverallView, ctx);
                view.LabelMessage = Resources.ReadSuggestionsEmptyResultSet;



                view.EnableDisableComputeButton(true);
            }

            // Only the load phase publishes counts; FilterText stays null.
            if (!clicked)
            {
                string filteredText = null;

                OnCountsComputed(new CrawlCountsEventArgs
                {
                    Items = totItems,
                    Requests = totHttpRequests,
                    Pages = crawlSession.FetchedUrls,
                    FilterText = filteredText
                });
            }



            base.LoadUIOnDataReady();

        }


        protected override void OnDataLoadedInUI(EventArgs e)
        {
            if (view == null || view.IsFormDisposed)
                return;
            if (view.Aborted)
                return;

            base.OnDataLoadedInUI(e);

            // Posted through the captured SynchronizationContext so the button is changed on the
            // UI thread.
            SynchronizationContextTrait.SafePost(this.SynchronizationContext, o =>
            {
                view.EnableDisableComputeButton(true);
            }, null);

        }

        /// <summary>
        /// Compute stays disabled while pages are read from the database, and OnDataLoadedInUI
        /// enables it again.
        /// </summary>
        protected override void OnDataLoadingFromDB(EventArgs e)
        {
            base.OnDataLoadingFromDB(e);

            SynchronizationContextTrait.SafePost(this.SynchronizationContext, o =>
            {
                view.EnableDisableComputeButton(false);
            }, null);
        }
        #endregion


        public void Compute()
        {
            #region EVENTUAL FILTER-EXPORESSION VALIDATION

            // An empty XPath skips validation; a non-empty one must evaluate to a node set or
            // Compute stops with an error shown on the field.
            string xPath = view.XPathText.Trim();

            if (!string.IsNullOrEmpty(xPath))
            {
                if (!XPathHelper.ValidateXPathAsNodeSet(xPath))
                {
                    view.XPathErrorProvider(Resources.MessageInvalidXPath);
                    return;
                }
            }

            PathFilterSyntaxType filterType = view.GetSelectedValue();
            string pathFilter = view.PathFilterText.Trim();

            if (!string.IsNullOrEmpty(pathFilter))
            {
                string err = null;

                // Only Regex patterns are checked; Wildcards and UriSegmentPrefix text is accepted
                // as entered.
                switch (filterType)
                {
                    case PathFilterSyntaxType.Regex:
                        {
                            if (!RegExHelper.IsRegexPatternValid(pathFilter))
                            {
                                err = Resources.MessageInvalidRegEx;
                            }
                            break;
                        }
                    case PathFilterSyntaxType.Wildcards:
                        {
                            break;
                        }
                    case PathFilterSyntaxType.UriSegmentPrefix:
                        {
                            break;
                        }

                }

                if (err != null)
                {

                    // The options panel is shown first so the field that gets focus below is
                    // visible.
                    if (!view.PanelMiddleVisible)
                    {
                        view.SwitchOptionsVisibility();
                    }

                    view.ShowMessageBox(err);
                    view.PathFilterFocus();
                    return;

                }
            }

            #endregion

            string textLanguage = view.GetSelectedTextLanguage();

            // These values are read later by PrepareData, so they must be set before
            // PrepareDataMain starts it.
            options = new ReadabilityAnalisysOptions()
            {
                XPath = xPath,
                PathFilter = pathFilter,
                PathFilterSyntax = filterType,
                TextLanguage = textLanguage,
                SkipNonCanonicalUrls = view.SkipNonCanonicalChecked,
                SkipNoIndexPages = view.SkipNoIndexChecked,
                SkipEmptyElements = view.SkipEmptyElementsChecked,
                SkipLessThanWords = view.SkipLessWordsThanChecked,
                SkipLessThanSentences = view.SkipLessSentencesThanChecked,
                MinThresholdWords = view.SkipLessWordsThan,
                MinThresholdSentences = view.SkipLessSentencesThan
            };

            // Disabled until LoadUIOnDataReady or OnDataLoadedInUI enables it again.
            view.EnableDisableComputeButton(false);

            // Must be set before PrepareDataMain so PrepareData and LoadUIOnDataReady take the
            // compute path.
            clicked = true;
            PrepareDataMain();
        }


        /// <summary>
        /// Raises a page-node event for the selected row, if any, and a histogram event for the
        /// column's bucket, if it has one; the two are independent.
        /// </summary>
        public void CellEnter(int colIdx, object sender)
        {
            var selectedItem = view.GetSelectedItem();
            if (selectedItem != null)
            {
                CrawledPage page = selectedItem.Page;
                OnPageNodeSelected(new ReadabilityPageItemEventArgs(page, selectedItem));

            }

            HistoBucketCollection<CrawledPage> bucket = view.GetSelectedColumnHistoBucket(colIdx);
            if (bucket != null)
            {
                ItemEventArgs<HistoBucketCollection<CrawledPage>> e = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(bucket);

                OnHistographSourceChanged(sender, e);
            }
        }

        private CrawledPage GetSelectedPage()
        {
            var rItem = view.GetSelectedItem();
            if (rItem == null)
                return null;
            else
                return rItem.Page;
        }


        #region Events

        #region IHistogramSource Members

        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

        protected void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            // Copying the delegate first avoids a race with handlers unsubscribing between the
            // null check and the call.
            EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> tempHistographSourceChanged = this.HistographSourceChanged;
            if (tempHistographSourceChanged != null)
                tempHistographSourceChanged(sender, e);
        }

        #endregion


        #region IPageNodeSelector Members

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        protected void OnPageNodeSelected(CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> tempPageNodeSelected = this.PageNodeSelected;
            if (tempPageNodeSelected != null)
                tempPageNodeSelected(this, e);
        }

        public void SelectNode(CrawledPage page)
        {
        }

        public void SelectNode(System.Uri uri)
        {
        }



        #endregion


        #region ICrawlSessionViewer Members

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        /// <summary>
        /// This tab shows a stored session, so it never has a live crawler.
        /// </summary>
        public ISiteCrawler Crawler
        {
            get { return null; }
        }

        #endregion

        #region IPageShotViewer Members

        /// <summary>
        /// Explicit interface members that forward to the public properties above.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return this.CrawlSession; }
        }

        BrameVel.Spider.ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return this.Crawler; }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        #endregion

        #region Count E Href

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> tempCountsComputed = this.CountsComputed;
            // BeginInvoke runs the handlers asynchronously, so they are not on the caller's thread
            // and cannot touch the form directly.
            if (tempCountsComputed != null)
                tempCountsComputed.BeginInvoke(this, e, null, null);
        }

        #endregion
        #endregion

        #region PageCell

        public void SetLinkOptionsText()
        {
            // The link text reflects the panel's current visibility, so call this after toggling
            // the panel.
            view.LinkOptionsText = view.PanelMiddleVisible ? Resources.CrawlFormHideCrawlOptions : Resources.CrawlFormShowCrawlOptions;
        }

        /// <summary>
        /// Does nothing when no row is selected; otherwise copies the page's full URI as text.
        /// </summary>
        public void CopyURL()
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;
            Uri uri = page.GetPageFullUri();
            view.CopyToClipboard(uri.ToString());
        }

        public void BrowseURL(IntPtr handle)
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;
            Uri uri = page.GetPageFullUri();
            // The window handle is passed to BrowserLauncher with the page's full URI.
            BrowserLauncher.Start(uri.ToString(), handle);


        }



        #endregion

        #region IClodeController Members

        public bool CanClose
        {
            // Closing is decided by the grid controller.
            get { return grid.CanClose; }
        }

        public bool AfterUserInteractionCanIBeClosed()
        {
            return grid.AfterUserInteractionCanIBeClosed();
        }
        #endregion

        /// <summary>
        /// The view is closed and disposed before being set to null, and LoadUIOnDataReady and
        /// OnDataLoadedInUI check for null, so late background callbacks return early.
        /// </summary>
        public void CloseForm()
        {
            view.CloseForm();
            view.DisposeForm();
            this.view = null;
            this.Dispose(true);
        }

        public void OnFormClosed()
        {
        }

    }
}
