using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.FrameworkForms;

namespace BrameVel.WinFormGui.Helpers
{
    /// <summary>
    /// Contains helper methods for handling/displaying exceptions.
    /// </summary>
    static class ExceptionHelper
    {
        /// <summary>
        /// Handles a thrown exception and displays an exception box with the
        /// exception details.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ShowExceptionBox(object sender, UnhandledExceptionEventArgs e)
        {
            // This cast throws if the thrown object is not an Exception.
            Exception exception = (Exception)e.ExceptionObject;

            // ApplicationException instances go to the application's exception event instead of
            // the box.
            ApplicationException appException = exception as ApplicationException;
            if (appException != null)
            {
                TheApp.Instance.FireAppExceptionEvent(appException);
            }
            else
            {
                // ThreadAbortException is not shown, since it is raised when a thread is aborted.
                if (exception.GetType() != typeof(System.Threading.ThreadAbortException))
                {
                    ExceptionHelper.ShowExceptionBox(sender, exception);
                }
            }
        }

        /// <summary>
        /// Handles a thrown exception and displays an exception box with the
        /// exception details.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>
        public static void ShowExceptionBox(object sender, System.Threading.ThreadExceptionEventArgs eArgs)
        {
            Exception exception = eArgs.Exception;

            ApplicationException appException = exception as ApplicationException;
            if (appException != null)
            {
                TheApp.Instance.FireAppExceptionEvent(appException);
                return;
            }

            ExceptionHelper.ShowExceptionBox(sender, exception);
        }

        public static void ShowExceptionBox(object sender, Exception e)
        {
            ShowExceptionBox(e);
        }

        /// <summary>
        /// Displays an exception box for the given <see cref="Exception"/>.  Try to use this
        /// method rather than the overload that takes the owner form to avoid any potential
        /// cross-thread exceptions being thrown.
        /// </summary>
        /// <param name="exception"></param>
        private static void ShowExceptionBox(Exception exception)
        {
            // Failing to get the main form is ignored. The box is then shown without an owner.
            MainForm mainForm = null;
            try
            {
                mainForm = TheApp.Instance.MainForm;
            }
            catch { }
            ShowExceptionBoxSafe(exception, mainForm);
        }

        private delegate void ShowExceptionBoxSafeDelegate(Exception exception, MainForm owner);
        private static void ShowExceptionBoxSafe(Exception exception, MainForm mainForm)
        {
            // Marshals to the main form's thread, because a dialog owned by that form must be
            // shown from its thread.
            if (mainForm != null && mainForm.InvokeRequired)
            {
                mainForm.Invoke(new ShowExceptionBoxSafeDelegate(ShowExceptionBoxSafe), exception, mainForm);
                return;
            }

            // Create the exception box
            ExceptionBox exceptionBox = CreateExceptionBox(exception);

            // A failure while reporting the event must not stop the box from being shown.
            try
            {
                TheApp.Instance.RaiseAppEvent(new AppEventArgs() { HitType = HitType.Exception, ExceptionDescription = exception.Message, IsExceptionFatal = true });
            }
            catch { }

            // Show the box
            DialogResult dialogResult;
            try
            {
                dialogResult = exceptionBox.ShowDialog(mainForm != null && !mainForm.IsDisposed ? mainForm : null);
            }
            finally
            {
                exceptionBox.Dispose();
            }

            // Based on the resulting dialog, do something
            switch (dialogResult)
            {
                case DialogResult.Abort:
                    // If exiting throws, closing the main form is tried as a last resort. Both
                    // failures are swallowed.
                    try
                    {
                        Application.Exit();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            TheApp.Instance.MainForm.Close();
                        }
                        catch (Exception) { }
                    }
                    break;

                case DialogResult.Retry:
                case DialogResult.Ignore:
                default:
                    // nothing special to handle here: everything with this exception is already done at this point
                    break;
            }
        }

        private static ExceptionBox CreateExceptionBox(Exception exception)
        {
            if (FontExceptionBox.IsAFontException(exception))
            {
                return new FontExceptionBox(exception);
            }
            else
            {
                return new ExceptionBox(exception);
            }
        }
    }
}
