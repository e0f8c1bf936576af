/*
 * Defines the view for a custom-filter picker: it is given the filter list, exposes the selection
 * both as an item and as an index, and can enable the OK button.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public interface ICustomFilterPickerView
    {
        void SetCustomFiltersInt(IList<CustomFilter> customFilters);

        bool BtnOKEnabled { set; }

        CustomFilter SelectedCustomFilter { get; set; }

        int SelectedCustomFilterIndex { get; }

        void ClearSelection();
    }
}
