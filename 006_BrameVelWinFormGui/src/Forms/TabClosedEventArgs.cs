/*
 * Carries the pad command and the closed tab form that a dockable document passes to its TabClosed
 * subscribers while it closes.
 */
using System;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public class TabClosedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the tab form that was closed.
        /// </summary>
        public TabForm TabForm { get; private set; }


        /// <summary>
        /// Both values are set only here, so subscribers see them unchanged.
        /// </summary>
        public TabClosedEventArgs(CommandType padCommand, TabForm tabForm)
        {
            this.padCommand = padCommand;
            TabForm = tabForm;
        }

        private readonly CommandType padCommand;

        public CommandType PadCommand
        {
            get { return padCommand; }
        }
    }
}
