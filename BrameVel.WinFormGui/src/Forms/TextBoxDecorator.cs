using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using log4net;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Serves the sole purpose of inscerpting pasting action over activation code 
    /// given by the user. Its defence purpose is due to there are a lot of and 
    /// intrusive possible characters because of copying the given activation code 
    /// within an email.
    /// </summary>
    class TextBoxDecorator : ControlDecorator<TextBoxBase>
    {
        const int WM_PASTE = 0x302;
        /// <summary>
        /// Matches five hex groups of 8-4-4-4-12, for example
        /// "0A1B2C3D-4E5F-6071-8293-A4B5C6D7E8F9", anywhere inside longer text.
        /// </summary>
        const string activationCodePattern = @"[A-F0-9]{8}-[A-F0-9]{4}-[A-F0-9]{4}-[A-F0-9]{4}-[A-F0-9]{12}";

        public TextBoxDecorator(TextBoxBase textbox)
            : base(textbox)
        {
            // IgnoreCase also lets lower-case hex match; IgnorePatternWhitespace has no effect
            // because the pattern holds no spaces.
            activationCodeRegex = new Regex(activationCodePattern,
                                            RegexOptions.IgnoreCase
                                            | RegexOptions.Multiline
                                            | RegexOptions.IgnorePatternWhitespace
                                            | RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// Insercpting WndProc to manage Paste action.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Every paste is swallowed; only a found activation code ever reaches the box.
            if (m.Msg == WM_PASTE)
            {
                ManagePasteAction();
                return;
            }

            base.WndProc(ref m);
        }

        // ==== Used for managing paste into text box. Only correct aspects of a activation code
        
        /// <summary>
        /// When user paste into a text box, tries to get an activation code string from 
        /// clipboard data and pastes it into text box.
        /// </summary>
        private void ManagePasteAction()
        {
            // The logger may be null, so each log call below is guarded.
            ILog reglogger = IocContainer.GetRegistrationLogger();

            IDataObject data = null;
            try
            {
                // Clipboard access can throw if another process holds the clipboard; the paste is
                // then dropped without changing the text.
                data = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                if (reglogger != null) reglogger.Error("Error getting data from clipboard", ex);
                return;
            }

            string format = DataFormats.Text;

            if (!data.GetDataPresent(format))
            {
                if (reglogger != null) reglogger.Error("No data from clipboard");
                return;
            }

            object clipboardText = data.GetData(format);
            if (clipboardText == null)
            {
                if (reglogger != null) reglogger.Error("Null data from clipboard");
                return;
            }

            // Only the first match is used, so extra text or further codes in the clipboard are
            // discarded.
            var match = activationCodeRegex.Match(clipboardText.ToString());

            if (!match.Success)
            {
                if (reglogger != null) reglogger.Error("No activation code in text pasted from clipboard");
                return;
            }

            // Replaces the current selection, or inserts at the caret when nothing is selected.
            DecoratedControl.SelectedText = match.Value;
        }

        /// <summary>
        /// Regex
        /// </summary>
        Regex activationCodeRegex;
    }
}
