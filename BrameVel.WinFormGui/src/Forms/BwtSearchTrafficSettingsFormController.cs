/*
 * Holds the logic behind the search-traffic settings dialog and talks to the form only through
 * IBwtSearchTrafficSettingsFormView. On load it fills the date-range combo and starts
 * LoadBwtSitesAsync. That method fetches the BWT site list on a background thread, or reuses a
 * static cache shared by every instance, then posts OnSitesFetched or OnErrorFetchingSites back
 * through the captured synchronization context. OnSitesFetched fills the site combo and restores
 * defaults from PreferredSite and latestCriteria, and SetDateRangeInUI keeps the pickers inside
 * the 90-day window. The remaining handlers and ValidateAll set or clear per-control error icons,
 * and Criteria reads the final choice.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using BrameVel.BL;
using BrameVel.BL.BWT;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public class BwtSearchTrafficSettingsFormController
    {
        private readonly IBwtSearchTrafficSettingsFormView view;
        /// <summary>
        /// Read only in OnSitesFetched, so it must be set before the site load completes to have
        /// any effect.
        /// </summary>
        private SearchTrafficCriteria latestCriteria;
        /// <summary>
        /// Captured once in the constructor; every result from the loading thread is posted through
        /// it.
        /// </summary>
        private SynchronizationContext syncCtx;
        /// <summary>
        /// Static, so the list is shared by all dialogs for the life of the process; it is read and
        /// written only under cachedSitesLocker.
        /// </summary>
        private static List<Uri> cachedSites;
        private static object cachedSitesLocker = new object();

        public BwtSearchTrafficSettingsFormController(IBwtSearchTrafficSettingsFormView view)
        {
            this.view = view;
            syncCtx = view.GetSynchronizationContext();
        }

        public void SetLatestCriteria(SearchTrafficCriteria latestCriteria)
        {
            this.latestCriteria = latestCriteria;
        }

        /// <summary>
        /// Must be an absolute URI string when set, since OnSitesFetched passes it to the Uri
        /// constructor.
        /// </summary>
        public string PreferredSite { get; set; }

        public SearchTrafficCriteria Criteria
        {
            get
            {
                // Returns null when no site is selected, so callers must check before using the
                // result.
                if (!view.IsASiteSelected()) return null;
                string propText = view.SelectedSite;
                SearchTrafficCriteria.EnumDateRange selectedEnumDateRange = view.SelectedEnumDateRange;
                // SiteUrl holds the host string shown in the combo, not a full URL.
                var criteria = new SearchTrafficCriteria()
                {
                    SiteUrl = propText,
                    DateRange = selectedEnumDateRange,
                    Start = view.StartDateValue,
                    End = view.EndDateValue,
                };
                return criteria;
            }
        }

        public void OnFormLoad()
        {
            if (!view.IsDesignMode)
            {
                view.FillComboDateRanges();
                LoadBwtSitesAsync(useCachedSites: true);
            }
        }

        public List<Uri> FetchBwtSites()
        {
            // Uses the app-wide proxy and stored key; any exception from the lookup propagates to
            // the catch in LoadBwtSitesAsync.
            ProxySettings proxySettings = TheApp.Instance.AppState.ProxySettings;
            string bwtAuthorizationJson = TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey;
            Dictionary<Uri, AdministeredSite> administeredSites = AdministeredSite.FindAdministeredSites(bwtAuthorizationJson, DateTime.Now, proxySettings);
            List<Uri> properties = new List<Uri>();
            // Only the keys are kept; duplicate hosts and ordering are handled in OnSitesFetched.
            properties.AddRange(administeredSites.Keys);
            return properties;
        }

        public void LoadBwtSitesAsync(bool useCachedSites)
        {
            // 1. Load sites from cache or site, in the secondary thread
            view.SetContentEnabled(false);
            // Content is disabled on the calling UI thread before this thread starts, and it is
            // re-enabled only in the posted success or error callback.
            var bgThread = new Thread(() =>
            {
                List<Uri> uriList;
                view.BwtSitesLoading();
                try
                {
                    // The fetch runs inside the lock, so a second concurrent load waits and then,
                    // if useCachedSites is true, gets the freshly cached list.
                    lock (cachedSitesLocker)
                    {
                        if (useCachedSites && cachedSites != null)
                        {
                            uriList = cachedSites;
                        }
                        else 
                        {
                            uriList = FetchBwtSites();
                            // The cache is replaced only after a fetch that did not throw, so a
                            // failed reload keeps the previous list.
                            cachedSites = uriList;
                        }
                    }
                    // Posting hands the list to the UI thread, because the callback touches
                    // controls.
                    SynchronizationContextTrait.SafePost(syncCtx, _ => OnSitesFetched(uriList), null);
                }
                catch (Exception e) 
                {
                    {
                        // The full exception text is reported as a non-fatal event before the
                        // user-facing message is built.
                        TheApp.Instance.RaiseAppEvent(new AppEventArgs { ExceptionDescription = e.ToString(), IsExceptionFatal = false });
                        // An ApplicationException is passed on unchanged; any other exception is
                        // wrapped with the localized service error text, two line breaks and the
                        // original message.
                        if (!(e is ApplicationException appEx))
                        {
                            appEx = new ApplicationException(
                                string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) +
                                Environment.NewLine + Environment.NewLine + e.Message);
                        }
                        SynchronizationContextTrait.SafePost(syncCtx,_ => { OnErrorFetchingSites(appEx); }, null);
                    }
                }
                finally
                {
                    // Runs whether or not the fetch threw.
                    view.BwtSitesLoaded();
                }
            });
            // A background thread does not keep the process alive if the app exits during a slow
            // fetch.
            bgThread.IsBackground = true;
            bgThread.Start();
        }

        private void OnErrorFetchingSites(ApplicationException appEx)
        {
            view.SetContentEnabled(true);
            // The error text appears as the site combo's text, and the bound list is left as it
            // was.
            view.SetSiteComboText(Strings.ErrorLoadingBSites);

            TheApp.Instance.CommonUIHelper.FireApplicationException(appEx);
        }

        private void OnSitesFetched(List<Uri> uriList)
        {
            view.SetContentEnabled(true);

            // 2. Fill combobox and set default somewhere around the latest option
            List<string> properties = new List<string>();
            foreach (var uri in uriList)
            {
                string host = uri.Host;
                if (!properties.Contains(host, StringComparer.InvariantCultureIgnoreCase)) properties.Add(host);
            }

            // Sorting makes the order independent of the dictionary's key order.
            properties.Sort(StringComparer.InvariantCultureIgnoreCase);

            view.FillComboSites(properties);

            // 3.2 set latest selected criteria (independently of fetch sites thread result)
            string defaultHost = null;
            if (!string.IsNullOrEmpty(PreferredSite))
            {
                Uri preferredSiteUri = new Uri(PreferredSite);
                // Only the host is kept, matching the strings bound to the combo.
                defaultHost = preferredSiteUri.Host;
            }

            // 4. add loaded sites to the page (done previously, but we assign date ranges here to somehow override the data)
            SearchTrafficCriteria.EnumDateRange enumDateRange = SearchTrafficCriteria.EnumDateRange.Last7days;
            // When the form is opened from the page this should be set
            if (latestCriteria != null)
            {
                // latestCriteria takes precedence over PreferredSite, and its SiteUrl must equal a
                // listed host exactly to be selected.
                defaultHost = latestCriteria.SiteUrl;
                enumDateRange = latestCriteria.DateRange;
                // Custom date range: BwtSearchTraffic settings dialog can be opened again to edit dates, and original criteria (when selected in macro settings) should be set
                if (enumDateRange == SearchTrafficCriteria.EnumDateRange.CustomRange)
                {
                    // Last 90 days info is the maximum date range
                    DateTime bwtInfoTime = BwtDateRange.GetBwtTime();
                    BwtDateRange maxDateRange = BwtDateRange.GetDateRange(SearchTrafficCriteria.EnumDateRange.Last90days, bwtInfoTime);
                    // Last criteria is before today - BWT date range or in between start and end - BWT date range, just use for default values, still going to be able to set dates manually
                    if (latestCriteria.Start < maxDateRange.Start || latestCriteria.End > maxDateRange.End)
                    {
                        enumDateRange = SearchTrafficCriteria.EnumDateRange.Last7days;
                    }
                    else // Last criteria date range will fit in the last 90days, and I can use it as default values
                    {
                        // Limits go first because a DateTimePicker throws when its Value falls
                        // outside MinDate and MaxDate.
                        SetDatePickersLimits(maxDateRange);
                        view.StartDateValue = latestCriteria.Start;
                        view.EndDateValue = latestCriteria.End;
                    }
                }
            }

            // Runs after the combo is filled; a missing or unmatched host leaves no site selected.
            view.SelectedSite = defaultHost;
            // For CustomRange, SetDateRangeInUI then only enables the date panel, which keeps the
            // restored dates.
            view.SelectedEnumDateRange = enumDateRange;

            // Setting the index can raise the range combo's change event, which also calls
            // SetDateRangeInUI; this explicit call covers an index that did not change.
            SetDateRangeInUI(enumDateRange);
        }

        private void SetDateRangeInUI(SearchTrafficCriteria.EnumDateRange dateRange)
        {
            // The pickers are editable only for CustomRange, and for that range the current values
            // and limits are left as they are.
            view.SetPanelDatesEnabled(dateRange == SearchTrafficCriteria.EnumDateRange.CustomRange);
            if (dateRange == SearchTrafficCriteria.EnumDateRange.CustomRange) return;

            DateTime bwtInfoTime = BwtDateRange.GetBwtTime();
            // Both ranges come from the same BWT time, so the preset always fits inside the 90-day
            // limits set next.
            BwtDateRange dRange = BwtDateRange.GetDateRange(dateRange, bwtInfoTime);
            BwtDateRange maxDateRange = BwtDateRange.GetDateRange(SearchTrafficCriteria.EnumDateRange.Last90days, bwtInfoTime);
            SetDatePickersLimits(maxDateRange);
            // Start is written before End; once events are processed, the end-date change
            // revalidates and clears any error raised between the two writes.
            view.StartDateValue = dRange.Start;
            view.EndDateValue = dRange.End;
        }

        private void SetDatePickersLimits(BwtDateRange maxDateRange)
        {
            // Max should be set first
            view.EndDateMax = maxDateRange.End;
            // Then the rest
            view.SetEndDateMin(maxDateRange.Start);
            // The start picker gets the same window as the end picker.
            view.SetStartDateMax(maxDateRange.End);
            view.SetStartDateMin(maxDateRange.Start);
        }

        public void cmbDateRange_SelectedIndexChanged()
        {
            SearchTrafficCriteria.EnumDateRange selectedEnumDateRange = view.SelectedEnumDateRange;
            SetDateRangeInUI(selectedEnumDateRange);
        }

        public void cmbProperty_SelectedIndexChanged()
        {
            // ClearErrors removes date errors too, so changing the site also hides any start or
            // end error until the dates change again.
            view.SetValidationErrorOnProperty(string.Empty);
            view.ClearErrors();
            if (!view.IsASiteSelected())
            {
                view.SetValidationErrorOnProperty(Strings.GwtSearchAnalyticsValidationMsgSelectProperty);
            }
        }

        public void dtpStartDate_ValueChanged()
        {
            // Both date errors are cleared because either picker may have been flagged by
            // SetValidationErrorOnDates.
            view.SetValidationErrorOnEndDate(string.Empty);
            view.SetValidationErrorOnStartDate(string.Empty);
            ValidateDates();
        }

        public void dtpEndDate_ValueChanged()
        {
            view.SetValidationErrorOnEndDate(string.Empty);
            view.SetValidationErrorOnStartDate(string.Empty);
            ValidateDates();
        }

        private void ValidateDates()
        {
            view.ClearErrors();
            DateTime start = view.StartDateValue;
            DateTime end = view.EndDateValue;

            if (start > end)
            {
                // Equal dates are valid; only a start strictly after the end is flagged.
                SetValidationErrorOnDates(end);
            }
        }

        private void SetValidationErrorOnDates(DateTime end)
        {
            string errorMessage = Strings.GwtSearchAnalyticsValidationMsgStartDateGreaterThenEndDate;

            // The error goes on the picker the user can still move: the end picker while it is
            // below its maximum, otherwise the start picker. Example: start day 8, end day 5 and
            // maximum day 10 flag the end picker.
            if (end < view.EndDateMax)
            {
                view.SetValidationErrorOnEndDate(errorMessage);
            }
            else
            {
                view.SetValidationErrorOnStartDate(errorMessage);
            }
        }

        public bool ValidateAll()
        {
            view.ClearErrors();
            // The site is checked first and returns early, so date errors are not shown while no
            // site is selected.
            if (!view.IsASiteSelected())
            {
                view.SetValidationErrorOnProperty(Strings.GwtSearchAnalyticsValidationMsgSelectProperty);
                return false;
            }

            // End < Start
            DateTime start = view.StartDateValue;
            DateTime end = view.EndDateValue;

            if (start > end)
            {
                SetValidationErrorOnDates(end);
                return false;
            }

            // Only reached with a site selected and a start that is not after the end.
            return true;
        }
    }
}
