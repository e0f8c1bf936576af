/*
 * Starts the desktop application. It relaunches itself for the installer case, picks the UI
 * language from a /CultureName argument or the saved settings, and installs global exception
 * handlers. It then waits for the splash screen, bootstraps the containers and hands control to
 * the single-instance controller. Startup failures become messages: an ApplicationException shows
 * its own text, while a failed single-instance start, or an access error naming the assembly's
 * GUID, is reported as another copy already running. Anything else goes to the general exception
 * box.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Security.AccessControl;
using Microsoft.VisualBasic.ApplicationServices;
using System.Net;

using BrameVel.Spider;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui
{
    public static class Program
    {
        const string cultureNameArgTag = "/CultureName";

        /// <summary>
        /// The main entry point for the application.
        /// /CultureName nb-NO - This sets the culture to Norwegian
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length == 1 && args[0] == "INSTALLER")
            {
                // Start the product. This has to be done in order to start ClickOnce application as an administrator
                // This trick is needed, because there is no direct switch for starting app as an administrator.
                // This way you will get administrative rights, but this app will start immidiatly. (console shell)
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                // The current process ends here; only the freshly started copy continues.
                return;
            }
            string cultureName = null;

            // The tag is only recognised when there are exactly two arguments. "/CultureName
            // nb-NO" sets cultureName to "nb-NO", while any extra argument leaves it null.
            if (args.Length == 2 && args[0] == cultureNameArgTag)
            {
                cultureName = args[1];
            }
            
            // Set max allowed connections per host
            System.Net.ServicePointManager.DefaultConnectionLimit = 100;
            
            TheApp.Instance.CommonUIHelper = CommonUIHelper.Instance;

            TheApp.Instance.ColorOutput = true;

            // An unknown culture name or a failed save throws inside this block and is swallowed,
            // so startup continues with whichever language was already set.
            try
            {
                AppState appState = TheApp.Instance.AppState;

                // An explicit "en" in any casing takes the else branch: with saved Language
                // "nb-NO", passing /CultureName en still starts in nb-NO.
                if (cultureName != null && String.Compare(cultureName, "en", StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    TheApp.Instance.CurrentLanguage = CultureInfo.GetCultureInfo(cultureName);

                    // The choice is saved only when it differs from the stored language, ignoring
                    // case.
                    if (appState != null && String.Compare(appState.Language, cultureName, StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        appState.Language = cultureName;
                        appState.Save();
                    }
                }
                else
                {
                    if (appState != null && appState.Language != null)
                    {
                        TheApp.Instance.CurrentLanguage = CultureInfo.GetCultureInfo(appState.Language);
                    }
                    else
                    {
                        // No saved language (a first start): English, the language of the
                        // built-in texts and the language menu's default.
                        TheApp.Instance.CurrentLanguage = CultureInfo.GetCultureInfo("en");
                    }
                }
            }
            catch(Exception)
            { }

            // Both handlers close the splash first so the error box is not left behind it.
            AppDomain.CurrentDomain.UnhandledException += delegate(Object sender, System.UnhandledExceptionEventArgs ue)
            {
                SplashController.CloseForm();
                ExceptionHelper.ShowExceptionBox(sender, ue);
            };

            Application.ThreadException += delegate(Object sender, ThreadExceptionEventArgs te)
            {
                SplashController.CloseForm();
                ExceptionHelper.ShowExceptionBox(sender, te);
            };

           try
            {
                // Mono marshals the calls of every UI thread to the thread that made the first
                // WindowsFormsSynchronizationContext: this one, before the splash thread starts.
                SafeGui.Init();
                Splash.ShowSplashScreen();
                // Polls every 500 ms until the splash has created its instance; the loop has no
                // time limit.
                while (Splash.Instance == null)
                {
                    // Give time for splash screen to initialize
                    Thread.Sleep(500);
                }

                ISplashView splash = Splash.Instance;

                BrameVel.Spider.IocContainer.Bootstrap();
                IocContainer.Bootstrap();
                new AppTelemetryHelper("YOUR_TELEMETRY_KEY", CommonUIHelper.Instance);

                var singleInstanceManager = SingleInstanceController.Instance;
                singleInstanceManager.SplashView = splash;


                // Applied before Run, so the culture is in place when the controller starts.
                if (TheApp.Instance.CurrentLanguage != null)
                    singleInstanceManager.ChangeUICulture(TheApp.Instance.CurrentLanguage.Name);

                singleInstanceManager.Run(args);
            }
            catch (Exception ex)
            {
                // Closing the splash may itself fail here; that failure is ignored so the message
                // below still appears.
                try
                {
                    SplashController.CloseForm();
                }
                catch {}

                ApplicationException appEx = ex as ApplicationException;
                if (appEx != null)
                {
                    MessageBox.Show(null, appEx.Message, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                CantStartSingleInstanceException singleInstEx = ex as CantStartSingleInstanceException;
                if (singleInstEx != null)
                {
                    string msg = Strings.MessageBodyAnotherInstanceIsRunning;
                    MessageBox.Show(null, msg, Resources.Strings.MessageTitleSorry, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                UnauthorizedAccessException uaEx = ex as UnauthorizedAccessException;
                if (uaEx != null)
                {
                    Assembly thisAss = Assembly.GetExecutingAssembly();
                    // Takes the first GuidAttribute on the executing assembly. An access error
                    // whose message contains that GUID text is treated as a clash with a running
                    // copy.
                    GuidAttribute gAttr = (GuidAttribute)thisAss.GetCustomAttributes(typeof(GuidAttribute), true)[0];
                    string guidStr = gAttr.Value;
                    string origExMsg = uaEx.Message;
                    if (origExMsg.IndexOf(guidStr, StringComparison.InvariantCultureIgnoreCase) != -1)
                    {
                        string msg = Strings.MessageBodyAnotherInstanceIsRunning;
                        MessageBox.Show(null, msg, Resources.Strings.MessageTitleSorry, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return; 
                    }
                }
                // Any other exception, including an access error that does not name the GUID,
                // falls through to the general exception box.
                ExceptionHelper.ShowExceptionBox(null, ex);
            }
        }
    }
}
