/*
 * Groups four read-only grid columns for search-console traffic figures, so that code can address
 * them as one set.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public interface ISaColumnGroupW
    {
        DataGridViewColumn Clicks { get; }
        DataGridViewColumn Impressions { get; }
        DataGridViewColumn CTR { get; }
        DataGridViewColumn Position { get; }
    }
}
