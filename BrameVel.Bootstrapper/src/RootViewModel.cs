/*
 * Root of the setup's view models, the data context of both windows. It holds the installation
 * view model and the handle of the window shown last, which owns the engine's dialogs.
 */
using System;

namespace BrameVel.Bootstrapper
{
    public class RootViewModel : PropertyNotifyBase
    {
        public RootViewModel()
        {
            this.InstallationViewModel = new InstallationViewModel(this);
        }

        public InstallationViewModel InstallationViewModel { get; private set; }

        public IntPtr ViewWindowHandle { get; set; }
    }
}
