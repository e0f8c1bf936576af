/*
 * Groups five BWT grid columns, each a WinForms DataGridViewColumn: clicks, impressions, CTR,
 * average click position and average impression position.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
    public interface IBwtColumnGroupW
    {
        DataGridViewColumn Clicks {get;}
        DataGridViewColumn Impressions { get; }
        DataGridViewColumn CTR { get; }
        DataGridViewColumn AvgClickPosition { get; }
        DataGridViewColumn AvgImpressionPosition { get; }
    }
}
