/*
 * View contract for a search analytics settings panel with a property combo filled from GSite
 * lists, start and end dates with their own bounds, and combos for search type, date range, device
 * and country. The controller sets each combo's data source and selection through these members
 * and reports validation errors on the property or on one of the dates. It then reads the choices
 * back as SearchAnalyticsCriteria enum values and as a Criteria object.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.GWT;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Controls
{
    public interface IGwtSearchAnalyticsSettingsPanelView
    {
        void SafeOnGSitesLoaded(List<GSite> gSites);
        void RaiseApplicationException(ApplicationException appExc);

        string ComboPropertyText { get; set; }
        string ComboPropertyDisplayMember { get; set; }
        string ComboPropertyValueMember { get; set; }
        Object ComboPropertyDataSource { get; set; }
        DateTime StartDateValue { get; set; }
        DateTime StartDateMaxDate { get; set; }
        DateTime StartDateMinDate { get; set; }
        DateTime EndDateValue { get; set; }
        DateTime EndDateMaxDate { get; set; }
        DateTime EndDateMinDate { get; set; }
        int ComboPropertyItemsCount { get; }
        int ComboPropertySelectedIndex { get; set; }

        void ComboPropertyResetText();

        int ComboSearchTypeSelectedIndex { get; set; }
        int ComboDateRangeSelectedIndex { get; set; }
        int ComboDeviceSelectedIndex { get; set; }

        int ComboCountrySelectedIndex { get; set; }
        string ComboCountryDisplayMember { get; set; }
        Object ComboCountryDataSource { get; set; }

        /// <summary>
        /// Returns the property item at index as a controller-defined UrlDescr, pairing with
        /// ComboPropertyItemsCount for iteration.
        /// </summary>
        GwtSearchAnalyticsSettingsPanelController.UrlDescr GetComboPropertyItemAt(int index);
        ISO3166CountryDescriptor GetComboCountryItemAt(int index);

        bool DateRangeEnabled { get; set; }

        void SetValidationErrorOnProperty(string errMsg);
        /// <summary>
        /// comboEnd chooses which of the two date controls gets the error message.
        /// </summary>
        void SetValidationErrorOnDates(bool comboEnd, string errMsg);
        void ClearValidationError();

        SearchAnalyticsCriteria.EnumDateRange GetEnumDateRange();
        SearchAnalyticsCriteria.EnumSearchType GetEnumSearchType();
        SearchAnalyticsCriteria.EnumDevice GetEnumDevice();

        void SetDateRangeDataSource();
        void SetDeviceDataSource();
        void SetSearchTypeDataSource();
        void SetOperatorDataSource();

        void BindGrid();

        WebmasterToolsService GscService { get; set; }
        string PreferredSiteProperty { get; set; }

        SearchAnalyticsCriteria Criteria { get; }
        bool EnableControl { get; set; }
        /// <summary>
        /// SetLatestCriteria loads earlier criteria into the panel, while Criteria reads the
        /// current choices back.
        /// </summary>
        void SetLatestCriteria(SearchAnalyticsCriteria latestCriteria);
    }
}
