namespace BrameVel.WinFormGui.ObjectModel
{
    using System;

    /// <summary>
    /// Allows for property changes to be cancelled.
    /// </summary>
    public interface ICancelNotifyPropertyChanging
    {
        /// <summary>
        /// Handlers set the event args' cancel flag to stop the property change before it is
        /// applied.
        /// </summary>
        event EventHandler<CancelPropertyChangingEventArgs> CancelPropertyChanging;
    }
}
