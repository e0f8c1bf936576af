/*
 * Plain holder for a command and a not-available-warning flag; unlike EditionException, the flag
 * starts false.
 */
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public class TeaserCommandOption
    {
        public CommandType Command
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
