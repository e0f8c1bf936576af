/*
 * Exception that marks a command as unavailable in the current edition, plus an option object
 * through which the edition state machine overrides whether the not-available warning is shown.
 */
using System;
using System.Linq;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public class EditionException : ApplicationException
    {
        /// <summary>
        /// The command that was refused.
        /// </summary>
        public CommandType Command { get; set; }
        /// <summary>
        /// True unless changed after construction.
        /// </summary>
        public bool ShowNotAvailableWarning { get; set; }

        public EditionException()
        {
            // this is to display tab contol editions' unavailable message
            // when issuing commands from menus (not by switching tabs in tabcontrol)
            ShowNotAvailableWarning = true;
        }
    }

    /// <summary>
    /// This is for internal use ONLY, in the editon mediator state machine.
    /// It can be used to override the default ShowNotAvailableWarning behaviour on throwing an EditionException:
    /// The ShowNotAvailableWarning setting in EditionException is based on what guarantees transition.
    /// </summary>
    public class TeaserCommandOption
    {
        public CommandType Command { get; set; }   // must be same command as in the exception;
        public bool ShowNotAvailableWarning { get; set; }
    }
}
