/*
 * Stores each grid's column visibility and display order in the application state and reapplies
 * them when the owning form loads. A static cache keeps at most one helper per grid: Init adds
 * one, and Reset or the grid's Disposed event removes and disposes it. Visibility changes are
 * handled from construction, but display-order and extra-column events are hooked only on Load,
 * after the saved profile is applied. Applying a profile therefore does not count as a user
 * change. Saving writes every current column into the first profile of the grid entry matched by
 * name, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public class GridCustomizationHelper : IDisposable
    {
        /// <summary>
        /// One helper per grid across the whole application; an entry is removed through Reset
        /// or when its grid is disposed.
        /// </summary>
        private static readonly IDictionary<DataGridViewEx, GridCustomizationHelper> cache =
            new Dictionary<DataGridViewEx, GridCustomizationHelper>();

        /// <summary>
        /// Name given to a profile created on the first save.
        /// </summary>
        private const string CustomProfileName = "Custom";

        private readonly Form form;

        private readonly DataGridViewEx dataGrid;

        private readonly string dataGridName;

        /// <summary>
        /// Stays false until the user changes visibility or order; before then SaveGridProfile
        /// writes nothing.
        /// </summary>
        private bool gridHasBeenCustomized;

        /// <summary>
        /// Later calls for an already cached grid are ignored, even with a different form or name.
        /// </summary>
        public static void Init(Form form, DataGridViewEx dataGrid, string dataGridName)
        {
            GridCustomizationHelper cachedHelper = null;

            if (!cache.TryGetValue(dataGrid, out cachedHelper))
            {
                cache.Add(dataGrid, new GridCustomizationHelper(form, dataGrid, dataGridName));
            }
        }

        /// <summary>
        /// The helper is taken out of the cache before it is disposed.
        /// </summary>
        public static void Reset(DataGridViewEx dataGrid)
        {
            GridCustomizationHelper cachedHelper = null;

            if (cache.TryGetValue(dataGrid, out cachedHelper))
            {
                cache.Remove(dataGrid);
                cachedHelper.Dispose();
            }
        }

        protected GridCustomizationHelper(Form form, DataGridViewEx dataGrid, string dataGridName)
        {
            this.form = form;
            this.dataGrid = dataGrid;
            this.dataGridName = dataGridName;

            // Only visibility and disposal are hooked here; display order and extra columns wait
            // for form_Load.
            this.RegisterEvents();
        }

        private void RegisterEvents()
        {
            this.form.Load += new EventHandler(form_Load);

            this.dataGrid.ColumnVisibilityChanged += new EventHandler<EventArgs>(dataGrid_ColumnVisibilityChanged);

            this.dataGrid.Disposed += new EventHandler(dataGrid_Disposed);
        }

        void dataGrid_Disposed(object sender, EventArgs e)
        {
            // Takes the grid out of the static dictionary so it no longer references the disposed
            // grid.
            cache.Remove(this.dataGrid);
            this.Dispose();
        }

        void dataGrid_ColumnVisibilityChanged(object sender, EventArgs e)
        {
            this.gridHasBeenCustomized = true;
            this.SaveGridProfile();
        }

        void dataGrid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.gridHasBeenCustomized = true;
            this.SaveGridProfile();
        }

        /// <summary>
        /// Also removes the handlers added only in form_Load; removing a delegate that was never
        /// added does nothing in .NET. It reads dataGrid.Controller, so that must not be null.
        /// </summary>
        private void UnregisterEvents()
        {
            this.form.Load -= new EventHandler(form_Load);

            this.dataGrid.ColumnDisplayIndexChanged -= new DataGridViewColumnEventHandler(dataGrid_ColumnDisplayIndexChanged);
            this.dataGrid.ColumnVisibilityChanged -= new EventHandler<EventArgs>(dataGrid_ColumnVisibilityChanged);
            this.dataGrid.Disposed -= new EventHandler(dataGrid_Disposed);
            this.dataGrid.Controller.ExtraColumnsAdded -= new EventHandler<EventArgs>(dataGrid_ExtraColumnsAdded);
        }

        private void form_Load(object sender, EventArgs e)
        {
            // Applied before the order handler is attached, so that reordering by the profile is
            // not saved as customization.
            this.ApplyGridProfile();

            this.dataGrid.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(dataGrid_ColumnDisplayIndexChanged);
            this.dataGrid.Controller.ExtraColumnsAdded += new EventHandler<EventArgs>(dataGrid_ExtraColumnsAdded);
        }

        void dataGrid_ExtraColumnsAdded(object sender, EventArgs e)
        {
            // The order handler is detached while the profile is reapplied to include the new
            // columns, for the same reason.
            this.dataGrid.ColumnDisplayIndexChanged -= new DataGridViewColumnEventHandler(dataGrid_ColumnDisplayIndexChanged); 
            this.ApplyGridProfile();
            this.dataGrid.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(dataGrid_ColumnDisplayIndexChanged); 
        }

        protected virtual void ApplyGridProfile()
        {
            List<ObjectModel.Grid> grids = TheApp.Instance.AppState.Grids;

            if (grids == null || grids.Count == 0)
            {
                return;
            }

            // Only the first profile of the first entry whose name matches, ignoring case, is
            // used.
            ObjectModel.Grid grid = grids.Where(g => string.Compare(g.GridName, this.dataGridName, StringComparison.InvariantCultureIgnoreCase) == 0).FirstOrDefault();

            if (grid == null || grid.GridProfiles == null || grid.GridProfiles.Count == 0)
            {
                return;
            }

            List<GridColumn> gridColumns = grid.GridProfiles[0].GridColumns;

            if (gridColumns == null || gridColumns.Count == 0)
            {
                return;
            }

            foreach (GridColumn gridColumn in gridColumns)
            {
                DataGridViewColumn dataGridColumn = this.dataGrid.Columns[gridColumn.ColumnName];

                if (dataGridColumn != null)
                {
                    // Showing a column is always applied, while hiding is skipped for mandatory
                    // columns. MandatoryColumns must not be null here.
                    if (gridColumn.IsColumnVisible || (!gridColumn.IsColumnVisible && !this.dataGrid.MandatoryColumns.Contains(dataGridColumn)))
                    {
                        dataGridColumn.Visible = gridColumn.IsColumnVisible;
                    }

                    // Out-of-range indexes are skipped: a saved index of 7 on a 5-column grid
                    // leaves that column where it is, because DataGridView would reject it.
                    if (gridColumn.DisplayIndex < this.dataGrid.Columns.Count)
                    {
                        dataGridColumn.DisplayIndex = gridColumn.DisplayIndex;
                    }
                }
            }
        }

        protected virtual void SaveGridProfile()
        {
            if (!this.gridHasBeenCustomized)
            {
                return;
            }

            List<ObjectModel.Grid> grids = TheApp.Instance.AppState.Grids;

            ObjectModel.Grid grid = null;

            // The first save creates the grid list and this grid's entry; if the list exists but
            // has no match, a new entry is added below.
            if (grids == null)
            {
                TheApp.Instance.AppState.Grids = new List<ObjectModel.Grid>();

                grid = this.CreateDefaultGrid();

                TheApp.Instance.AppState.Grids.Add(grid);
            }
            else
            {
                grid = grids.Where(g => string.Compare(g.GridName, this.dataGridName, StringComparison.InvariantCultureIgnoreCase) == 0).FirstOrDefault();
            }

            if (grid == null)
            {
                grid = this.CreateDefaultGrid();

                TheApp.Instance.AppState.Grids.Add(grid);
            }

            if (grid.GridProfiles == null || grid.GridProfiles.Count == 0)
            {
                grid.GridProfiles = new List<GridProfile> { new GridProfile { GridPrifileName = GridCustomizationHelper.CustomProfileName } };
            }

            List<GridColumn> gridColumns = grid.GridProfiles[0].GridColumns;

            if (gridColumns == null)
            {
                gridColumns = new List<GridColumn>();

                grid.GridProfiles[0].GridColumns = gridColumns;
            }

            // Merges by column name, ignoring case: existing entries are updated, new columns are
            // appended, and entries for columns no longer in the grid are kept.
            foreach (DataGridViewColumn dataGridViewColumn in this.dataGrid.Columns)
            {
                GridColumn gridColumn = gridColumns.Find(gc => string.Compare(gc.ColumnName, dataGridViewColumn.Name, StringComparison.InvariantCultureIgnoreCase) == 0);

                if (gridColumn == null)
                {
                    gridColumn = new GridColumn();

                    gridColumns.Add(gridColumn);
                }

                gridColumn.IsColumnVisible = dataGridViewColumn.Visible;
                gridColumn.DisplayIndex = dataGridViewColumn.DisplayIndex;
                gridColumn.ColumnName = dataGridViewColumn.Name;
            }

            // The whole application state is saved after each change.
            TheApp.Instance.AppState.Save();
        }

        private Grid CreateDefaultGrid()
        {
            return new Grid
            {
                GridName = this.dataGridName,
                GridProfiles = new List<GridProfile>
                              {
                                  new GridProfile
                                      {
                                          GridPrifileName = GridCustomizationHelper.CustomProfileName,
                                      }
                              }
            };
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only unhooks events; cache removal is done by Reset and dataGrid_Disposed.
        /// </summary>
        protected virtual void Dispose(bool managed)
        {
            if (managed)
            {
                this.UnregisterEvents();
            }
        }

        #endregion
    }
}
