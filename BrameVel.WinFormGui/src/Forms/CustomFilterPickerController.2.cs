/*
 * Controller for a filter-picker view. The caller supplies the filter list and an optional
 * preselection before OnLoad. OnLoad fills the view, falls back to the first filter when nothing
 * is preselected, and enables OK only when a filter is selected. Later selection changes keep OK
 * in step.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public class CustomFilterPickerController
    {
        private ICustomFilterPickerView view;
        private IList<CustomFilter> customFilters;
        private CustomFilter selectedCustomFilter;

        public CustomFilterPickerController(ICustomFilterPickerView view)
        {
            this.view = view;
        }

        public void SetCustomFilters(IList<CustomFilter> customFilters)
        {
            this.customFilters = customFilters;
        }

        public void SetSelectedCustomFilter(CustomFilter customFilter)
        {
            selectedCustomFilter = customFilter;
        }

        public void OnLoad()
        {
            view.SetCustomFiltersInt(customFilters);
            // SetCustomFilters must have been called before OnLoad. An empty list with no
            // preselection leaves the selection cleared and OK disabled.
            if (customFilters.Count>0  &&  selectedCustomFilter==null)
                selectedCustomFilter = customFilters[0];
            if (selectedCustomFilter == null)
            {
                view.ClearSelection();
                view.BtnOKEnabled = false;
            }
            else
            {
                view.SelectedCustomFilter = selectedCustomFilter;
                view.BtnOKEnabled = true;
            }
        }

        public void CustomFilterSelectionChanged()
        {
            // we need to dissable the OK button if nothing is selected
            view.BtnOKEnabled = view.SelectedCustomFilter != null;
        }
    }
}
