/*
 * Drives the saved-table-layout settings page. OnLoad copies AppState.Grids into the view's list
 * box, or shows an empty-state label when there are none. RestoreDefault removes the selected
 * layout from the list only. UpdateState then replaces the application's grid list with the list
 * box's remaining items.
 */
using System.Collections.Generic;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class GridCustomizationFormController
    {
        private IGridCustomizationFormView view;

        /// <summary>
        /// Starts false and becomes true only after a successful removal. UpdateState clears it.
        /// </summary>
        private bool isDirty = false;

        public GridCustomizationFormController(IGridCustomizationFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            List<Grid> grids = TheApp.Instance.AppState.Grids;
            
            // Null and empty lists are treated alike; in both cases no items are added and
            // BindData is not called.
            view.LabelEmptyGridsVisible = (grids == null || grids.Count == 0);

            // Called before the early return so the label is centred whether or not it is visible.
            view.CenterXNoCustomizationsLabel();
            if (view.LabelEmptyGridsVisible)
                return;

            foreach (Grid grid in grids)
            {
                view.ListBoxGridsCustomizationsDataSourceAdd(grid);
            }
            view.BindData();
        }

        #region IsDirty

        public bool IsDirty
        {
            get { return this.isDirty; }
            set { this.isDirty = value; }
        }
        #endregion

        public void UpdateState(AppState appState)
        {
            // Clears and refills the global list from the list box in its current order, so every
            // removed layout disappears from saved state at once.
            TheApp.Instance.AppState.Grids.Clear();
            for (int i = 0; i < view.ListBoxGridsCustomizationsCount(); i++)
                TheApp.Instance.AppState.Grids.Add(view.GetListBoxGridsCustomizationsGrid(i));

            this.isDirty = false;
        }

        public void RestoreDefault()
        {
            Grid selectedItem = view.GetListBoxGridsCustomizationsSelectedItem();
            if (selectedItem == null)
                return;

            // The dirty flag is set only if the view reports that the item was actually removed.
            if(view.ListBoxGridsCustomizationsDataSourceRemove(selectedItem) )
            {
                this.isDirty = true;
            }
        }

        #region ListBoxGridsCustomizations_SelectedIndexChanged

        public void ListBoxGridsCustomizations_SelectedIndexChanged()
        {
            // The button stays enabled only while a layout is selected, so RestoreDefault's null
            // check rarely triggers from the UI.
            view.ButtonRestoreDefaultEnabled = ((view.GetListBoxGridsCustomizationsSelectedItem() != null));
        }
        #endregion

        #region ListBoxGridsCustomizations_SizeChanged

        public void ListBoxGridsCustomizations_SizeChanged()
        {
            // Size changes can arrive after the view is disposed, so recentering is skipped then.
            if (view.IsDisposed)
                return;

            view.CenterXNoCustomizationsLabel();
        }
        #endregion
    }
}
