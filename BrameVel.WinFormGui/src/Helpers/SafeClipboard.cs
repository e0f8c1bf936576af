/*
 * Puts text on the clipboard without letting a busy clipboard break the command: the copy is
 * retried a few times, and if another program still holds the clipboard the user is told so
 * instead of getting an exception.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Helpers
{
    public static class SafeClipboard
    {
        private const int RetryTimes = 5;
        private const int RetryDelayMs = 100;

        /// <summary>
        /// Empty text empties the clipboard.
        /// </summary>
        public static void SetText(IWin32Window owner, string text)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                    Clipboard.Clear();
                else
                    Clipboard.SetDataObject(text, true, RetryTimes, RetryDelayMs);
            }
            catch (ExternalException)
            {
                MessageBox.Show(owner, Strings.SafeClipboardSetTextExternalExceptionMsdn, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
