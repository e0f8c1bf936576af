/*
 * Presenter for the search-analytics settings panel. LoadGSitesAsync fetches the verified sites
 * for GscService and hands them to the view; OnGSitesLoaded and OnErrorLoadingGSites are the
 * public entry points for the results. OnGSitesLoaded fills the property, date range, search type,
 * device, country and operator controls. If SetLatestCriteria was called beforehand, it restores
 * that criteria set; otherwise it applies defaults. The Criteria property then builds a fresh
 * SearchAnalyticsCriteria from the current selections. Dates come from SADateRange relative to
 * GetPacificDayligthTime, and the date pickers are always limited to the last-90-days window.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using BrameVel.Spider;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public class GwtSearchAnalyticsSettingsPanelController
    {
        /// <summary>
        /// Wraps a site URL for combo binding; instances sort by the URL string using
        /// String.CompareTo.
        /// </summary>
        public class UrlDescr : IComparable<UrlDescr>
        {
            public UrlDescr(Uri url)
            {
                this.Url = url;
            }
            public Uri Url { get; private set; }
            public string Text { get { return Url.ToString(); } }

            #region IComparable<UrlDescr> Members
            public int CompareTo(UrlDescr other)
            {
                return Text.CompareTo(other.Text);
            }
            #endregion
        }

        private IGwtSearchAnalyticsSettingsPanelView view;
        /// <summary>
        /// Null until OnGSitesLoaded, which replaces it with a new list each time; Criteria hands
        /// out this same instance rather than a copy.
        /// </summary>
        private List<SearchAnalyticsCriteria.Filter> filters;
        /// <summary>
        /// Read only in OnGSitesLoaded, so it affects the controls only if set before the sites
        /// load.
        /// </summary>
        private SearchAnalyticsCriteria latestCriteria;

        public GwtSearchAnalyticsSettingsPanelController(IGwtSearchAnalyticsSettingsPanelView view)
        {
            this.view = view;
        }

        public List<SearchAnalyticsCriteria.Filter> Filters
        {
            get
            {
                return filters;
            }
        }

        public async Task LoadGSitesAsync()
        {
            // Not re-enabled on success here; OnGSitesLoaded and OnErrorLoadingGSites turn the
            // view back on.
            view.EnableControl = false;

            List<GSite> gSites;
            try
            {
                gSites = await GSite.GetVerifiedSites(GscService);

                view.SafeOnGSitesLoaded(gSites);
            }
            catch (Exception ex)
            {
                // Every failure is logged as a non-fatal app event with the full exception text
                // before the user-facing message is built.
                TheApp.Instance.RaiseAppEvent(new AppEventArgs { ExceptionDescription = ex.ToString(), IsExceptionFatal = false });

                // The message is the formatted service error, a blank line, then the original
                // exception message.
                var errMsg = string.Format(System.Globalization.CultureInfo.CurrentUICulture, BL.BLStrings.AdmSitesWtErrorMsg, BL.BLStrings.AdmSiteGwtServiceName)
                    + System.Environment.NewLine + System.Environment.NewLine + ex.Message;

                ApplicationException appExc = new ApplicationException(errMsg);
                view.RaiseApplicationException(appExc);
            }
        }

        public void OnErrorLoadingGSites(ApplicationException appExc)
        {
            // Re-enables the view and shows the error text in the property combo before passing
            // the exception on.
            this.view.EnableControl = true;
            this.view.ComboPropertyText = Strings.ErrorLoadingGSites;

            TheApp.Instance.CommonUIHelper.FireApplicationException(appExc);
        }

        public void OnGSitesLoaded(List<GSite> gSites)
        {
            view.EnableControl = true;

            List<UrlDescr> urlDescrs = new List<UrlDescr>();
            foreach (GSite site in gSites)
            {
                urlDescrs.Add(new UrlDescr(site.Url));
            }
            // Sorting makes the property combo list sites alphabetically by URL text.
            urlDescrs.Sort();

            this.view.ComboPropertyText = String.Empty;
            UrlDescr dummyUrlDesc = null;
            this.view.ComboPropertyDisplayMember = ObjectTrait.ExtractPropertyName<string>(dummyUrlDesc, () => dummyUrlDesc.Text);
            this.view.ComboPropertyValueMember = ObjectTrait.ExtractPropertyName<Uri>(dummyUrlDesc, () => dummyUrlDesc.Url);
            this.view.ComboPropertyDataSource = urlDescrs;

            // The date range combo must be filled before its index is set further down.
            this.view.SetDateRangeDataSource();

            // set defaults
            var criteriaProperty = this.PreferredSiteProperty;
            // Defaults used when no earlier criteria exist: the preferred site, last 28 days, web
            // search and desktop, with no filters.
            var criteriaDateRageEnum = SearchAnalyticsCriteria.EnumDateRange.LAST_28_DAYS;
            var criteriaSearchTypeEnum = SearchAnalyticsCriteria.EnumSearchType.web;
            var criteriaDeviceEnum = SearchAnalyticsCriteria.EnumDevice.DESKTOP;
            this.filters = new List<SearchAnalyticsCriteria.Filter>();

            // set previous specified values of criteria
            if (this.latestCriteria != null)
            {
                criteriaProperty = this.latestCriteria.Property;
                criteriaDateRageEnum = this.latestCriteria.DateRange;
                criteriaSearchTypeEnum = this.latestCriteria.SearchType;
                criteriaDeviceEnum = this.latestCriteria.Device;
                if (this.latestCriteria.QueryFilters != null)
                {
                    // Filters are cloned so later edits to this list leave the stored criteria
                    // unchanged.
                    this.filters = new List<SearchAnalyticsCriteria.Filter>(this.latestCriteria.QueryFilters.Count);
                    foreach (var filter in this.latestCriteria.QueryFilters)
                    {
                        this.filters.Add(SearchAnalyticsCriteria.Filter.Clone(filter));
                    }
                }

                // A custom range is kept only if both ends lie inside the current last-90-days
                // window; a saved range starting 100 days ago falls before the window and is
                // replaced by LAST_28_DAYS.
                if (criteriaDateRageEnum == SearchAnalyticsCriteria.EnumDateRange.CUSTOM)
                {
                    var pdt = SADateRange.GetPacificDayligthTime();
                    var dynamicDateRage = SADateRange.GetDateRange(SearchAnalyticsCriteria.EnumDateRange.LAST_90_DAYS, pdt);
                    if (latestCriteria.Start < dynamicDateRage.Start || latestCriteria.End > dynamicDateRage.End)
                    {
                        criteriaDateRageEnum = SearchAnalyticsCriteria.EnumDateRange.LAST_28_DAYS;
                    }
                    else
                    {
                        // Limits are set before the values so the pickers accept them.
                        this.SetDatePickersLimits(dynamicDateRage);
                        view.StartDateValue = latestCriteria.Start;
                        view.EndDateValue = latestCriteria.End;
                    }
                }
            }

            // set values of controls
            if (view.ComboPropertyItemsCount != 0)
            {
                var criteriaPropertyIndex = this.FindPropertyIndex(criteriaProperty);
                if (criteriaPropertyIndex != -1)
                {
                    // An unmatched or empty property leaves the combo blank with no selection, and
                    // Criteria then returns null until the user picks one.
                    view.ComboPropertySelectedIndex = criteriaPropertyIndex;
                }
                else
                {
                    view.ComboPropertyResetText();
                    view.ComboPropertySelectedIndex = -1;
                }
            }

            // Casting the enum to an index requires the combo items to follow the enum's member
            // order; the same holds for search type and device.
            view.ComboDateRangeSelectedIndex = (int)criteriaDateRageEnum;

            view.SetSearchTypeDataSource();
            view.ComboSearchTypeSelectedIndex = (int)criteriaSearchTypeEnum;

            view.SetDeviceDataSource();
            view.ComboDeviceSelectedIndex = (int)criteriaDeviceEnum;

            // set countries
            List<ISO3166CountryDescriptor> countryDescriptors = new List<ISO3166CountryDescriptor>(ISO3166CountryDescriptor.listCountriesByName);
            // Worldwide sits at index 0, so each country's combo index is its list index plus one.
            countryDescriptors.Insert(0, ISO3166CountryDescriptor.Worldwide);

            ISO3166CountryDescriptor dummyCountry = null;
            view.ComboCountryDisplayMember = ObjectTrait.ExtractPropertyName<string>(dummyCountry, () => dummyCountry.EnglishName);
            view.ComboCountryDataSource = countryDescriptors;

            int choosedCountryIndex = -1;
            if (this.latestCriteria != null && this.latestCriteria.Country != null)
            {
                // Compares references, so only the same descriptor instance matches, not an equal
                // copy.
                choosedCountryIndex = ISO3166CountryDescriptor.listCountriesByName.FindIndex(x => (object)x == (object)latestCriteria.Country);
            }
            // Maps -1 (no country or no match) to 0, Worldwide; a country at list index 4 becomes
            // combo index 5.
            view.ComboCountrySelectedIndex = ++choosedCountryIndex;


            // filters
            view.SetOperatorDataSource();
            // Operators are set before the grid is bound.
            view.BindGrid();
        }

        /// <summary>
        /// Exact, case-sensitive match against each item's URL text; null or empty input and no
        /// match both give -1.
        /// </summary>
        private int FindPropertyIndex(string property)
        {
            if (String.IsNullOrEmpty(property)) return -1;

            for (int i = 0; i < view.ComboPropertyItemsCount; i++)
            {
                String selProp = GetSelectedProperty(i);
                if (selProp == property) return i;
            }

            return -1;
        }

        private string GetSelectedProperty(int index)
        {
            // If the item is not a UrlDescr, the cast yields null and reading Text throws.
            UrlDescr selUrlDesc = this.view.GetComboPropertyItemAt(index) as UrlDescr;
            return selUrlDesc.Text;
        }

        public void SetDateRangeInUI(SearchAnalyticsCriteria.EnumDateRange dateRange)
        {
            // The date pickers are editable only for CUSTOM, and in that case the dates already
            // shown are kept.
            view.DateRangeEnabled = dateRange == SearchAnalyticsCriteria.EnumDateRange.CUSTOM;

            // if custom do nothing, allowing choosing dates
            if (dateRange == SearchAnalyticsCriteria.EnumDateRange.CUSTOM) return;

            var pdt = SADateRange.GetPacificDayligthTime();
            var newRange = SADateRange.GetDateRange(dateRange, pdt);
            var maxRange = SADateRange.GetDateRange(SearchAnalyticsCriteria.EnumDateRange.LAST_90_DAYS, pdt);

            // Limits are set before the values so the computed dates fall inside the pickers'
            // range.
            this.SetDatePickersLimits(maxRange);

            view.StartDateValue = newRange.Start;
            view.EndDateValue = newRange.End;
        }

        private void SetDatePickersLimits(SADateRange maxDateRange)
        {
            // Both pickers get the same bounds, so either date can be anywhere in the 90-day
            // window.
            view.EndDateMaxDate = maxDateRange.End;
            view.EndDateMinDate = maxDateRange.Start;

            view.StartDateMaxDate = maxDateRange.End; // StartMaxDate addressed should be End of range
            view.StartDateMinDate = maxDateRange.Start;
        }

        public void SetLatestCriteria(SearchAnalyticsCriteria latestCriteria)
        {
            this.latestCriteria = latestCriteria;
        }

        public SearchAnalyticsCriteria Criteria
        {
            get
            {
                // Null means no site is available or selected; the caller must treat it as nothing
                // to query.
                if (this.view.ComboPropertyItemsCount == 0 || this.view.ComboPropertySelectedIndex == -1) return null;

                var selProp = GetSelectedProperty(view.ComboPropertySelectedIndex);
                var selDateRangeEnum = this.view.GetEnumDateRange();
                var selSearchTypeEnum = this.view.GetEnumSearchType();
                var selDeviceEnum = this.view.GetEnumDevice();
                ISO3166CountryDescriptor selCountry = null;
                if (view.ComboCountrySelectedIndex != -1)
                {
                    // Index 0 gives the Worldwide descriptor, not null; Country is null only when
                    // no country row is selected.
                    selCountry = view.GetComboCountryItemAt(view.ComboCountrySelectedIndex);
                }

                SearchAnalyticsCriteria newCriteria = new SearchAnalyticsCriteria()
                {
                    Property = selProp,
                    DateRange = selDateRangeEnum,
                    Start = view.StartDateValue,
                    End = view.EndDateValue,
                    SearchType = selSearchTypeEnum,
                    Device = selDeviceEnum,
                    Country = selCountry,
                    QueryFilters = this.filters
                };

                return newCriteria;
            }
        }

        public WebmasterToolsService GscService { get; set; }

        public string PreferredSiteProperty { get; set; }

        public void SetValidationErrorOnProperty()
        {
            this.view.SetValidationErrorOnProperty(Strings.GwtSearchAnalyticsValidationMsgSelectProperty);
        }

        public void SetValidationErrorOnDates(DateTime end)
        {
            // True when the end date is earlier than the end picker's maximum; the flag is passed
            // to the view with the message.
            Boolean emptyEnd = (end < view.EndDateMaxDate) ? true : false;
            this.view.SetValidationErrorOnDates(emptyEnd, Strings.GwtSearchAnalyticsValidationMsgStartDateGreaterThenEndDate);
        }

        public void ValidateDates()
        {
            // Clears any earlier error first so a corrected pair removes it; equal start and end
            // dates are valid.
            this.view.ClearValidationError();

            var start = this.view.StartDateValue;
            var end = this.view.EndDateValue;

            if (start > end)
            {
                SetValidationErrorOnDates(end);
            }
        }
    }
}
