/*
 * State of the installation pages: which closing buttons show, the upgrade and downgrade flags,
 * the start-application and send-logs options, the languages offered and the one chosen, and the
 * install folder and desktop shortcut. Both are kept in the shared Model, so the engine and the
 * saved setup state see what the options dialog picked. The properties that change while a window
 * shows notify their bindings. Its handlers, hooked by BrameVelBA.Run, carry the engine's chain:
 * detect, plan (at once without a full display, else by the Install command), apply, complete.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using BrameVel.WinFormGui.CultureSettings;

namespace BrameVel.Bootstrapper
{
    public class InstallationViewModel : PropertyNotifyBase
    {
        private bool closeButtonVisible;
        private bool finishButtonVisible;
        private readonly RootViewModel root;

        public InstallationViewModel(RootViewModel root)
        {
            this.root = root;
            // The launch action Burn gives is planned once, in full display only by the user.
            this.InstallCommand = new RelayCommand(
                p => BrameVelBA.Plan(BrameVelBA.Model.Command.Action),
                p => BrameVelBA.Model.Command.Display == Display.Full && BrameVelBA.Model.PlannedAction == LaunchAction.Unknown);
            this.SupportedLanguages = new SupportedLanguages(new DummyLanguagesProvider());
            // The language of the running UI is chosen first, when the setup offers it.
            string uiLanguage = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            this.CurrentLanguage = this.SupportedLanguages.FirstOrDefault(l => l.CultureName == uiLanguage) ?? this.SupportedLanguages.FirstOrDefault();
        }

        public bool CloseButtonVisible
        {
            get { return this.closeButtonVisible; }
            set { this.closeButtonVisible = value; OnPropertyChanged("CloseButtonVisible"); }
        }

        public bool FinishButtonVisible
        {
            get { return this.finishButtonVisible; }
            set { this.finishButtonVisible = value; OnPropertyChanged("FinishButtonVisible"); }
        }

        public ICommand InstallCommand { get; private set; }

        /// <summary>
        /// A newer (Downgrade) or older (Upgrade) bundle is installed, as detection reports it.
        /// </summary>
        public bool Downgrade { get; private set; }

        public bool Upgrade { get; private set; }

        public bool StartApplication { get; set; }

        public bool StartApplicationVisible { get; set; }

        public bool InstallationFailed { get; set; }

        public bool SendLogForFailedInstallation { get; set; }

        public SupportedLanguages SupportedLanguages { get; private set; }

        public SupportedLanguage CurrentLanguage { get; set; }

        public string InstallDirectory
        {
            get { return BrameVelBA.Model.InstallDirectory; }
            set { BrameVelBA.Model.InstallDirectory = value; OnPropertyChanged("InstallDirectory"); }
        }

        public bool CreateDesktopShortcut
        {
            get { return BrameVelBA.Model.CreateDesktopShortcut; }
            set { BrameVelBA.Model.CreateDesktopShortcut = value; }
        }

        public void DetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            if (e.Operation == RelatedOperation.Downgrade)
                this.Downgrade = true;
            else if (e.Operation == RelatedOperation.MajorUpgrade)
                this.Upgrade = true;
        }

        public void DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            // A layout asks for its folder in full display; other actions go on by themselves
            // only when no one is there to press Install.
            if (!Hresult.Succeeded(e.Status))
                this.Complete(e.Status);
            else if (BrameVelBA.Model.Command.Action == LaunchAction.Layout)
                BrameVelBA.PlanLayout();
            else if (BrameVelBA.Model.Command.Display != Display.Full)
                BrameVelBA.Plan(BrameVelBA.Model.Command.Action);
        }

        public void PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            if (Hresult.Succeeded(e.Status))
                BrameVelBA.Model.Engine.Apply(this.root.ViewWindowHandle);
            else
                this.Complete(e.Status);
        }

        public void Error(object sender, ErrorEventArgs e)
        {
            BrameVelBA.Model.Telemetry.Add(new KeyValuePair<string, string>("Error", string.Format(CultureInfo.InvariantCulture, "{0} {1}", e.PackageId, e.ErrorCode)));
        }

        public void ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            this.Complete(e.Status);
        }

        private void Complete(int status)
        {
            BrameVelBA.Model.Result = status;
            this.InstallationFailed = !Hresult.Succeeded(status);
            // The program can be started where the setup left it installed.
            this.StartApplicationVisible = !this.InstallationFailed && BrameVelBA.Model.PlannedAction != LaunchAction.Uninstall && BrameVelBA.Model.PlannedAction != LaunchAction.Layout;
            // Without a full display no window is closed by a user, so the loop in Run ends here.
            if (BrameVelBA.Model.Command.Display != Display.Full)
                BrameVelBA.Dispatcher.InvokeShutdown();
        }
    }
}
