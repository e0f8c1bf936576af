/*
 * Arguments of a property changing event that a handler can cancel by setting Cancel, with the
 * value that the property is about to take.
 */
using System.ComponentModel;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class CancelPropertyChangingEventArgs : CancelEventArgs
    {
        public object NewValue { get; set; }
    }
}
