/*
 * Two controllers drive a site-analytics settings panel through view interfaces. Choosing an
 * account marks its token as selected and saves the app state; the panel controller then
 * authenticates GscService with that token and loads verified sites on a background thread. When
 * loading succeeds, OnGSitesLoaded fills the property, date range, search type, device and country
 * combos from built-in defaults or from criteria set earlier. Criteria reads the choices back,
 * sharing the filters list with the panel. GscService must be set before an account change does
 * anything, and PreferredSiteProperty and SetLatestCriteria take effect only if set before
 * OnGSitesLoaded runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading;
using BrameVel.BL;
using BrameVel.BL.GWT;
using BrameVel.Spider;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Controller for the account switcher: it records the chosen token as selected in the
    /// application state and then tells its view. It keeps no selection of its own;
    /// GetSelectedAccount asks the view.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class GwtAccountSwitcherController
    {
        IGwtAccountSwitcherView view;
        bool processEvents = false;

        public GwtAccountSwitcherController(IGwtAccountSwitcherView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Null tokens are ignored. A token already marked Selected skips the state update and
        /// save, but the view is still notified. Save failures are swallowed, so the notification
        /// happens even when persisting fails.
        /// </summary>
        public void SelectedAccountChanged(GscTokenHolder token)
        {
            if(token == null)
                return;
            if(!token.Selected)
            {
                TheApp.Instance.AppState.ApiKeys.SetSelectedToken(token);
                try
                {
                    TheApp.Instance.AppState.Save();
                }
                catch(Exception) { }
            }
            view.OnAccountChanged(new ItemEventArgs<GscTokenHolder>(token));
        }

        public GscTokenHolder GetSelectedAccount()
        {
            return view.GetSelectedAccount();
        }
    }

    public class GwtSearchAnalyticsSettingsPanelController
    {
        IGwtSearchAnalyticsSettingsPanelView view;
        /// <summary>
        /// Taken from the view at construction; accountSwitcher_AccountChanged reads the current
        /// account through it.
        /// </summary>
        GwtAccountSwitcherController accountSwitcher;
        /// <summary>
        /// Rebuilt on every OnGSitesLoaded. Criteria hands out this same list object, not a copy,
        /// so changes made through Filters show up in criteria returned earlier and later.
        /// </summary>
        List<SearchAnalyticsCriteria.Filter> filters;
        /// <summary>
        /// Criteria from an earlier run, set through SetLatestCriteria; null means OnGSitesLoaded
        /// uses the built-in defaults.
        /// </summary>
        SearchAnalyticsCriteria latestCriteria;

        public GwtSearchAnalyticsSettingsPanelController(
            IGwtSearchAnalyticsSettingsPanelView view
            )
        {
            this.view = view;
            accountSwitcher = view.GetAccountSwitcherController();
        }

        public List<SearchAnalyticsCriteria.Filter> Filters
        {
            get { return filters; }
        }

        /// <summary>
        /// Returns without doing anything when no service is set or no account is selected. An
        /// expired token is refreshed through the OAuth controller. If that throws
        /// ApplicationException, the error is reported and sites are not reloaded, so the service
        /// keeps its previous token.
        /// </summary>
        public void accountSwitcher_AccountChanged()
        {
            if (GscService == null)
                return;
            GscTokenHolder token = accountSwitcher.GetSelectedAccount();
            if (token == null)
                return;
            if (!token.Selected)
            {
                ApiKeyHolder api = TheApp.Instance.AppState.ApiKeys;
                api.SetSelectedToken(token);
                try
                {
                    TheApp.Instance.AppState.Save();
                }
                catch (Exception) { }
            }
            string accessToken;
            //if API expired, get a FRESH TOKEN
            if (!token.TokenExpired)
                accessToken = token.GetAccessToken();
            else
            {
                try
                {
                    accessToken = GwtOAuthFormController.GetFreshToken(token);
                }
                catch (ApplicationException appExc)
                {
                    TheApp.Instance.CommonUIHelper.FireApplicationException(appExc);
                    return;
                }
            }
            // The token must be set before the load, because the worker queries verified sites
            // through this service.
            GscService.SetAuthenticationToken(accessToken);
            LoadGSitesAsync();
        }

        public void LoadGSitesAsync()
        {
            // Nothing in this method re-enables the controls; OnGSitesLoaded and
            // OnErrorLoadingGSites set EnableControl back to true.
            view.EnableControl = false;
            // Runs on a worker thread, so it reaches the view only through SafeOnGSitesLoaded and
            // RaiseApplicationException and never sets control properties directly.
            ThreadStart ts = delegate
            {
                try
                {
                    List<GSite> gSites = GSite.GetVerifiedSites(GscService);
                    view.SafeOnGSitesLoaded(gSites);
                }
                catch (Exception ex)
                {
                    // A failure is logged as a non-fatal app event with the full exception text.
                    // It is then turned into a user message made of the formatted error text
                    // naming the service, a blank line and the original exception message.
                    TheApp.Instance.RaiseAppEvent(new AppEventArgs() { ExceptionDescription = ex.ToString(), IsExceptionFatal = false });
                    string msg = string.Format(
                        System.Globalization.CultureInfo.CurrentUICulture
                        , BLStrings.AdmSitesWtErrorMsg
                        , BLStrings.AdmSiteGwtServiceName)
                        + Environment.NewLine
                        + Environment.NewLine
                        + ex.Message;
                    ApplicationException appExc = new ApplicationException(msg);
                    view.RaiseApplicationException(appExc);
                }
            };
            Thread t = new Thread(ts);
            // A background thread does not keep the process alive if the app exits while the query
            // is still running.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// On the error path the controls come back, and the property combo shows the error text
        /// instead of sites.
        /// </summary>
        public void OnErrorLoadingGSites(ApplicationException appExc)
        {
            view.EnableControl = true;
            view.ComboPropertyText = Strings.ErrorLoadingGSites;
            TheApp.Instance.CommonUIHelper.FireApplicationException(appExc);
        }

        public void OnGSitesLoaded(List<GSite> gSites)
        {
            view.EnableControl = true;

            // Each site becomes a UrlDescr, and the list is sorted by URL text through
            // UrlDescr.CompareTo.
            List<UrlDescr> items = new List<UrlDescr>();
            foreach (GSite gs in gSites)
            {
                items.Add(new UrlDescr(gs.Url));
            }
            items.Sort();

            view.ComboPropertyText = string.Empty;
            UrlDescr dummyUrlDesc = null;
            // The null dummy only fixes the type for the lambdas given to ExtractPropertyName. The
            // combo displays Text and uses Url as the value.
            view.ComboPropertyDisplayMember = ObjectTrait.ExtractPropertyName(dummyUrlDesc, () => dummyUrlDesc.Text);
            view.ComboPropertyValueMember = ObjectTrait.ExtractPropertyName(dummyUrlDesc, () => dummyUrlDesc.Url);
            view.ComboPropertyDataSource = items;
            view.SetDateRangeDataSource();

            //SETUP DEFAULT VALUES
            string defaultProp = PreferredSiteProperty;
            // Built-in defaults are ThisWeek, Web, AllDevices and no filters, with
            // PreferredSiteProperty as the site. A non-null latestCriteria replaces every one of
            // these.
            SearchAnalyticsCriteria.EnumDateRange defDateRange = SearchAnalyticsCriteria.EnumDateRange.ThisWeek;
            SearchAnalyticsCriteria.EnumSearchType defSearchType = SearchAnalyticsCriteria.EnumSearchType.Web;
            SearchAnalyticsCriteria.EnumDevice defDevice = SearchAnalyticsCriteria.EnumDevice.AllDevices;
            filters = new List<SearchAnalyticsCriteria.Filter>();//default filter - none
            if (latestCriteria != null)
            {
                defaultProp = latestCriteria.Property;
                defDateRange = latestCriteria.DateRange;
                defSearchType = latestCriteria.SearchType;
                defDevice = latestCriteria.Device;
                if (latestCriteria.QueryFilters != null)
                {
                    // A new list is built so the panel never holds latestCriteria.QueryFilters
                    // itself; each entry goes through Filter.Clone.
                    filters = new List<SearchAnalyticsCriteria.Filter>(latestCriteria.QueryFilters.Count);
                    foreach (SearchAnalyticsCriteria.Filter fltr in latestCriteria.QueryFilters)
                        filters.Add(SearchAnalyticsCriteria.Filter.Clone(fltr));
                }
                // A saved Custom range is restored only if it lies inside the Quarter range
                // computed from the current Pacific time. For example, a saved start before that
                // quarter's start falls back to ThisWeek. Otherwise the pickers are limited to the
                // quarter first, so the saved dates fall within their bounds.
                if (defDateRange == SearchAnalyticsCriteria.EnumDateRange.Custom)
                {
                    DateTime now = SADateRange.GetPacificDayligthTime();
                    SADateRange maxDateRange = SADateRange.GetDateRange(SearchAnalyticsCriteria.EnumDateRange.Quarter, now);
                    if (latestCriteria.Start < maxDateRange.Start || latestCriteria.End > maxDateRange.End)
                        defDateRange = SearchAnalyticsCriteria.EnumDateRange.ThisWeek;
                    else// the custom date interval can be handled trough the UI
                    {
                        SetDatePickersLimits(maxDateRange);
                        view.StartDateValue = latestCriteria.Start;
                        view.EndDateValue = latestCriteria.End;
                    }
                }
            }
            // The saved property is matched by URL text. With no match, both the text and the
            // selection are cleared, so Criteria returns null until the user picks a site.
            if (view.ComboPropertyItemsCount != 0)
            {
                int defPropIndex = FindPropertyIndex(defaultProp);
                if (defPropIndex != -1)
                    view.ComboPropertySelectedIndex = defPropIndex;
                else
                {
                    view.ComboPropertyResetText();
                    view.ComboPropertySelectedIndex = -1;
                }
            }
            // The enum value is used directly as the combo index, so this depends on the view's
            // date range, search type and device sources listing their items in enum order.
            view.ComboDateRangeSelectedIndex = (int)defDateRange;

            view.SetSearchTypeDataSource();
            view.ComboSearchTypeSelectedIndex = (int)defSearchType;

            view.SetDeviceDataSource();
            view.ComboDeviceSelectedIndex = (int)defDevice;

            // Inserting Worldwide at index 0 shifts every country down by one. FindIndex gives -1
            // when nothing matches or when no country was saved, and the pre-increment turns that
            // into 0, which is Worldwide. A country at list index 4 becomes combo index 5.
            List<ISO3166CountryDescriptor> comboCountries = new List<ISO3166CountryDescriptor>(ISO3166CountryDescriptor.listCountriesByName);
            comboCountries.Insert(0, ISO3166CountryDescriptor.Worldwide);
            ISO3166CountryDescriptor dummyCountry = null;
            view.ComboCountryDisplayMember = ObjectTrait.ExtractPropertyName(dummyCountry, () => dummyCountry.EnglishName);
            view.ComboCountryDataSource = comboCountries;
            int selByDefaultItemIndex = -1;
            if (latestCriteria != null && latestCriteria.Country != null)
            {
                selByDefaultItemIndex = ISO3166CountryDescriptor.listCountriesByName.FindIndex(x => x == latestCriteria.Country);
            }
            view.ComboCountrySelectedIndex = ++selByDefaultItemIndex;

            view.SetOperatorDataSource();
            view.BindGrid();
        }

        /// <summary>
        /// Linear scan over the combo items, comparing URL text with ==. A null or empty property
        /// returns -1 without scanning.
        /// </summary>
        int FindPropertyIndex(string property)
        {
            if (string.IsNullOrEmpty(property))
                return -1;
            for (int x = 0; x < view.ComboPropertyItemsCount; x++)
            {
                string currentProperty = GetSelectedProperty(x);
                if (currentProperty == property)
                    return x;
            }
            return -1;
        }

        string GetSelectedProperty(int index)
        {
            UrlDescr urlDescr = view.GetComboPropertyItemAt(index);
            string ret = urlDescr.Text;
            return ret;
        }

        /// <summary>
        /// Custom only enables the pickers and keeps their current values. Any other range sets
        /// start and end computed from Pacific-time now and limits both pickers to the current
        /// quarter.
        /// </summary>
        public void SetDateRangeInUI(SearchAnalyticsCriteria.EnumDateRange dateRange)
        {
            view.DateRangeEnabled = (dateRange == SearchAnalyticsCriteria.EnumDateRange.Custom);
            if (dateRange == SearchAnalyticsCriteria.EnumDateRange.Custom)
                return;
            DateTime now = SADateRange.GetPacificDayligthTime();
            SADateRange theDateRange = SADateRange.GetDateRange(dateRange, now);
            SADateRange pickerRange = SADateRange.GetDateRange(SearchAnalyticsCriteria.EnumDateRange.Quarter, now);
            SetDatePickersLimits(pickerRange);
            view.StartDateValue = theDateRange.Start;
            view.EndDateValue = theDateRange.End;
        }

        /// <summary>
        /// Both pickers get the same minimum and maximum, the bounds of the given range.
        /// </summary>
        void SetDatePickersLimits(SADateRange maxDateRange)
        {
            view.EndDateMaxDate = maxDateRange.End;
            view.EndDateMinDate = maxDateRange.Start;
            view.StartDateMaxDate = maxDateRange.End;
            view.StartDateMinDate = maxDateRange.Start;
        }

        public void SetLatestCriteria(SearchAnalyticsCriteria latestCriteria)
        {
            this.latestCriteria = latestCriteria;
        }

        /// <summary>
        /// Returns null while no property is selected. Country is null only when the combo has no
        /// selection; index 0 yields the Worldwide descriptor. Start and End come from the pickers
        /// even when the range is not Custom.
        /// </summary>
        public SearchAnalyticsCriteria Criteria
        {
            get
            {
                if (view.ComboPropertyItemsCount == 0
                    || view.ComboPropertySelectedIndex == -1
                    )
                    return null;

                string selectedProperty = GetSelectedProperty(view.ComboPropertySelectedIndex);
                SearchAnalyticsCriteria.EnumDateRange dateRange = view.GetEnumDateRange();
                SearchAnalyticsCriteria.EnumSearchType searchType = view.GetEnumSearchType();
                SearchAnalyticsCriteria.EnumDevice device = view.GetEnumDevice();
                ISO3166CountryDescriptor country = null;
                if (view.ComboCountrySelectedIndex != -1)
                {
                    country = view.GetComboCountryItemAt(view.ComboCountrySelectedIndex);
                }
                SearchAnalyticsCriteria ret = new SearchAnalyticsCriteria()
                {
                    Property = selectedProperty,
                    DateRange = dateRange,
                    Start = view.StartDateValue,
                    End = view.EndDateValue,
                    SearchType = searchType,
                    Device = device,
                    Country = country,
                    QueryFilters = filters
                };
                return ret;
            }
        }

        public WebmasterToolsService GscService { get; set; }

        public string PreferredSiteProperty { get; set; }

        public void SetValidationErrorOnProperty()
        {
            view.SetValidationErrorOnProperty(Strings.GwtSearchAnalyticsValidationMsgSelectProperty);
        }

        /// <summary>
        /// Passes the view a flag that is true when end lies before the end picker's maximum,
        /// together with the start-after-end message.
        /// </summary>
        public void SetValidationErrorOnDates(DateTime end)
        {
            bool endGreaterThenHighLimit = end < view.EndDateMaxDate;
            view.SetValidationErrorOnDates(endGreaterThenHighLimit, Strings.GwtSearchAnalyticsValidationMsgStartDateGreaterThenEndDate);
        }

        /// <summary>
        /// Any earlier error is cleared first. Only start later than end is flagged, so equal dates
        /// pass.
        /// </summary>
        public void ValidateDates()
        {
            view.ClearValidationError();
            DateTime start = view.StartDateValue;
            DateTime end = view.EndDateValue;
            if (start > end)
                SetValidationErrorOnDates(end);
        }

        /// <summary>
        /// Wraps a site URL. Text, from Uri.ToString, serves both for sorting the combo items and
        /// for matching the preferred or saved property.
        /// </summary>
        public class UrlDescr : IComparable<UrlDescr>
        {
            public UrlDescr(Uri url)
            {
                Url = url;
            }

            public Uri Url { get; private set; }

            public string Text
            {
                get 
                {
                    return Url.ToString();
                }
            }



            public int CompareTo(UrlDescr other)
            {
                return Text.CompareTo(other.Text);
            }
        }
    }
}
