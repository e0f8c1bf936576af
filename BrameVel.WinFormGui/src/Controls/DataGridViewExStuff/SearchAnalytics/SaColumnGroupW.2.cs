/*
 * Creates the four search analytics columns (clicks, impressions, click-through rate and position)
 * as one ISaColumnGroupW. Each has a fixed internal name, a localized header and a format: N0 for
 * the counts, P2 for the rate (0.0532 as 5.32%) and N1 for position (3.46 as 3.5).
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public class SaColumnGroupW : ISaColumnGroupW
    {
        private const string colNameGwtClicks = "colNameGwtClicks";
        private const string colNameGwtImpressions = "colNameGwtImpressions";
        private const string colNameGwtCTR = "colNameGwtCTR";
        private const string colNameGwtPosition = "colNameGwtPosition";

        public DataGridViewColumn Clicks { get; private set; }

        public DataGridViewColumn Impressions { get; private set; }

        public DataGridViewColumn CTR { get; private set; }

        public DataGridViewColumn Position { get; private set; }

        public static ISaColumnGroupW CreateGSearchAnalyticsColumns(
            DataGridView grid
        )
        {
            // A clicks column already present by name stands for the whole group being in the
            // grid. In that case null is returned and no columns are created.
            var colSearchClicks = GridColumnsExtender.FindColumnByName(grid, colNameGwtClicks);
            if (colSearchClicks != null)
            {
                return null;
            }

            return new SaColumnGroupW()
                       {
                           Clicks = GridColumnsExtender.CreateColumn(colNameGwtClicks, Strings.GwtSearchAnalyticsClicks, "N0"),
                           Impressions = GridColumnsExtender.CreateColumn(colNameGwtImpressions, Strings.GwtSearchAnalyticsImpressions, "N0"),
                           CTR = GridColumnsExtender.CreateColumn(colNameGwtCTR, Strings.GwtSearchAnalyticsCTR, "P2"),
                           Position = GridColumnsExtender.CreateColumn(colNameGwtPosition, Strings.GwtSearchAnalyticsPosition, "N1")
                       };
        }
    }
}
