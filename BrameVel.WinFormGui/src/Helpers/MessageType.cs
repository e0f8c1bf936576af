/*
 * Four message kinds, one for each of the four message box methods.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
    public enum MessageType
    {
        Error, Warning, Hand, Information
    }
}
