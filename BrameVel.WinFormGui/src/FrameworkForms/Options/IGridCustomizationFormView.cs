/*
 * Lets a controller fill and empty a list of grid customizations, read it by index or selection,
 * and toggle the empty-list label and the restore-default button.
 */
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IGridCustomizationFormView
    {
        bool LabelEmptyGridsVisible { get; set; }
        void ListBoxGridsCustomizationsDataSourceAdd(Grid grid);
        void BindData();
        int ListBoxGridsCustomizationsCount();
        Grid GetListBoxGridsCustomizationsGrid(int index);
        Grid GetListBoxGridsCustomizationsSelectedItem();
        bool ListBoxGridsCustomizationsDataSourceRemove(Grid grid);
        bool ButtonRestoreDefaultEnabled { get; set; }
        bool IsDisposed { get; }
        void CenterXNoCustomizationsLabel();
    }
}
