/*
 * Event data wrapping an OutputMessages value that is set once at construction and read-only to
 * handlers.
 */
using System;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public class MessageListEventArgs : EventArgs
    {
        public OutputMessages Messages { get; private set; }

        public MessageListEventArgs(OutputMessages messages)
        {
            this.Messages = messages;
        }
    }
}
