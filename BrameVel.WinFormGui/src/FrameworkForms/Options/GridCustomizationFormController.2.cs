/*
 * Drives the grid customizations page through IGridCustomizationFormView. OnLoad asks
 * GriDescriptorCustomizations for the grids that have customizations, feeds them to the view and
 * binds them, then sets the empty label and the restore button from the count. RestoreDefault
 * nulls the layout fields of the selected grid and drops it from the list. UpdateState later
 * reloads grids from the given state's GridsCustomizations, saves them back through
 * GriDescriptorCustomizations and stores the serialized result in TheApp.Instance.AppState.
 */
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.BL.SeoGrids.Descriptors;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for the <see cref="GridCustomizationForm"/>.
    /// </summary>
    public class GridCustomizationFormController
    {
        private IGridCustomizationFormView view;

        /// <summary>
        /// Initializes a new instance of the GridCustomizationFormController class.
        /// </summary>
        /// <param name="view">The view.</param>
        public GridCustomizationFormController(IGridCustomizationFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Handles the OnLoad event of the grid customization form.
        /// </summary>
        public void OnLoad()
        {
            // Must run before the count below, because the count reads the list that this call
            // fills.
            this.PopulateListBoxGridCustomizations();

            int gridsWithCustomizationsNo = this.view.ListBoxGridsCustomizationsCount();

            // With no customized grids, the label is centered and shown and the button is
            // disabled, since there is nothing to restore.
            if (gridsWithCustomizationsNo == 0)
            {
                this.view.CenterXNoCustomizationsLabel();
                this.view.ButtonRestoreDefaultEnabled = false;

                this.view.LabelEmptyGridsVisible = true;
            }
            else
                if (gridsWithCustomizationsNo == 1)
                {
                    // With exactly one grid the label is hidden; with two or more, neither branch
                    // runs and both controls keep their current state.
                    this.view.LabelEmptyGridsVisible = false;
                }
        }

        /// <summary>
        /// Populates the specified customization list box.
        /// </summary>
        public void PopulateListBoxGridCustomizations()
        {
            // Every grid is added before BindData, so the list box is bound once to the full list.
            foreach (Grid grid in GriDescriptorCustomizations.GridsHavingCustomizations())
                this.view.ListBoxGridsCustomizationsDataSourceAdd(grid);

            this.view.BindData();
        }

        /// <summary>
        /// Event handler for the SelectedIndexChanged event of the list box grid customizations.
        /// </summary>
        public void ListBoxGridsCustomizations_SelectedIndexChanged()
        {
            Grid selectedGrid = this.view.GetListBoxGridsCustomizationsSelectedItem();

            // Null means nothing is selected or the item is not a Grid, and then the button state
            // is left alone.
            if (selectedGrid == null)
                return;

            this.view.ButtonRestoreDefaultEnabled = true;
        }

        /// <summary>
        /// Event handler for the RestoreDefault event of the grid customization form.
        /// </summary>
        public void RestoreDefault()
        {
            Grid selectedGrid = this.view.GetListBoxGridsCustomizationsSelectedItem();

            if (selectedGrid == null)
                return;

            // Nulls the column visibility, sort columns, sort types, column order and column
            // widths on the selected Grid object itself.
            selectedGrid.VisibleColumns = null;
            selectedGrid.SortColumnsList = null;
            selectedGrid.SortTypes = null;
            selectedGrid.ColumnOrder = null;
            selectedGrid.ColumnWidths = null;

            // Once removed from the list, the grid can no longer be selected and restored a second
            // time from this page.
            this.view.ListBoxGridsCustomizationsDataSourceRemove(selectedGrid);
        }

        /// <summary>
        /// Event handler for the SizeChange event of the list box grid customizations.
        /// </summary>
        public void ListBoxGridsCustomizations_SizeChanged()
        {
            // Skips resize events that arrive after the form has been disposed.
            if (this.view == null || this.view.IsDisposed)
                return;

            this.view.CenterXNoCustomizationsLabel();
        }

        #region Implementation of IFormController

        /// <summary>
        /// Returns <c>true</c> if the form fields are different than the ones
        /// in the <see cref="AppState"/>; <c>false</c> otherwise.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // Always true, so every caller sees this page as changed.
                return true;
            }
        }

        /// <summary>
        /// Updates the <paramref name="appState"/>.
        /// </summary>
        /// <param name="appState">State of the app.</param>
        public void UpdateState(AppState appState)
        {
            // A null state leaves everything unchanged.
            if (appState == null)
                return;

            // If the changes are made, then load the selected settings

            List<Grid> grids = GriDescriptorCustomizations.LoadGrids(appState.GridsCustomizations);

            // The grids loaded from the given state are saved back into
            // GriDescriptorCustomizations before serializing.
            GriDescriptorCustomizations.SaveGridsToCustomizations(grids);

            // The serialized result is written to TheApp.Instance.AppState rather than to the
            // appState argument.
            TheApp.Instance.AppState.GridsCustomizations = GriDescriptorCustomizations.Serialize();
        }

        #endregion
    }
}
