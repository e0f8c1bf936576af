/*
 * Arguments of a property changing event that a handler can cancel by setting Cancel.
 */
using System.ComponentModel;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class CancelPropertyChangingEventArgs : CancelEventArgs
    {
    }
}
