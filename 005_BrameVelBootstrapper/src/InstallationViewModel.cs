/*
 * State of the installation pages: which closing buttons show, the upgrade and downgrade flags,
 * the start-application and send-logs options, the languages offered and the one chosen, and the
 * install folder. The install folder is kept in the shared Model, so the engine and the saved
 * setup state see what the options dialog picked. The properties that change while a window
 * shows notify their bindings.
 */
using System.Linq;
using BrameVel.WinFormGui.CultureSettings;

namespace BrameVel.Bootstrapper
{
    public class InstallationViewModel : PropertyNotifyBase
    {
        private bool closeButtonVisible;
        private bool finishButtonVisible;

        public InstallationViewModel()
        {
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

        /// <summary>
        /// A newer or older bundle is installed; nothing in this setup detects either, so both stay
        /// false.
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
    }
}
