/*
 * Groups four read-only grid columns so that callers can reach the Mozscape link-authority columns
 * together, through one object.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape
{
    public interface IMozColumnGroupW
    {
        DataGridViewColumn DomainAuthority { get; }
        DataGridViewColumn PageAuthority { get; }
        DataGridViewColumn Links { get; }
        DataGridViewColumn ExternalEquityLinks { get; }
    }
}
