/*
 * Defines the view for a Bing search-traffic settings form, which hands out its
 * BwtSearchTrafficSettingsFormController through Controller. The caller fills the date-range and
 * site combos, bounds the start and end pickers, and sets validation errors for each field, with
 * ClearErrors as the common reset. BwtSitesLoading and BwtSitesLoaded mark the two ends of loading
 * the sites.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using static BrameVel.BL.BWT.SearchTrafficCriteria;

namespace BrameVel.WinFormGui.Forms
{
    public interface IBwtSearchTrafficSettingsFormView
    {
        /// <summary>
        /// Returning the SynchronizationContext lets code that finishes on another thread post its
        /// results back to the form's UI thread.
        /// </summary>
        SynchronizationContext GetSynchronizationContext();

        bool IsDesignMode { get; }

        void SetContentEnabled(bool enabled);
        void SetPanelDatesEnabled(bool enabled);
        void FillComboDateRanges();
        void FillComboSites(List<string> gwtVerifiedSites);

        EnumDateRange SelectedEnumDateRange { get; set; }

        void SetSiteComboText(string text);

        string SelectedSite { get; set; }

        /// <summary>
        /// The start-date bounds can only be set, while EndDateMax can also be read, so the end
        /// ceiling can be read back when a chosen range is checked.
        /// </summary>
        void SetStartDateMin(DateTime date);
        void SetStartDateMax(DateTime date);
        DateTime StartDateValue { get; set; }
        void SetEndDateMin(DateTime date);
        DateTime EndDateMax { get; set; }
        DateTime EndDateValue { get; set; }
        bool IsASiteSelected();
        void ClearErrors();
        void SetValidationErrorOnProperty(string errorMessage);
        void SetValidationErrorOnStartDate(string errorMessage);
        void SetValidationErrorOnEndDate(string errorMessage);

        BwtSearchTrafficSettingsFormController Controller { get; }

        void BwtSitesLoading();
        void BwtSitesLoaded();
    }
}
