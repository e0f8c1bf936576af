/*
 * Defines the view for the custom-filter editor. Filters are added, removed and replaced by index,
 * and one filter at a time is bound to the input controls. Errors go through message boxes and a
 * name error provider, and ShowCustomFilterPicker returns the user's choice through out
 * parameters.
 */
using System.Collections;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface IFilterCustomFormView : GuiInterfaces.ICloseView
    {
        void RemoveFilter(CustomFilter filter);

        void AddFilter(CustomFilter filter);
        int FiltersCount();

        string FormText { get; set; }

        void EnableDisableButtons();

        void ShowMessageBoxError(string message, string title);

        void ShowMessageBoxWarning(string message, string title);

        /// <summary>
        /// A nullable bool keeps yes, no and cancel distinct as true, false and null.
        /// </summary>
        bool? ShowShowMessageBoxYesNoCancel(string message, string title);

        void SetTxtFilterNameErrorProvider(string message);

        void ValidateForm();

        void BindCustomFilterToUI(CustomFilter customFilter);

        bool ProcessEvents { set; }

        IList CustomFilters { get; set; }

        string ApplyFilterButtonText { get; }

        void SetCustomFilter(int idx, CustomFilter filter);

        bool ShowCustomFilterPicker(out CustomFilter selectedCustomFilter, out int selectedCustomFilterIndex);

        CustomFiltersEditorController GetcustomFiltersEditorController();
    }
}
