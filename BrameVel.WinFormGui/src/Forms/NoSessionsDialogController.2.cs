/*
 * Keeps the no-sessions dialog view passed in; adds no behavior of its own.
 */
namespace BrameVel.WinFormGui.Forms
{
    public class NoSessionsDialogController
    {
        private INoSessionsDialogView view;

        public NoSessionsDialogController(INoSessionsDialogView view)
        {
            this.view = view;
        }
    }
}
