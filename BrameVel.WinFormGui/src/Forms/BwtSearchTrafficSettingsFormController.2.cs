/*
 * Drives a search-traffic settings form through its view. It loads the administered BWT site list
 * on a background thread, keeping it in a static cache shared by every controller and guarded by a
 * lock, then posts the result through the view's synchronization context to fill the site combo.
 * When the sites arrive, it restores the preferred site or the latest criteria, falling back to
 * Last90Days when a saved custom range lies outside the Last180Days window. SetLatestCriteria and
 * PreferredSite should be set before OnFormLoad, because OnSitesFetched reads them. Combo and
 * picker events set validation errors, and Criteria reads the selection back into a new object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using BrameVel.BL;
using BrameVel.BL.BWT;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public class BwtSearchTrafficSettingsFormController
    {
        private readonly IBwtSearchTrafficSettingsFormView view;

        /// <summary>
        /// Criteria from an earlier use of the form; when set, OnSitesFetched uses its site and
        /// range instead of PreferredSite and the Last90Days default.
        /// </summary>
        private SearchTrafficCriteria latestCriteria;

        /// <summary>
        /// Captured in the constructor on the creating thread; the worker thread in
        /// LoadBwtSitesAsync posts its results through it, so OnSitesFetched and
        /// OnErrorFetchingSites run there.
        /// </summary>
        private SynchronizationContext syncCtx;

        /// <summary>
        /// Static, so a site list fetched by one controller is reused by later ones, and the lock
        /// stops two loads from fetching at the same time.
        /// </summary>
        private static readonly object cachedSitesLocker = new object();
        private static List<Uri> cachedSites;

        public BwtSearchTrafficSettingsFormController(IBwtSearchTrafficSettingsFormView view)
        {
            this.view = view;
            this.syncCtx = this.view.GetSynchronizationContext();
        }

        public void SetLatestCriteria(SearchTrafficCriteria latestCriteria)
        {
            this.latestCriteria = latestCriteria;
        }

        /// <summary>
        /// A URL, not a host: OnSitesFetched parses it with new Uri and selects its Host, so a
        /// value that is not an absolute URI throws there.
        /// </summary>
        public string PreferredSite { get; set; }

        public SearchTrafficCriteria Criteria
        {
            get
            {
                // Null tells the caller there is nothing to build; no date check happens here, so
                // ValidateAll is where start > end gets rejected.
                if (!this.view.IsASiteSelected())
                {
                    return null;
                }

                string site = this.view.SelectedSite;
                SearchTrafficCriteria.EnumDateRange dateRange = this.view.SelectedEnumDateRange;

                SearchTrafficCriteria criteria = new SearchTrafficCriteria()
                {
                    SiteUrl = site,
                    DateRange = dateRange,
                    Start = this.view.StartDateValue,
                    End = this.view.EndDateValue
                };
                return criteria;
            }
        }

        public void OnFormLoad()
        {
            if (this.view.IsDesignMode)
            {
                return;
            }

            this.view.FillComboDateRanges();
            this.LoadBwtSitesAsync(true);
        }

        public List<Uri> FetchBwtSites()
        {
            // Proxy and API key are read from global app state on every call, and the keys of the
            // returned dictionary become the list in whatever order the dictionary enumerates
            // them.
            var proxySettings = TheApp.Instance.AppState.ProxySettings;
            var bwtApiKey = TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey;
            Dictionary<Uri, AdministeredSite> sites = AdministeredSite.FindAdministeredSites(bwtApiKey, DateTime.Now, proxySettings);

            var uriList = new List<Uri>();
            uriList.AddRange(sites.Keys);
            return uriList;
        }

        /// <param name="useCachedSites">Flag that indicates whether should fetch again or only use cached sites.</param>
        public void LoadBwtSitesAsync(bool useCachedSites)
        {
            // Stays disabled until a posted callback re-enables it; OnSitesFetched and
            // OnErrorFetchingSites both call SetContentEnabled(true).
            this.view.SetContentEnabled(false);

            var bwtSitesThread = new Thread(() =>
            {
                this.view.BwtSitesLoading();
                try
                {
                    List<Uri> uriList;
                    // The fetch runs inside the lock, so a second caller waits for the first and,
                    // with useCachedSites true, then takes its result instead of fetching again.
                    lock(cachedSitesLocker)
                    {
                        if (useCachedSites && cachedSites != null)
                        {
                            // The cached list instance itself is passed on and shared with every
                            // later caller.
                            uriList = cachedSites;
                        }
                        else
                        {
                            uriList = this.FetchBwtSites();
                            // Only a successful fetch is cached; if FetchBwtSites throws,
                            // cachedSites keeps its previous value.
                            cachedSites = uriList;
                        }
                    }

                    this.syncCtx.SafePost(_ =>
                    {
                        this.OnSitesFetched(uriList);
                    }, null);
                }
                catch(Exception ex)
                {
                    TheApp.Instance.RaiseAppEvent(new AppEventArgs { ExceptionDescription = ex.ToString(), IsExceptionFatal = false });
                    // An ApplicationException passes through unchanged; any other exception is
                    // wrapped in a formatted service error text, two newlines and the original
                    // message.
                    ApplicationException appEx = ex as ApplicationException;
                    if (appEx == null)
                    {
                        appEx = new ApplicationException(
                            string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName)
                            + Environment.NewLine + Environment.NewLine + ex.Message);
                    }

                    this.syncCtx.SafePost(_ =>
                    {
                        this.OnErrorFetchingSites(appEx);

                    }, null);
                }
                finally
                {
                    // Runs after success and failure alike, on the worker thread, possibly before
                    // the posted callback has run.
                    this.view.BwtSitesLoaded();
                }
            })
            { IsBackground = true };
            bwtSitesThread.Start();
        }
       
        private void OnErrorFetchingSites(ApplicationException appEx)
        {
            this.view.SetContentEnabled(true);
            this.view.SetSiteComboText(Resources.Strings.ErrorLoadingBSites);
            TheApp.Instance.CommonUIHelper.FireApplicationException(appEx);
        }

        private void OnSitesFetched(List<Uri> uriList)
        {
            this.view.SetContentEnabled(true);

            List<string> hosts = new List<string>();
            foreach (var uri in uriList)
            {
                string host = uri.Host;
                if (!hosts.Contains(host, StringComparer.InvariantCultureIgnoreCase))
                {
                    hosts.Add(host);
                }
            }

            hosts.Sort(StringComparer.InvariantCultureIgnoreCase);

            this.view.FillComboSites(hosts);

            {
                string site = null;
                if (!string.IsNullOrEmpty(this.PreferredSite))
                {
                    site = new Uri(this.PreferredSite).Host;
                }

                SearchTrafficCriteria.EnumDateRange range = SearchTrafficCriteria.EnumDateRange.Last90Days;

                // Saved criteria override PreferredSite, and their SiteUrl is used as stored,
                // without taking a Host.
                if (this.latestCriteria != null)
                {
                    site = this.latestCriteria.SiteUrl;
                    range = this.latestCriteria.DateRange;
                    if (range == SearchTrafficCriteria.EnumDateRange.Custom)
                    {
                        // A saved custom range is kept only if it fits inside the Last180Days
                        // window ending at the current BWT time; for example, a saved start
                        // earlier than that window's start switches the form to Last90Days.
                        DateTime latestAvailableTime = BwtDateRange.GetBwtTime();
                         BwtDateRange maxDateRange = BwtDateRange.GetDateRange(SearchTrafficCriteria.EnumDateRange.Last180Days,latestAvailableTime);
                        if(this.latestCriteria.Start < maxDateRange.Start || this.latestCriteria.End > maxDateRange.End)
                        {
                            range = SearchTrafficCriteria.EnumDateRange.Last90Days; //fallback.
                        }
                        else
                        {
                            // The limits are set before the values, so the saved dates are applied
                            // against the 180-day window.
                            this.SetDatePickersLimits(maxDateRange);

                            this.view.StartDateValue = this.latestCriteria.Start;
                            this.view.EndDateValue = this.latestCriteria.End;
                        }
                    }
                }

                this.view.SelectedSite = site;
                this.view.SelectedEnumDateRange = range;
                // For Custom this only enables the date panel and keeps the dates just restored;
                // for other ranges it overwrites them with computed ones.
                this.SetDateRangeInUI(range);
            }
        }

        /// <summary>
        /// Manual date entry is enabled only for Custom; any other range computes its start and end
        /// from the current BWT time and limits the pickers to the Last180Days window.
        /// </summary>
        private void SetDateRangeInUI(SearchTrafficCriteria.EnumDateRange dateRange)
        {

            this.view.SetPanelDatesEnabled(dateRange == SearchTrafficCriteria.EnumDateRange.Custom);
            if (dateRange == SearchTrafficCriteria.EnumDateRange.Custom)
            {
                return;
            }

            DateTime currentBwtDate = BwtDateRange.GetBwtTime();
            BwtDateRange selectedRange = BwtDateRange.GetDateRange( dateRange, currentBwtDate);
            var maxDateRange = BwtDateRange.GetDateRange( SearchTrafficCriteria.EnumDateRange.Last180Days, currentBwtDate);
            this.SetDatePickersLimits(maxDateRange);

            this.view.StartDateValue = selectedRange.Start;
            this.view.EndDateValue = selectedRange.End;

        }

        private void SetDatePickersLimits(BwtDateRange maxDateRange)
        {
            // EndDateMax is set as a property here and is read back by SetValidationErrorOnDates.
            this.view.EndDateMax = maxDateRange.End;
            this.view.SetEndDateMin(maxDateRange.Start);
            this.view.SetStartDateMax(maxDateRange.End);
            this.view.SetStartDateMin(maxDateRange.Start);
        }

        public void cmbDateRange_SelectedIndexChanged()
        {
            SearchTrafficCriteria.EnumDateRange selectedDateRange = this.view.SelectedEnumDateRange;
            this.SetDateRangeInUI(selectedDateRange);
        }


        public void cmbProperty_SelectedIndexChanged()
        {
            this.view.SetValidationErrorOnProperty(string.Empty);
            this.view.ClearErrors();
            if (!this.view.IsASiteSelected())
            {
                this.view.SetValidationErrorOnProperty(Resources.Strings.GwtSearchAnalyticsValidationMsgSelectProperty);
            }
        }
        
        public void dtpStartDate_ValueChanged()
        {
            // Both markers are cleared because ValidateDates sets at most one of them.
            this.view.SetValidationErrorOnEndDate(string.Empty);
            this.view.SetValidationErrorOnStartDate(string.Empty);
            this.ValidateDates();
        }

        public void dtpEndDate_ValueChanged()
        {
            this.view.SetValidationErrorOnEndDate(string.Empty);
            this.view.SetValidationErrorOnStartDate(string.Empty);
            this.ValidateDates();
        }

        private void ValidateDates()
        {
            this.view.ClearErrors();
            DateTime start = this.view.StartDateValue;
            DateTime end = this.view.EndDateValue;
            if (start > end)
            {
                this.SetValidationErrorOnDates(end);
            }

        }

        private void SetValidationErrorOnDates(DateTime end)
        {
            string msg = Resources.Strings.GwtSearchAnalyticsValidationMsgStartDateGreaterThenEndDate;
            // While end is below the max, the end date can still move later, so the error goes on
            // the end picker; when end sits at the max, only the start can be fixed.
            if (end < this.view.EndDateMax)
            {
                this.view.SetValidationErrorOnEndDate(msg);
            }
            else
            {
                this.view.SetValidationErrorOnStartDate(msg);
            }
        }

        public bool ValidateAll()
        {
            // Stops at the first failure, so a missing site hides any date error; returns true
            // only when a site is selected and start <= end.
            this.view.ClearErrors();

            if (!this.view.IsASiteSelected())
            {
                this.view.SetValidationErrorOnProperty(Resources.Strings.GwtSearchAnalyticsValidationMsgSelectProperty);
                return false;
            }
            DateTime start = this.view.StartDateValue;
            DateTime end = this.view.EndDateValue;
            if (start > end)
            {
                this.SetValidationErrorOnDates(end);
                return false;
            }
            return true;
        }
    }
}
