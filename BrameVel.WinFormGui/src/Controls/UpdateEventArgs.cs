/*
 * Event data of the filter row editor's update button when code, not a click, presses it: the
 * handler tells through Updated whether the row was written back.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Carries back whether an update pressed from code took place.
    /// </summary>
    public class UpdateEventArgs : EventArgs
    {
        /// <summary>
        /// True once the row has been updated.
        /// </summary>
        public bool Updated { get; set; }
    }
}
