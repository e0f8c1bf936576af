namespace BrameVel.WinFormGui {
    using System;
    using System.Windows.Forms;
    using BrameVel.WinFormGui.ObjectModel;
    using BrameVel.BL.ConfigObjects;
    using System.Globalization;
    using BrameVel.WinFormGui.Persistence;
    using BrameVel.WinFormGui.Controllers;
    using BrameVel.WinFormGui.FrameworkForms;
    using BrameVel.WinFormGui.Helpers;
    using BrameVel.WinFormGui.Tabs;
    using BrameVel.WinFormGui.Resources;
    using BrameVel.WinFormGui.Tabs.BaseClasses;
    using System.Threading;
    using System.Diagnostics;

    /// <summary>
    /// Holds the application entry point
    /// </summary>
    public static class Program {
        private const string cultureNameArgTag = "/CultureName";

        [STAThread]
        public static void Main(string[] args) {
            // see if it's single installer
            if (args.Length == 1 && args[0] == "INSTALLER") {
                // The executable is started again with no arguments as a separate process, and
                // this copy exits at once.
                Process.Start(Application.ExecutablePath);
                return;
            }

            // see if the command line contains the culture name
            string commandLineLanguageIdentifier = null;
            // Only the exact two-argument form "/CultureName xx" is recognised. args still goes
            // unchanged to controller.Run.
            if (args.Length == 2 && args[0] == cultureNameArgTag) {
                commandLineLanguageIdentifier = args[1];
            }

            // Set the default connection limit to 100 globally. We don't want this thing to be that slow
            System.Net.ServicePointManager.DefaultConnectionLimit = 100;

            // Set the common UI helper - useful just in case it needs to be referenced statically from ObjectModel
            TheApp.Instance.CommonUIHelper = CommonUIHelper.Instance;

            TheApp.Instance.ColorOutput = true;

            // An unknown culture name or a failed Save is swallowed here, and the default language
            // is kept. This runs before the exception handlers are registered.
            try {
                // setup the UI language saved last time as preferred UI culture. 
                AppState appState = TheApp.Instance.AppState;
                // "en" on the command line counts as no override, so the saved language applies.
                // For example, "/CultureName en" with a saved "de" gives German. A different
                // language is saved only when it differs from the stored one.
                if (commandLineLanguageIdentifier != null && String.Compare(commandLineLanguageIdentifier, "en", StringComparison.InvariantCultureIgnoreCase) != 0) {
                    // in this case the command line language is used
                    TheApp.Instance.CurrentLanguage = CultureInfo.GetCultureInfo(commandLineLanguageIdentifier);
                    if (appState != null && String.Compare(appState.Language, commandLineLanguageIdentifier, StringComparison.InvariantCultureIgnoreCase) != 0) {
                        appState.Language = commandLineLanguageIdentifier;
                        appState.Save();
                    }
                }
                else if (appState != null && appState.Language != null) {
                    TheApp.Instance.CurrentLanguage = CultureInfo.GetCultureInfo(appState.Language);
                }
            }
            catch (Exception) {
                // swallow 
            }

            // This -forces- closing the splash form no matter what. That is in case the ObjectModel throws an exception on the main thread.
            AppDomain.CurrentDomain.UnhandledException += (sender, ue) => { SplashController.CloseForm(); ExceptionHelper.ShowExceptionBox(sender, ue); };
            Application.ThreadException += (sender, te) => { SplashController.CloseForm(); ExceptionHelper.ShowExceptionBox(sender, te); };
            try {
                #region Multiple instance control setting up the splash view

                // Interestingly, in this case we need to start the rendering,
                // otherwise the command line handling must complete first and
                // we'll be faced with a window in which nothing is drawn
                Splash.ShowSplashScreen();

                // we need the Instance not to be null
                while (Splash.Instance == null) {
                    // Splash creates its form asynchronously. Polling every 500 ms with no timeout
                    // waits until it exists.
                    Thread.Sleep(500);
                }

                // create the splahs view
                ISplashView splashView = Splash.Instance;

                //
                // Bootstrap the ioc container, needed by reflection-loaded objects
                //
                BrameVel.Spider.IocContainer.Bootstrap();
                IocContainer.Bootstrap();

                // bring in the telemetry helper
                var appTelemetryHelper = new AppTelemetryHelper("YOUR_TELEMETRY_APP_KEY", CommonUIHelper.Instance);

                SingleInstanceController controller = SingleInstanceController.Instance;
                // Setup the callback IOC interface dependencies
                controller.SplashView = splashView;
                // setup the controller UI language
                if (TheApp.Instance.CurrentLanguage != null) {
                    // The language must reach the controller before Run.
                    controller.ChangeUICulture(TheApp.Instance.CurrentLanguage.Name);
                }
                controller.Run(args);

                #endregion // splash view
            }
            catch (Exception e) {
                // just in case it has not been closed yet (highly possible)
                try {
                    // A failure while closing is ignored so that the original exception is still
                    // reported.
                    SplashController.CloseForm();
                }
                catch { }
                // The checks run in order, and each one returns after its message box. Anything
                // unmatched reaches the generic exception box.
                if (e is ApplicationException) {
                    //Display any ApplicationException found (probably should be a tasktimerouttask that didn't end)
                    var aEx = e as ApplicationException;
                    MessageBox.Show(null, aEx.Message, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (e is Microsoft.VisualBasic.ApplicationServices.CantStartSingleInstanceException) {
                    //Display a nice Friendly Message
                    string friendlyMessage = Strings.MessageBodyAnotherInstanceIsRunning;
                    MessageBox.Show(null, friendlyMessage, Strings.MessageTitleSorry, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (e is UnauthorizedAccessException) {
                    //Display a nice Friendly Message
                    var uaEx = e as UnauthorizedAccessException;
                    var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                    // This requires the executing assembly to carry a GuidAttribute. Access denied
                    // on a name containing that Guid is reported as another running instance.
                    var GuidAttr = (System.Runtime.InteropServices.GuidAttribute)assembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), true)[0];
                    string applicationGuid = GuidAttr.Value;
                    string serviceHostName = uaEx.Message;
                    if (serviceHostName.IndexOf(applicationGuid, StringComparison.InvariantCultureIgnoreCase) != -1) {
                        //The Singe Instance Control might have been the cause. Give the user a more friendly message
                        string friendlyMessage = Strings.MessageBodyAnotherInstanceIsRunning;
                        MessageBox.Show(null, friendlyMessage, Strings.MessageTitleSorry, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // just in case 
                ExceptionHelper.ShowExceptionBox(null, e);
            }
        }
    }
}
