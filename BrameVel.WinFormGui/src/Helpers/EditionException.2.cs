/*
 * Application exception carrying a command and a not-available-warning flag, which the constructor
 * sets to true.
 */
using System;

namespace BrameVel.WinFormGui.Helpers
{
    public class EditionException : ApplicationException
    {
        public EditionException()
        {
            ShowNotAvailableWarning = true;
        }

        public ObjectModel.CommandType Command
        {
            get;
            set;
        }

        public bool ShowNotAvailableWarning
        {
            get;
            set;
        }
    }
}
