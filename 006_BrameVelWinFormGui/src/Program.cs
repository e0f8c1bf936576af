using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using System.Threading;
using BrameVel.WinFormGui.ObjectModel;
using Microsoft.VisualBasic.ApplicationServices;
using BrameVel.WinFormGui.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace BrameVel.WinFormGui 
{
   /// <summary>
   /// The main application class.
   /// </summary>
   static class Program
   {
       /// <summary>
       /// This tag is expected as args[0], with the culture name as args[1]. Any other argument
       /// count ignores it.
       /// </summary>
       private const string cultureNameArgTag = "/CultureName";

       /// <summary>
       /// The main entry point for the application.
       /// </summary>
       [STAThread]
       static void Main(string[] args)
        {
            // this is a workaround for the setup routine
            if (args.Length == 1 && args[0] == "INSTALLER")
            {
                // This starts a new, independent copy of the executable and ends the current
                // process at once, so the app does not run inside the installer's process.
                Process.Start(Application.ExecutablePath);
                return;
            }

            // We use this optional hack to easilly test various behaviours in our application.
            string cultureNameArg = null;
            // The tag is honoured only with exactly two arguments. Any extra argument disables it.
            if(args.Length == 2 && args[0] == cultureNameArgTag)
            {
                cultureNameArg = args[1];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Failures while loading the state or resolving a culture are swallowed here. The app
            // then starts in the default culture rather than not at all.
            try 
            {
                //  I. Try to use the last used culture for this App
                Persistence.AppState appState = TheApp.Instance.AppState;
                
                // An "en" argument, in any letter case, is treated like no argument. The persisted
                // language then applies.
                if(cultureNameArg != null && string.Compare(cultureNameArg, "en", StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    TheApp.Instance.CurrentLanguage = System.Globalization.CultureInfo.GetCultureInfo(cultureNameArg);

                    // The requested culture is persisted only when it differs from the stored one,
                    // which avoids an extra save on every start.
                    if(appState != null && string.Compare(appState.Language, cultureNameArg, StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        // this seems to be the first run after disarding the persisted app state and this is the first time the user ran the app
                        appState.Language = cultureNameArg;
                        appState.Save();
                    }
                }
                else
                {
                    if(appState != null && appState.Language != null)
                        TheApp.Instance.CurrentLanguage = System.Globalization.CultureInfo.GetCultureInfo(appState.Language);
                }
            } 
            catch(Exception) 
            {
                // silently continue
            }
            
            // Application wide exception handling
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender, System.UnhandledExceptionEventArgs ue)
            {
                // The splash is closed first so that the error box is not hidden behind it.
                Splash.CloseForm();
                ExceptionHelper.ShowExceptionBox(sender, ue);                    
            };

            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs te)
            {
                Splash.CloseForm();
                ExceptionHelper.ShowExceptionBox(sender, te);  
            };

            // II. Try to actually run the application
            try
            {
                // See I. -> at this point the correct culture should be setup correctly
                SingleInstanceController controller = new SingleInstanceController();

                // The culture has to be resolved before Run, because the controller applies it to
                // the UI thread that it starts.
                if (TheApp.Instance.CurrentLanguage != null)
                {
                    controller.ChangeUICulture(TheApp.Instance.CurrentLanguage.Name);
                }

                controller.Run(args);
            }
            catch (Exception ex)
            {
                // Closing the splash can throw itself. That must not hide the original exception,
                // which is reported below.
                try
                {
                    Splash.CloseForm();
                }
                catch
                {
                    // CloseForm() was never called, so the attempt to close may be responsible for Invalid Thread Cross-Thread exceptions
                    // just ignore and continue.
                }
                    
                // ApplicationException messages are shown to the user as they are, without the
                // full exception box.
                ApplicationException appExc = ex as ApplicationException;
                if(appExc != null)
                {
                    MessageBox.Show(null, appExc.Message, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CantStartSingleInstanceException cantStartEx = ex as CantStartSingleInstanceException;
                if(cantStartEx != null)
                {
                    string msg = Strings.MessageBodyAnotherInstanceIsRunning;
                    MessageBox.Show(null, msg, Strings.MessageTitleSorry, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An access-denied error whose message contains this assembly's GUID is treated as
                // another instance holding the shared resource. Any other access-denied error
                // falls through to the general exception box.
                UnauthorizedAccessException unAuthEx = ex as UnauthorizedAccessException;
                if (unAuthEx != null)
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    // Only the first GuidAttribute on the assembly is used.
                    GuidAttribute att = (GuidAttribute)assembly.GetCustomAttributes(typeof(GuidAttribute), true)[0];
                    string appGuid = att.Value;

                    string unAuthExMsg = unAuthEx.Message;
                    if (unAuthExMsg.IndexOf(appGuid, StringComparison.InvariantCultureIgnoreCase) != -1)
                    {
                        string msg = Strings.MessageBodyAnotherInstanceIsRunning;
                        MessageBox.Show(null, msg, Strings.MessageTitleSorry, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                                                                
                ExceptionHelper.ShowExceptionBox(null, ex);                    
                return;
            }
        }
    }
}
