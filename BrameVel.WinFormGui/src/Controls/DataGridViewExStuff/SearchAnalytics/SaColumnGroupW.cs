/*
 * Builds the four search-performance columns for a DataGridViewEx, each with a fixed name, a
 * localized header, a number format and a help key in its Tag. It returns null when the grid
 * already has the clicks column, and this method does not add the columns to the grid itself.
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

        public static ISaColumnGroupW CreateGSearchAnalyticsColumns(DataGridViewEx grid)
        {
            DataGridViewColumn colClicks = grid.FindColumnByName(colNameGwtClicks);
            // Only the clicks name is checked, so a grid holding just one of the other three names
            // would still get a new set.
            if (colClicks != null)
                return null;

            var self = new SaColumnGroupW();
            self.Clicks = GridColumnsExtender.CreateColumn(colNameGwtClicks, Strings.GwtSearchAnalyticsClicks, "N0", null);
            self.Impressions = GridColumnsExtender.CreateColumn(colNameGwtImpressions, Strings.GwtSearchAnalyticsImpressions, "N0", null);
            // P2 is the standard percent format, which multiplies by 100, so a stored ratio of
            // 0.0523 shows as 5.23 %.
            self.CTR = GridColumnsExtender.CreateColumn(colNameGwtCTR, Strings.GwtSearchAnalyticsCTR, "P2", null);
            self.Position = GridColumnsExtender.CreateColumn(colNameGwtPosition, Strings.GwtSearchAnalyticsPosition, "N1", null);

            self.Clicks.Tag = grid.VSSHelpPrefix + "_" + colNameGwtClicks;
            self.Impressions.Tag = grid.VSSHelpPrefix + "_" + colNameGwtImpressions;
            self.CTR.Tag = grid.VSSHelpPrefix + "_" + colNameGwtCTR;
            self.Position.Tag = grid.VSSHelpPrefix + "_" + colNameGwtPosition;

            return self;
        }
    }
}
