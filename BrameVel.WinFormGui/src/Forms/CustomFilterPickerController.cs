/*
 * Keeps the filter list and the chosen filter for the picker dialog until the form loads, then
 * shows them and sets whether OK can be pressed. SetCustomFilters must be called before OnLoad,
 * because OnLoad reads its Count. When no filter was preselected, the first one in the list is
 * chosen. The OK button is then kept in step with the grid's selection as it changes.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    #region CustomFilterPickerController class
    public class CustomFilterPickerController
    {
        private ICustomFilterPickerView view;

        private IList<CustomFilter> customFilters;

        private CustomFilter selectedCustomFilter;

        public void SetCustomFilters(IList<CustomFilter> customFilters)
        {
            this.customFilters = customFilters;
        }

        #region SetSelectedCustomFilter method

        public void SetSelectedCustomFilter(CustomFilter customFilter)
        {
            this.selectedCustomFilter = customFilter;
        }
        #endregion // SetSelectedCustomFilter method

        #region OnLoad method

        /// <summary>
        /// Fills the grid first so the selection set afterwards refers to a row that exists.
        /// </summary>
        public void OnLoad()
        {
            view.SetCustomFiltersInt(customFilters);

            // With filters [A, B] and nothing preselected, A is selected and OK is enabled. With
            // an empty list, the selection is cleared and OK stays disabled.
            if(customFilters.Count > 0 && selectedCustomFilter == null)
            {
                selectedCustomFilter = customFilters[0];
            }

            if(selectedCustomFilter == null)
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
        #endregion // OnLoad method

        #region CustomFilterSelectionChanged method

        public void CustomFilterSelectionChanged()
        {
            // Follows the grid's current selection, so deselecting every row disables OK.
            view.BtnOKEnabled = view.SelectedCustomFilter != null;
        }
        #endregion // CustomFilterSelectionChanged method

        #region Constructors
        /// <summary>
        /// Initialize the work with view
        /// </summary>
        /// <param name="view">View</param>
        public CustomFilterPickerController(ICustomFilterPickerView view)
        {
            this.view = view;
        }
        #endregion // Constructors
    }
    #endregion // CustomFilterPickerController class
}
