/*
 * Raises a property changing event whose arguments let handlers cancel the change.
 */
using System;

namespace BrameVel.WinFormGui.ObjectModel
{
    public interface ICancelNotifyPropertyChanging
    {
        event EventHandler<CancelPropertyChangingEventArgs> CancelPropertyChanging;
    }
}
