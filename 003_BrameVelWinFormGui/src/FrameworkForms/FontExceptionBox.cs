/*
 * The error-report dialog for failures raised by a broken or missing font on the machine: the
 * report is sent as for any other error, and the explanation tells the user that repairing the
 * fonts, not the program, cures it.
 */
using System;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class FontExceptionBox : ExceptionBox
    {
        public FontExceptionBox(Exception exception)
            : base(exception)
        {
            Explanation = "A font installed on this computer cannot be used (" + exception.Message + ")."
                + Environment.NewLine + Environment.NewLine
                + "Please repair or reinstall that font, or the system fonts, and start the program again."
                + Environment.NewLine + Environment.NewLine
                + "You can send this report to help us understand what happened.";
        }

        /// <summary>
        /// True for an argument error thrown while a font or font family was being created, at any
        /// depth of inner exceptions.
        /// </summary>
        public static bool IsAFontException(Exception exception)
        {
            for (Exception e = exception; e != null; e = e.InnerException)
            {
                if (e is ArgumentException && e.StackTrace != null
                    && (e.StackTrace.Contains("System.Drawing.Font..ctor") || e.StackTrace.Contains("System.Drawing.FontFamily")))
                    return true;
            }
            return false;
        }
    }
}
