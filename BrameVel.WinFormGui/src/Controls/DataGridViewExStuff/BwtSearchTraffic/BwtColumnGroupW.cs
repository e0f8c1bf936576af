/*
 * Builds the five search-traffic columns for a DataGridViewEx and tags each one with a help key.
 * The columns are clicks, impressions, click-through rate, average click position and average
 * impression position. The method only creates and tags the columns; it does not add them to the
 * grid or fill them.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
  public class BwtColumnGroupW : IBwtColumnGroupW
  {
    /// <summary>
    /// Each column name is also the suffix of that column's help key, so renaming a constant
    /// changes the column's Tag as well.
    /// </summary>
    const string colNameBwtClicks = "colNameBwtClicks";
    const string colNameBwtImpressions = "colNameBwtImpressions";
    const string colNameBwtCTR = "colNameBwtCTR";
    const string colNameBwtAvgClickPosition = "colNameBwtAvgClickPosition";
    const string colNameBwtAvgImpressionPosition = "colNameBwtAvgImpressionPosition";

    public DataGridViewColumn Clicks { get; private set; }
    public DataGridViewColumn Impressions { get; private set; }
    public DataGridViewColumn CTR { get; private set; }
    public DataGridViewColumn AvgClickPosition { get; private set; }
    public DataGridViewColumn AvgImpressionPosition { get; private set; }

    public static IBwtColumnGroupW CreateBwtTrafficColumn(DataGridViewEx grid)
    {
      BwtColumnGroupW columnGroup = new BwtColumnGroupW();

      // Format strings: N0 shows whole counts with group separators. P2 multiplies by 100 and
      // keeps two decimals, so 0.0345 shows as about 3.45 %. N1 keeps one decimal for the average
      // positions.
      columnGroup.Clicks = GridColumnsExtender.CreateColumn(colNameBwtClicks, Strings.BwtClicks, "N0");
      columnGroup.Impressions = GridColumnsExtender.CreateColumn(colNameBwtImpressions, Strings.BwtImpressions, "N0");
      columnGroup.CTR = GridColumnsExtender.CreateColumn(colNameBwtCTR, Strings.BwtCTR, "P2");
      columnGroup.AvgClickPosition = GridColumnsExtender.CreateColumn(colNameBwtAvgClickPosition, Strings.BwtAvgClickPosition, "N1");
      columnGroup.AvgImpressionPosition = GridColumnsExtender.CreateColumn(colNameBwtAvgImpressionPosition, Strings.BwtAvgImpressionPosition, "N1");

      // The Tag joins the grid's help prefix and the column name with an underscore, so a prefix P
      // gives P_colNameBwtClicks.
      columnGroup.Clicks.Tag = grid.VSSHelpPrefix + "_" + colNameBwtClicks;
      columnGroup.Impressions.Tag = grid.VSSHelpPrefix + "_" + colNameBwtImpressions;
      columnGroup.CTR.Tag = grid.VSSHelpPrefix + "_" + colNameBwtCTR;
      columnGroup.AvgClickPosition.Tag = grid.VSSHelpPrefix + "_" + colNameBwtAvgClickPosition;
      columnGroup.AvgImpressionPosition.Tag = grid.VSSHelpPrefix + "_" + colNameBwtAvgImpressionPosition;

      return columnGroup;
    }

  }
}
