/*
 * Builds a group of five grid columns for search traffic figures: clicks, impressions,
 * click-through rate and the two average positions. Each column comes from
 * GridColumnsExtender.CreateColumn with a fixed internal name, a localized header from Strings and
 * a format string. The group is handed out through IBwtColumnGroupW, and its setters stay private
 * so only this factory fills it.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
    public class BwtColumnGroupW : IBwtColumnGroupW
    {
        private const string colNameBwtClicks = "colNameBwtClicks";
        private const string colNameBwtImpressions = "colNameBwtImpressions";
        private const string colNameBwtCTR = "colNameBwtCTR";
        private const string colNameBwtAvgClickPosition = "colNameBwtAvgClickPosition";
        private const string colNameBwtAvgImpressionPosition = "colNameBwtAvgImpressionPosition";

        public DataGridViewColumn Clicks { get; private set; }

        public DataGridViewColumn Impressions { get; private set; }

        public DataGridViewColumn CTR { get; private set; }

        public DataGridViewColumn AvgClickPosition { get; private set; }

        public DataGridViewColumn AvgImpressionPosition { get; private set; }

        public static IBwtColumnGroupW CreateBwtTrafficColumn(
            DataGridView grid
        )
        {
            // A new group with new column objects is built on every call. The format strings are
            // standard .NET ones: N0 is a whole number with group separators (12345 as 12,345 in
            // an English culture), P2 is a percentage with two decimals (0.0532 as 5.32%), and N1
            // keeps one decimal place.
            return new BwtColumnGroupW()
            {
                Clicks = GridColumnsExtender.CreateColumn(colNameBwtClicks, Strings.BwtClicks, "N0"),
                Impressions = GridColumnsExtender.CreateColumn(colNameBwtImpressions, Strings.BwtImpressions, "N0"),
                CTR = GridColumnsExtender.CreateColumn(colNameBwtCTR, Strings.BwtCTR, "P2"),
                AvgClickPosition = GridColumnsExtender.CreateColumn(colNameBwtAvgClickPosition, Strings.BwtAvgClickPosition, "N1"),
                AvgImpressionPosition = GridColumnsExtender.CreateColumn(colNameBwtAvgImpressionPosition, Strings.BwtAvgImpressionPosition, "N1")
            };
        }
    }
}
