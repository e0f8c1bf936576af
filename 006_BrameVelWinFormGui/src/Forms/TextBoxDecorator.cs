/*
 * Replaces the text box's paste with a filtered one: the paste message is swallowed, the clipboard
 * text is searched for the first activation-code-shaped token, and only that token replaces the
 * current selection. Any failure (clipboard error, no text format, null data, no match) is logged
 * when the registration logger is non-null and leaves the text unchanged.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace BrameVel.WinFormGui.Forms
{
    class TextBoxDecorator : ControlDecorator<TextBoxBase>
    {
        private const int WM_PASTE = 0x0302;
        /// <summary>
        /// Eight, four, four, four and twelve hex digits joined by hyphens; the pattern is
        /// unanchored, so the code may sit inside longer text, and IgnoreCase lets lowercase hex
        /// match too.
        /// </summary>
        private const string activationCodePattern = @"[A-F0-9]{8}-[A-F0-9]{4}-[A-F0-9]{4}-[A-F0-9]{4}-[A-F0-9]{12}";
        private Regex activationCodeRegex;
        
        public TextBoxDecorator(TextBoxBase textbox)
            : base(textbox) {
                activationCodeRegex = new Regex(activationCodePattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                ManagePasteAction();
                // Not calling base drops the default paste, so raw clipboard text is never
                // inserted.
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Validates text that  is pasted in TextBox. Activation code has to be valid one.
        /// </summary>
        private void ManagePasteAction() {

            log4net.ILog registrationLogger = IocContainer.GetRegistrationLogger();
            IDataObject iData = null;
            try {
                iData = Clipboard.GetDataObject();
            }
            catch (Exception ex) {
                if (registrationLogger != null) {
                    registrationLogger.Error("Error getting data from clipboard", ex);
                }
                return;
            }
            string format = DataFormats.Text;
            
            if (!iData.GetDataPresent(format)) {
                if (registrationLogger != null) {
                    registrationLogger.Error("No data from clipboard");
                }
                return;
            }

            object pasteObj = iData.GetData(format);
            if (pasteObj == null) {
                if (registrationLogger != null) {
                    registrationLogger.Error("Null data from clipboard");
                }
                return;
            }
            // Only the first match is used, e.g. "Code: 0a1b2c3d-0000-1111-2222-333344445555
            // thanks" inserts just the code.
            Match match = activationCodeRegex.Match(pasteObj.ToString());
            if (!match.Success) {
                if (registrationLogger != null) {
                    registrationLogger.Error("No activation code in text pasted from clipboard");
                }
                return;
            }
            // Setting SelectedText replaces any selection, or inserts at the caret when nothing is
            // selected.
            base.DecoratedControl.SelectedText = match.Value;

        }


    }
}
