/*
 * Builds right-aligned numeric text-box columns for a DataGridView, notably a set of four
 * search-analytics columns, and finds columns by name. CreateGSearchAnalyticsColumns first looks
 * for its clicks column so that the set is built only once per grid, then uses the private
 * CreateColumn for each column. The returned columns are not added to the grid by this code.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Helpers
{
    public static class GridColumnsExtender
    {
        /// <summary>
        /// Column names double as the duplicate check in CreateGSearchAnalyticsColumns, so they
        /// must stay unique within a grid.
        /// </summary>
        private const string colNameGwtClicks = "colNameGwtClicks";

        private const string colNameGwtImpressions = "colNameGwtImpressions";

        private const string colNameGwtCTR = "colNameGwtCTR";

        private const string colNameGwtPosition = "colNameGwtPosition";

        public static List<DataGridViewColumn> CreateGSearchAnalyticsColumns(DataGridView grid)
        {
            if (FindColumnByName(grid, colNameGwtClicks) != null)
            {
                // Null, not an empty list, means the grid already has the clicks column.
                return null;
            }
            DataGridViewColumn clicksColumn = CreateColumn(colNameGwtClicks, Strings.GwtSearchAnalyticsClicks, "N0");
            DataGridViewColumn impressionsColumn = CreateColumn(colNameGwtImpressions, Strings.GwtSearchAnalyticsImpressions, "N0");
            // P2 shows the stored fraction as a percentage with two decimals, so 0.0345 displays
            // as about 3.45 % depending on culture; N0 and N1 give zero and one decimal with group
            // separators.
            DataGridViewColumn ctrColumn = CreateColumn(colNameGwtCTR, Strings.GwtSearchAnalyticsCTR, "P2");
            DataGridViewColumn positionColumn = CreateColumn(colNameGwtPosition, Strings.GwtSearchAnalyticsPosition, "N1");
            return new List<DataGridViewColumn>
            {
                clicksColumn,
                impressionsColumn,
                ctrColumn,
                positionColumn
            };
        }

        private static DataGridViewColumn FindColumnByName(DataGridView grid, string colName)
        {
            // Linear scan with an exact, case-sensitive name match; the first match wins.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Name == colName)
                {
                    return column;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a column of a DataGridViewEx by its name; null when the grid has none.
        /// </summary>
        public static DataGridViewColumn FindColumnByName(this Controls.DataGridViewEx grid, string colName)
        {
            // The cast selects the private overload rather than calling this extension again.
            return FindColumnByName((DataGridView)grid, colName);
        }

        /// <summary>
        /// Creates a column as the private overload does; a valueType, when given, replaces the
        /// float value type (for text or date cells).
        /// </summary>
        public static DataGridViewColumn CreateColumn(string name, string headerText, string format, System.Type valueType = null)
        {
            // With three arguments, overload resolution prefers the private overload, which needs
            // no defaulted parameter, so this is not a recursive call.
            DataGridViewColumn column = CreateColumn(name, headerText, format);
            if (valueType != null)
            {
                column.ValueType = valueType;
            }
            return column;
        }

        private static DataGridViewColumn CreateColumn(string name, string headerText, string format = null)
        {
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn.Name = name;
            dataGridViewTextBoxColumn.HeaderText = headerText;
            dataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            // A float value type lets the numeric formats apply to the stored numbers.
            dataGridViewTextBoxColumn.ValueType = typeof(float);
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.Padding = new Padding(0, 0, 10, 0);
            if (format != null)
            {
                dataGridViewCellStyle.Format = format;
            }
            dataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle;
            dataGridViewTextBoxColumn.Width = 80;
            dataGridViewTextBoxColumn.CellTemplate = new DataGridViewTextBoxCell();
            return dataGridViewTextBoxColumn;
        }
    }
}
