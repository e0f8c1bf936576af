/*
 * Lets the user build the URL list for a list crawl, then turns the dialog's inputs into crawl
 * settings. Clipboard text or a chosen CSV file is parsed on a background thread by a UrlImporter,
 * which reports its progress to the dialog's progress bar. The result is handed back to the UI
 * thread through the view, where it is merged with the URLs already in the grid and a summary is
 * shown. When OK is pressed, the destination domain is validated and the grid is copied into
 * UriList. GetCrawlParameters then reads UriList, so it depends on a successful OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Threading;
using BrameVel.WinFormGui.Controls;
using BrameVel.BL;
using BrameVel.BL.UrlImport;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider;
using BrameVel.WinFormGui.Persistence;
using System.Linq;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL.CSV;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.EditionMediators;


namespace BrameVel.WinFormGui.Forms
{
    public class CrawlListFormController
    {
        /// <summary>
        /// URL keys are compared case-sensitively, while host and domain keys ignore case. The same
        /// three instances are passed to every MergeLists call, so whatever the merge stores in
        /// them carries over from one import to the next.
        /// </summary>
        private Dictionary<string, UrlDescriptor> dicUrls = new Dictionary<string, UrlDescriptor>(StringComparer.InvariantCulture);
        private Dictionary<string, NameCounter> dicHosts = new Dictionary<string, NameCounter>(StringComparer.InvariantCultureIgnoreCase);
        private Dictionary<string, NameCounter> dicDomains = new Dictionary<string, NameCounter>(StringComparer.InvariantCultureIgnoreCase);
        private ICrawlListFormView view;
        /// <summary>
        /// Taken once from the view in the constructor; every importer created here writes its
        /// percentages into it.
        /// </summary>
        private TextProgressBarController pbLoad;
        public int MaxThreadsMaxScale { get; set; }

        /// <summary>
        /// Reads the edition's thread limit once, at construction; the public setter lets callers
        /// replace it afterwards.
        /// </summary>
        public CrawlListFormController(ICrawlListFormView view)
        {
            this.view = view;
            TheApp.Instance.RaiseVSSHelpEvent(CommandType.CrawlList.ToString());
            this.pbLoad = view.GetTextProgressBarView().Controller;
            var editionMediator = IocContainer.GetEditionMediator();
            this.MaxThreadsMaxScale = editionMediator.MaxThreadsNonAdmSites;
        }

        public void Load()
        {
            List<LinksCsvDescriptor> cvsProviders = LinksCsvDescriptor.GetKnownProviders();
            view.SetContextMenu(cvsProviders);
        }

        /// <returns>if dialog can close (validations passed) </returns>
        public bool btnOK_Click()
        {
            if (view.ChkDestinationDomainChecked)
            {
                string destinationDomain = view.TextBoxDestinationDomainText;
                Uri destinationDomainUri = UrlHelper.GetUriFromAddressString(destinationDomain);
                if (destinationDomainUri == null)
                {
                    view.DestinationDomainError(-20, 
                        Strings.ValidationMessageInvalidUrl, true);
                    return false;
                }
            }

            // A null grid list is treated the same as an empty one and produces the "no URLs"
            // error.
            IEnumerable<UrlDescriptor> urls = view.GetUrlList();

            List<Uri> list = new List<Uri>();
            if (urls != null)
            {
                foreach (UrlDescriptor urlD in urls)
                {
                    list.Add(urlD.Url);
                }
            }
            
            if (list.Count == 0)
            {
                view.GridUrlsError(Strings.CrawlUrlListNoUrlsInList);
                return false;
            }
            else
            {
                // UriList is assigned before the dialog closes and only on this success path, so
                // GetCrawlParameters sees a null list if OK never passed.
                UriList = list;
                this.view.CloseDialog();
                return true;
            }
        }

        public List<Uri> UriList { get; private set; }

        public void AddFromClipboard()
        {
            // A null clipboard result returns before any progress is shown or any controls are
            // disabled.
            var urlString = this.view.GetFromClipboard();
            if (urlString == null)
                return;

            var appState = TheApp.Instance.AppState;
            // Session IDs, URL tags and user parameters are merged into one set of query
            // parameters that the importer is told to skip.
            var paramsToSkip = SiteFetcherDialogController.GetMergedParams(
                appState.SessionIDs, appState.UrlTags, appState.UserParameters);

            // A new importer per import means the PercentageChanged subscription never piles up on
            // a shared instance.
            UrlImporter importer = new UrlImporter();
            importer.PercentageChanged += new EventHandler<ProgressionEventArgs>(importer_PercentageChanged);
            this.view.ShowProgress();
            // Captured here on the calling thread so the worker can apply the same UI culture.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            Thread thread = new Thread(
                delegate()
                {
                    // Controls stay disabled until PostGetUrlListResultAsynch turns them back on
                    // from the UI thread.
                    this.view.SetControlsEnabled(false);
                    Thread.CurrentThread.CurrentUICulture = culture; // so that error messages are localized
                    Exception occurredExc = null;
                    UrlListResult uriListResult = null;
                    try
                    {
                        uriListResult = importer.GetUrlListFromPlainText(urlString, 
                            (adrString) => UrlHelper.GetUriFromAddressString(adrString), paramsToSkip);
                    }
                    catch (Exception ex)
                    {
                        // The exception is stored rather than thrown, so it can be raised on the
                        // UI thread instead of ending the worker.
                        occurredExc = ex;
                    }
                    finally
                    {
                        // The finally block posts back on both success and failure, but only while
                        // the form still exists; otherwise the result is dropped.
                        if (view.IsFormAvailable)
                        {
                            view.InvokeAction(delegate()
                            {
                                PostGetUrlListResultAsynch(uriListResult, occurredExc);
                            });
                        }
                    }
                }
            );
            // A background thread does not keep the process alive if the application exits during
            // an import.
            thread.IsBackground = true;
            thread.Start();
        }

        public void AddFromCvsFile(LinksCsvDescriptor csvDescriptor)
        {
            string cvsFile = this.view.OpenCvsFileDialog();
            if (string.IsNullOrEmpty(cvsFile))
                return;


            // The descriptor is passed by reference, so the view may replace the provider chosen
            // from the menu; a null descriptor or null rows ends the import before progress is
            // shown.
            List<CsvRow> csvRows = this.view.GetCsvUrls(cvsFile, ref csvDescriptor);
            if (csvDescriptor == null || csvRows == null)
                return;

            var appState = TheApp.Instance.AppState;
            var paramsToSkip = SiteFetcherDialogController.GetMergedParams(
                appState.SessionIDs, appState.UrlTags, appState.UserParameters);

            UrlImporter importer = new UrlImporter();
            importer.PercentageChanged += new EventHandler<ProgressionEventArgs>(importer_PercentageChanged);
            this.view.ShowProgress();
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            Thread thread = new Thread(
                delegate()
                {
                    this.view.SetControlsEnabled(false);
                    Thread.CurrentThread.CurrentUICulture = culture; // so that error messages are localized
                    Exception occurredExc = null;
                    UrlListResult uriListResult = null;
                    try
                    {
                        uriListResult = GetUrlListResultAsynch(csvDescriptor, csvRows, paramsToSkip, importer);
                    }
                    catch (Exception ex)
                    {
                        occurredExc = ex;
                    }
                    finally
                    {
                        if (view.IsFormAvailable)
                        {
                            view.InvokeAction(delegate()
                            {
                                PostGetUrlListResultAsynch(uriListResult, occurredExc);
                            });
                        }
                    }
                }
                );
            thread.IsBackground = true;
            thread.Start();
        }

        // this must be called from UI Thread
        private void PostGetUrlListResultAsynch(UrlListResult uriListResult, Exception occurredExc)
        {
            this.view.HideProgress();
            this.view.SetControlsEnabled(true);

            if(occurredExc != null)
            {
                throw new GetUrlListException(occurredExc);
            }

            if (uriListResult == null)
                return;

            UpdateUiWithMergedResult(uriListResult);
        }

        /// <summary>
        /// Runs on the worker thread and is static, so it touches no controller or view state.
        /// </summary>
        private static UrlListResult GetUrlListResultAsynch(LinksCsvDescriptor csvDescriptor, List<CsvRow> csvRows, string[] paramsToSkip,
            UrlImporter importer)
        {
            UrlListResult uriListResult = importer.GetUrlListResult(csvRows, csvDescriptor, 
                (adrString) => UrlHelper.GetUriFromAddressString(adrString), paramsToSkip);

            return uriListResult;
        }

        /// <summary>
        /// Forwards each importer percentage to the progress bar controller obtained in the
        /// constructor.
        /// </summary>
        private void importer_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            this.pbLoad.Percentage = e.Percentage;
        }

        private void UpdateUiWithMergedResult(UrlListResult uriListResult)
        {
            // An empty import result goes to the warning branch; otherwise the new URLs are merged
            // with the current grid contents.
            if (uriListResult.UrlList != null && uriListResult.UrlList.Count != 0)
            {
                IEnumerable<UrlDescriptor> oldList = this.view.GetUrlList();
                UrlsMergeResults res = UrlsMergeResults.MergeLists(uriListResult, oldList, dicUrls, dicHosts, dicDomains);
                this.view.SetData(res);

                StringBuilder msg = new StringBuilder();
                // Reports unique URLs against everything read, e.g. 40 unique URLs with 5 dupes
                // discarded inside the import gives "40 out of 45".
                msg.AppendFormat(CultureInfo.CurrentCulture,
                                                    Strings.CrawlUrlListNrUniqueUrlsOutOf,
                                                    uriListResult.UrlList.Count, uriListResult.UrlList.Count + uriListResult.DiscardedDupes
                                                    );
                msg.AppendLine();
                // A second line appears only when the merge dropped URLs already in the grid.
                int duplicateDiscardedUrls = res.DuplicateDiscardedUrls;
                if (duplicateDiscardedUrls != 0)
                {
                    msg.AppendFormat(CultureInfo.CurrentCulture,
                                                    Strings.CrawlUrlListDupeUrlsDiscarded,
                                                    duplicateDiscardedUrls);
                }
                string message = msg.ToString();
                this.view.ShowInfoMessageBox(message);
            }
            else
            {
                this.view.ShowWarningMessageBox(Strings.CrawlUrlListNoUrlsToAdd);
            }

            // Runs in both branches, clearing any "no URLs" error left by a failed OK.
            this.view.ResetGridUrlsError();
        }

        /// <summary>
        /// The destination domain stays null when the box is unchecked or its text does not parse.
        /// The URL cap comes from the edition mediator rather than the form, and images are always
        /// stored.
        /// </summary>
        public CrawlingSessionParameters GetCrawlParameters()
        {
            Uri destinationDomain = null;
            if (view.ChkDestinationDomainChecked)
            {
                string destinationDomainString = view.TxtDestinationDomainText;
                destinationDomain = UrlHelper.GetUriFromAddressString(destinationDomainString);
            }

            CrawlingSessionParameters csParams = CrawlingSessionParameters.CreateGeneric(null);
            csParams.CrawlType = EnumCrawlType.CrawlList;
            csParams.List = this.UriList;
            csParams.DomainLinkedTo = destinationDomain;

            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            csParams.MaximumNumberOfUrls = editionMediator.MaxUrlNumber;

            csParams.MaxThreads = this.view.NudMaxThreadsValue;
            // Trimmed, so a name made only of spaces becomes an empty string.
            csParams.SessionName = this.view.TxtSessionNameText.Trim();

            csParams.DownloadNonOKContent = this.view.ChkDownloadNon200ContentsChecked;
            csParams.IgnoreDisallow = this.view.ChkIgnoreDisallowChecked;

            csParams.TreatRobotsTxt4xxAs404 = view.ChkTreatRobotsTxt4xxAs404Checked;
            csParams.TreatRobotsTxtRed2RootAs404 = view.ChkTreatRobotsTxtRed2RootAs404Checked;
            csParams.TreatRobotsTxtRedCrossAs404 = view.ChkTreatRobotsTxtRedCrossAs404Checked;
            csParams.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
            csParams.StoreImages = true;

            return csParams;
        }

        /// <summary>
        /// Keeps the text box enabled exactly when the checkbox is checked.
        /// </summary>
        public void ChkDestinationDomain_CheckedChanged(bool isChecked)
        {
            this.view.TxtDestinationDomainEnabled = isChecked;
        }

        /// <returns>cancel</returns>
        public bool TxtDestinationDomain_Validating()
        {
            if (view.ChkDestinationDomainChecked)
            {
                string txt = view.TxtDestinationDomainText;
                if (string.IsNullOrEmpty(txt))
                {
                    view.DestinationDomainError(-20, null, false);
                    return false;
                }

                Uri destinationDomainUri = UrlHelper.GetUriFromAddressString(txt);
                if (destinationDomainUri == null)
                {
                    view.DestinationDomainError(-20,
                        Strings.ValidationMessageInvalidUrl, false);
                    return true;
                }
                else
                {
                    view.DestinationDomainError(0, null, false);
                }
            }
            else 
            {
                view.DestinationDomainError(0, null, false);
            }
            
            return false;
        }

        public string GetLinkOptionsText(bool visible)
        {
            // Visible options get the "hide" caption and hidden options get the "show" caption, so
            // the link always offers the opposite action.
            string text = visible ? Strings.CrawlFormHideCrawlOptions : Strings.CrawlFormShowCrawlOptions;
            return text;
        }
    }
}
