/*
 * Creates the single text verdict column for indexing data and tags it with the grid's help key.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GIndexinAPI
{
  public class GIndexingAPIColumnGroupW : IGIndexingAPIColumnGroupW
  {
    const string colVerdict = "colGIAVerdict";
    
    public static IGIndexingAPIColumnGroupW CreateGIndexingAPIColumns(DataGridViewEx grid)
    {
      // Returns null when the grid already has a column with this name. A null result therefore
      // means nothing new was created.
      DataGridViewColumn rcVerdictExists = GridColumnsExtender.FindColumnByName(grid, colVerdict);
      if (rcVerdictExists != null)
        return null;

      var columnGroup = new GIndexingAPIColumnGroupW();

      // The format is empty and the type is string, so the verdict is shown as plain text.
      columnGroup.Verdict = GridColumnsExtender.CreateColumn(colVerdict, Strings.GIndexingAPIVerdict, string.Empty, typeof(string));

      columnGroup.Verdict.Tag = grid.VSSHelpPrefix + "_" + colVerdict;

      return columnGroup;
    }

    public DataGridViewColumn Verdict { get; private set; }
  }
}
