/*
 * The saved layout of one named data grid, kept in the application state: its profiles, each with
 * the visibility and display position of the grid's columns by column name.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class Grid
    {
        public string GridName { get; set; }

        public List<GridProfile> GridProfiles { get; set; }
    }

    public class GridProfile
    {
        public string GridPrifileName { get; set; }

        public List<GridColumn> GridColumns { get; set; }
    }

    public class GridColumn
    {
        public string ColumnName { get; set; }

        public bool IsColumnVisible { get; set; }

        public int DisplayIndex { get; set; }
    }
}
