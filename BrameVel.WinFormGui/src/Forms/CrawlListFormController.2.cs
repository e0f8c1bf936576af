/*
 * Runs a dialog that builds a list of URLs to crawl and turns it into crawl session settings. URLs
 * are read from clipboard text or from a CSV file on a background thread, with progress shown
 * through the view's progress bar. The results are merged with the URLs already in the grid on the
 * UI thread, using three lookup tables that persist across merges. A successful OK stores the
 * final URL list, which GetCrawlParameters then combines with the form's options, edition limits
 * and proxy settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BrameVel.BL.UrlImport;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Presenters;
using BrameVel.BL.CSV;
using System.Threading;
using BrameVel.WinFormGui.Persistence;
using System.Linq;
using System.Globalization;
using BrameVel.BL;
using Strings = BrameVel.WinFormGui.Resources.Strings;

namespace BrameVel.WinFormGui.Forms
{
    public class CrawlListFormController
    {
        ICrawlListFormView view;
        private TextProgressBarController pbLoad;

        /// <summary>
        /// Lookup tables kept for the life of the controller and handed to every
        /// UrlsMergeResults.MergeLists call. URL keys are compared case-sensitively; host and
        /// domain keys ignore case.
        /// </summary>
        private Dictionary<string, UrlDescriptor> dicUrls = new Dictionary<string, UrlDescriptor>(StringComparer.InvariantCulture);
        private Dictionary<string, NameCounter> dicHosts = new Dictionary<string, NameCounter>(StringComparer.InvariantCultureIgnoreCase);
        private Dictionary<string, NameCounter> dicDomains = new Dictionary<string, NameCounter>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Read from the edition mediator's MaxThreadsNonAdmSites when the controller is
        /// constructed, so it reflects the edition active at that moment.
        /// </summary>
        public int MaxThreadsMaxScale { get; set; }

        public CrawlListFormController(ICrawlListFormView view)
        {
            this.view = view;
            this.pbLoad = view.GetTextProgressBarView().Controller;
            IEditionMediator mediator = IocContainer.GetEditionMediator();
            this.MaxThreadsMaxScale = mediator.MaxThreadsNonAdmSites;
        }

        public void Load()
        {
            // Each known CSV provider becomes a context-menu entry, and the chosen descriptor is
            // later passed to AddFromCvsFile.
            List<LinksCsvDescriptor> csvDescriptors = LinksCsvDescriptor.GetKnownProviders();
            view.SetContextMenu(csvDescriptors);
        }

        /// <summary>
        /// Returns false and leaves the dialog open when the destination domain is checked but does
        /// not parse, or when the grid holds no URLs. Otherwise it stores UriList and closes the
        /// dialog.
        /// </summary>
        public bool btnOK_Click()
        {
            if (view.ChkDestinationDomainChecked)
            {
                string textDest = view.TextBoxDestinationDomainText;
                var uri = UrlHelper.GetUriFromAddressString(textDest);
                if (uri == null)
                {
                    view.DestinationDomainError(-20, BrameVel.WinFormGui.Resources.Strings.ValidationMessageInvalidUrl, true);
                    return false;
                }
            }

            // Only the Url of each grid row is kept, in grid order. A null list is treated the
            // same as an empty one.
            var list = this.view.GetUrlList();
            List<Uri> uriCol = new List<Uri>();
            if (list != null)
            {
                foreach (UrlDescriptor ud in list)
                {
                    uriCol.Add(ud.Url);
                }
            }

            if (uriCol.Count == 0)
            {
                view.GridUrlsError(Strings.CrawlUrlListNoUrlsInList);
                return false;
            }

            // UriList is set only here, so GetCrawlParameters sees the list only after a
            // successful OK.
            this.UriList = uriCol;
            view.CloseDialog();
            return true;
        }

        public List<Uri> UriList { get; private set; }

        // Add sites from Clipboard
        public void AddFromClipboard()
        {
            // A null clipboard result ends the call before any progress UI is shown or any thread
            // is started.
            string s = this.view.GetFromClipboard();
            if (s == null)
            {
                return;
            }

            AppState state = TheApp.Instance.AppState;
            // The session IDs, URL tags and user parameters from app state are merged into the
            // parameter names passed to the importer.
            string[] paramsToSkip = SiteFetcherDialogController.GetMergedParams(state.SessionIDs, state.UrlTags, state.UserParameters);

            UrlImporter urlImporter = new UrlImporter();
            urlImporter.PercentageChanged += new EventHandler<ProgressionEventArgs>(urlImporter_PercentageChanged);

            view.ShowProgress();

            // Start the fetching in a separate thread
            var currentUiCulture = Thread.CurrentThread.CurrentUICulture;
            Thread thread =
                new Thread(() =>
                {
                    view.SetControlsEnabled(false);
                    Thread.CurrentThread.CurrentUICulture = currentUiCulture;
                    // The result or the exception is held in locals and handed to
                    // PostGetUrlListResultAsynch. This keeps failures from being thrown on the
                    // worker thread.
                    Exception occurredExc = null;
                    UrlListResult uriListResult = null;
                    try
                    {
                        uriListResult = urlImporter.GetUrlListFromPlainText(s, UrlHelper.GetUriFromAddressString, paramsToSkip);
                    }
                    catch (Exception exc)
                    {
                        occurredExc = exc;
                    }
                    finally
                    {
                        // If the form is no longer available, the result and any exception are
                        // dropped and the UI is not touched.
                        if (view.IsFormAvailable)
                        {
                            // Back to UI thread
                            view.InvokeAction(() => PostGetUrlListResultAsynch(uriListResult, occurredExc));
                        }
                    }
                }
                );
            // Being a background thread, it does not keep the process alive if the application
            // exits mid-import.
            thread.IsBackground = true;
            thread.Start();

        }

        // Add Sites from File
        public void AddFromCvsFile(LinksCsvDescriptor csvDescriptor)
        {
            // Look for a CSV file to open
            string fileName = view.OpenCvsFileDialog();
            // An empty or null file name means no file was chosen, so nothing happens.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The view may replace csvDescriptor through the ref parameter. A null descriptor or
            // null rows cancels the import before any thread starts.
            List<CsvRow> csvRows = view.GetCsvUrls(fileName, ref csvDescriptor);
            if (csvDescriptor == null || csvRows == null)
            {
                return;
            }

            AppState state = TheApp.Instance.AppState;
            string[] paramsToSkip = SiteFetcherDialogController.GetMergedParams(state.SessionIDs, state.UrlTags, state.UserParameters);

            UrlImporter urlImporter = new UrlImporter();
            urlImporter.PercentageChanged += new EventHandler<ProgressionEventArgs>(urlImporter_PercentageChanged);

            view.ShowProgress();

            // Start getting the external data in a separate thread
            var currentUiCulture = Thread.CurrentThread.CurrentUICulture;
            Thread thread =
                new Thread(() =>
                {
                    view.SetControlsEnabled(false);
                    Thread.CurrentThread.CurrentUICulture = currentUiCulture;
                    Exception occurredExc = null;
                    UrlListResult uriListResult = null;
                    try
                    {
                        uriListResult = GetUrlListResultAsynch(csvDescriptor, csvRows, paramsToSkip, urlImporter);
                    }
                    catch (Exception exc)
                    {
                        occurredExc = exc;
                    }
                    finally
                    {
                        if (view.IsFormAvailable)
                        {
                            // Back to UI thread
                            view.InvokeAction(() => PostGetUrlListResultAsynch(uriListResult, occurredExc));
                        }
                    }
                }
                );
            thread.IsBackground = true;
            thread.Start();

        }

        /// <summary>
        /// Runs on the UI thread. The progress bar is hidden and controls are re-enabled before the
        /// error check, so the form is usable again even when an exception follows. A worker
        /// exception is rethrown here wrapped in GetUrlListException. A null result with no
        /// exception ends quietly.
        /// </summary>
        private void PostGetUrlListResultAsynch(UrlListResult uriListResult, Exception occurredExc)
        {
            view.HideProgress();
            view.SetControlsEnabled(true);
            if (occurredExc != null)
            {
                throw new GetUrlListException(occurredExc);
            }

            if (uriListResult == null)
            {
                return;
            }

            UpdateUiWithMergedResult(uriListResult);
        }

        /// <summary>
        /// Static wrapper that passes the CSV rows, descriptor, address parser and skipped
        /// parameters to the importer and returns its result unchanged.
        /// </summary>
        private static UrlListResult GetUrlListResultAsynch(
            LinksCsvDescriptor csvDescriptor, 
            List<CsvRow> csvRows, 
            string[] paramsToSkip, 
            UrlImporter urlImporter)
        {
            UrlListResult uriListResult =
                    urlImporter.GetUrlListResult(
                        csvRows,
                        csvDescriptor,
                        UrlHelper.GetUriFromAddressString,
                        paramsToSkip);
            return uriListResult;
        }

        /// <summary>
        /// Forwards each importer progress value straight to the progress bar controller.
        /// </summary>
        private void urlImporter_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            pbLoad.Percentage = e.Percentage;
        }

        /// <summary>
        /// A non-empty result is merged with the grid's current rows and shown, followed by a
        /// summary. An empty or null list produces only a warning. The grid error is cleared in
        /// both cases.
        /// </summary>
        private void UpdateUiWithMergedResult(UrlListResult uriListResult)
        {
            // Merge partial result with the urls already present in the grid
            var list = uriListResult.UrlList;
            if (list != null && list.Count != 0)
            {
                var previousList = this.view.GetUrlList();
                UrlsMergeResults mergedResult = UrlsMergeResults.MergeLists(uriListResult, previousList, dicUrls, dicHosts, dicDomains);

                // Go and show the data
                this.view.SetData(mergedResult);

                // Show a MessageBox with some stats
                StringBuilder sb = new StringBuilder();
                // The first line counts unique URLs out of the total read. For example, 40 kept
                // and 10 discarded as duplicates by the importer gives 40 out of 50.
                sb.AppendFormat(CultureInfo.CurrentCulture, Strings.CrawlUrlListNrUniqueUrlsOutOf, uriListResult.UrlList.Count, uriListResult.UrlList.Count + uriListResult.DiscardedDupes);
                sb.AppendLine();
                // This count comes from the merge with the existing grid and is separate from the
                // importer's own duplicate count. The extra line is added only when it is
                // non-zero.
                int discDupes = mergedResult.DuplicateDiscardedUrls;
                if (discDupes != 0)
                {
                    sb.AppendFormat(CultureInfo.CurrentCulture, Strings.CrawlUrlListDupeUrlsDiscarded, discDupes);
                }
                string message = sb.ToString();
                this.view.ShowInfoMessageBox(message);
            }
            else
            {
                this.view.ShowWarningMessageBox(Strings.CrawlUrlListNoUrlsToAdd);
            }
            this.view.ResetGridUrlsError();
        }

        /// <summary>
        /// The destination domain stays null when its checkbox is unchecked, or when the text does
        /// not parse.
        /// </summary>
        public CrawlingSessionParameters GetCrawlParameters()
        {
            Uri destinationDomain = null;
            if (view.ChkDestinationDomainChecked)
            {
                string textDest = view.TxtDestinationDomainText;
                destinationDomain = UrlHelper.GetUriFromAddressString(textDest);
            }

            // A generic parameter set with no start URI is created. The crawl then works from the
            // stored list instead of a single root.
            CrawlingSessionParameters crawlParameters = CrawlingSessionParameters.CreateGeneric(null /*uri*/);
            crawlParameters.CrawlType = EnumCrawlType.CrawlList;
            crawlParameters.List = this.UriList;
            crawlParameters.DomainLinkedTo = destinationDomain;

            IEditionMediator mediator = IocContainer.GetEditionMediator();
            // The URL limit comes from the edition mediator, not from the form. The thread count
            // comes from the numeric control, cast to int.
            crawlParameters.MaximumNumberOfUrls = mediator.MaxUrlNumber;
            crawlParameters.MaxThreads = (int)view.NudMaxThreadsValue;
            // The session name is trimmed, so surrounding spaces never reach the session.
            crawlParameters.SessionName = view.TxtSessionNameText.Trim();
            crawlParameters.DownloadNonOKContent = view.ChkDownloadNon200ContentsChecked;
            crawlParameters.IgnoreDisallow = view.ChkIgnoreDisallowChecked;
            crawlParameters.TreatRobotsTxt4xxAs404 = view.ChkTreatRobotsTxt4xxAs404Checked;
            crawlParameters.TreatRobotsTxtRed2RootAs404 = view.ChkTreatRobotsTxtRed2RootAs404Checked;
            crawlParameters.TreatRobotsTxtRedCrossAs404 = view.ChkTreatRobotsTxtRedCrossAs404Checked;

            // The proxy is read from the current app state each time this method is called.
            crawlParameters.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

            return crawlParameters;

        }

        public void ChkDestinationDomain_CheckedChanged(bool isChecked)
        {
            view.TxtDestinationDomainEnabled = isChecked;
        }

        /// <summary>
        /// Sets or clears the destination domain error indicator. It returns true only when the box
        /// is checked and holds non-empty text that does not parse. An empty box gets an error with
        /// no message and returns false.
        /// </summary>
        public bool TxtDestinationDomain_Validating()
        {
            if (view.ChkDestinationDomainChecked)
            {
                string textDest = view.TxtDestinationDomainText;
                if (string.IsNullOrEmpty(textDest))
                {
                    view.DestinationDomainError(-20, null, false);
                    return false;
                }
                else
                {
                    var uri = UrlHelper.GetUriFromAddressString(textDest);
                    if (uri == null)
                    {
                        view.DestinationDomainError(-20, BrameVel.WinFormGui.Resources.Strings.ValidationMessageInvalidUrl, false);
                        return true;
                    }
                }
                // A parsed address clears the error through the same call used when the checkbox
                // is off.
                view.DestinationDomainError(0, null, false);
            }
            else
            {
                view.DestinationDomainError(0, null, false);
            }

            return false;
        }

        /// <summary>
        /// Returns the link caption for the options panel: the "show" text while it is hidden and
        /// the "hide" text while it is visible.
        /// </summary>
        public string GetLinkOptionsText(bool visible)
        {
            if (!visible)
            {
                return Strings.CrawlFormShowCrawlOptions;
            }
            else
            {
                return Strings.CrawlFormHideCrawlOptions;
            }
        }

    }
}
