/*
 * The error-report dialog for the failure a damaged or missing system font causes in Windows Forms
 * ("Font '...' does not support style ..."): besides the report it explains how to repair the
 * fonts, since the program itself cannot.
 */
using System;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class FontExceptionBox : ExceptionBox
    {
        public FontExceptionBox(Exception exception)
            : base(exception)
        {
            Explanation = Resources.Strings.FontExceptionWorkaround + Environment.NewLine + Environment.NewLine + Explanation;
        }

        /// <summary>
        /// True when the exception, or one inside it, is the font failure that GDI+ raises while
        /// building a font.
        /// </summary>
        public static bool IsAFontException(Exception exception)
        {
            for (Exception ex = exception; ex != null; ex = ex.InnerException)
            {
                if (ex is ArgumentException && ex.StackTrace != null && ex.StackTrace.Contains("System.Drawing.Font"))
                    return true;
            }
            return false;
        }
    }
}
