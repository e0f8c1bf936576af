/*
 * Wraps a control of type T, with a minimum item count, an emptiness flag and events for added
 * items, removed items and source changes.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
    public interface IControlWrapper<T> where T : Control
    {
        T Control { get; }
        int ItemsMinNumber { get; set; }
        bool ControlEmpty { get; }
        event EventHandler<EventArgs> ItemAdded;
        event EventHandler<EventArgs> ItemRemoved;
        event EventHandler<EventArgs> SourceChanged;

        /// <summary>
        /// Placement goes through a holder control and a top spacing value.
        /// </summary>
        Control Holder { get; set; }
        int TopSpacing { get; set; }
    }
}
