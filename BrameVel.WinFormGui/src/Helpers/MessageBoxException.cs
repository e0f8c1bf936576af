/*
 * An application exception that the main window shows as a message box with its own caption and
 * icon instead of the plain error box.
 */
using System;

namespace BrameVel.WinFormGui.Helpers
{
    public class MessageBoxException : ApplicationException
    {
        public MessageBoxException(string message)
            : base(message)
        {
        }

        public string Caption { get; set; }

        public MessageType Icon { get; set; }
    }
}
