/*
 * Declares the settings panel that GwtSearchAnalyticsSettingsPanelController drives to build a
 * SearchAnalyticsCriteria. It has a site property combo filled from a GSite list, and start and
 * end date pickers with settable limits. It also has combos for search type, date range, device
 * and country, plus validation error display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Concurrent;
using BrameVel.BL.GWT;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface IGwtSearchAnalyticsSettingsPanelView
    {
        bool EnableControl { get; set; }
        void SafeOnGSitesLoaded(List<GSite> gSites);
        void RaiseApplicationException(ApplicationException appExc);

        string ComboPropertyText { get; set;}
        string ComboPropertyDisplayMember { get; set;}
        string ComboPropertyValueMember { get; set;}
        object ComboPropertyDataSource { get; set;}
        /// <summary>
        /// Each date picker exposes its value and both bounds, all settable, so the allowed range
        /// can change with other selections.
        /// </summary>
        DateTime StartDateValue { get; set;}
        DateTime StartDateMaxDate { get; set; }
        DateTime StartDateMinDate { get; set; }
        DateTime EndDateValue { get; set;}
        DateTime EndDateMaxDate { get; set; }
        DateTime EndDateMinDate { get; set; }
        int ComboPropertyItemsCount { get;}
        int ComboPropertySelectedIndex { get; set; }
        void ComboPropertyResetText();
        int ComboSearchTypeSelectedIndex { get; set; }
        int ComboDateRangeSelectedIndex { get; set; }
        int ComboDeviceSelectedIndex { get; set; }
        int ComboCountrySelectedIndex { get; set; }
        string ComboCountryDisplayMember { get; set; }
        object ComboCountryDataSource { get; set; }
        GwtSearchAnalyticsSettingsPanelController.UrlDescr GetComboPropertyItemAt(int index);
        ISO3166CountryDescriptor GetComboCountryItemAt(int index);
        bool DateRangeEnabled { get; set; }

        void SetValidationErrorOnProperty(string errMsg);
        /// <summary>
        /// The comboEnd flag chooses which of the two date controls carries the message;
        /// ClearValidationError removes any shown error.
        /// </summary>
        void SetValidationErrorOnDates(bool comboEnd, string errMsg);
        void ClearValidationError();

        /// <summary>
        /// These read the current selections back as the criteria's own enum types.
        /// </summary>
        SearchAnalyticsCriteria.EnumDateRange GetEnumDateRange();
        SearchAnalyticsCriteria.EnumSearchType GetEnumSearchType();
        SearchAnalyticsCriteria.EnumDevice GetEnumDevice();

        void SetDateRangeDataSource();
        void SetDeviceDataSource();
        void SetSearchTypeDataSource();
        void SetOperatorDataSource();
        void BindGrid();

        GwtAccountSwitcherController GetAccountSwitcherController();

        /// <summary>
        /// The service and the preferred site property are set from outside. Criteria is read-only,
        /// and SetLatestCriteria hands over an earlier criteria object.
        /// </summary>
        WebmasterToolsService GscService { get; set; }
        string PreferredSiteProperty { get; set; }
        SearchAnalyticsCriteria Criteria { get;}

        void SetLatestCriteria(SearchAnalyticsCriteria latestCriteria);
    }
    #endregion
}
