/*
 * Receives help-window events for the main window. Preference events are written to the saved
 * application state and saved at once, and a closed help window is reported to HelpHelper through
 * SafeGui.SafeSend. The constructor hands this object to the controller factory.
 */
namespace BrameVel.WinFormGui.IPC
{
    using WinFormGui.ObjectModel;
    using BrameVel.WinFormGui.Helpers;

    public interface IMainFormIPCView
    {
        void DoHelpClosingShown();

        void DoShowHelpAtStartup(bool showHelpAtStartup);

        void DoHelpClosed();

        void DoHelpFormActivated();
    }

    public class MainFormIPC : IMainFormIPCView
    {
        MainFormIPCController controller;
        MainForm mainForm;

        public MainFormIPC(MainForm mainForm)
        {
            this.mainForm = mainForm;
            this.controller = MainFormIPCController.MainFormIPCControllerFactory(this);
        }

        public void DoHelpClosingShown()
        {
            // Saved straight away so the flag is stored without waiting for any later save.
            TheApp.Instance.AppState.HelpClosingShown = true;
            TheApp.Instance.AppState.Save();
        }

        public void DoShowHelpAtStartup(bool showHelpAtStartup)
        {
            TheApp.Instance.AppState.ShowHelpAtStartup = showHelpAtStartup;
            TheApp.Instance.AppState.Save();
        }

        public void DoHelpClosed()
        {
            SafeGui.SafeSend(() =>
            {
                HelpHelper.HelpFormClosed();
            }, false);
        }
        public void DoHelpFormActivated()
        {
            SafeGui.SafeSend(() =>
            {
            }, false);
        }
    }
}
