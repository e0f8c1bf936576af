/*
 * Exposes the single Verdict grid column of the GIndexingAPI group.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GIndexinAPI
{
    public interface IGIndexingAPIColumnGroupW
    {
        DataGridViewColumn Verdict { get; }
    }
}
