/*
 * Notifications a main form receives about the help window being shown, activated and closed.
 */
namespace BrameVel.WinFormGui.IPC
{
    public interface IMainFormIPCView
    {
        void DoHelpClosingShown();

        void DoShowHelpAtStartup(bool showHelpAtStartup);

        void DoHelpClosed();

        void DoHelpFormActivated();
    }
}
