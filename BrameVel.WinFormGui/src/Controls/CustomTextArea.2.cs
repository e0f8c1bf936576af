/*
 * Shows a list of output messages in a rich text box, one per line, each optionally in its own
 * colour. SetLines stores the messages in the kept list and appends them, clearing both first when
 * asked; AppendText colours each line.
 */
namespace BrameVel.WinFormGui.Controls
{
    using System;
    using System.Windows.Forms;
    using BrameVel.WinFormGui.GuiInterfaces;
    using BrameVel.WinFormGui.Helpers;
    using BrameVel.WinFormGui.ObjectModel;

    /// <summary>
    /// Displays info messages.
    /// </summary>
    public class CustomTextArea : RichTextBox
    {
        /// <summary>
        /// The items displyed.
        /// </summary>
        private OutputMessages lines = new OutputMessages();

        public CustomTextArea()
        {
            // Keeps message text from being turned into links.
            DetectUrls = false;
            DoubleBuffered = true;
        }

        public OutputMessages Lines
        {
            get { return this.lines; }
        }

        public void SetLines(OutputMessages newLines, bool replace)
        {
            SuspendLayout();

            // Clearing the list and the text together keeps the stored messages in step with what
            // is shown.
            if (replace)
            {
                lines.Clear();
                Text = string.Empty;
            }

            lines.AddRange(newLines);

            for (var i = 0; i < newLines.Count; i++)
            {
                // The message and its colour are read at the same index.
                var line = newLines.Messages[i];
                var color = newLines.Colors[i];
                this.AppendText(line, color);
            }

            ScrollToCaret();
            ResumeLayout();
        }

        private void AppendText(string line, UIColor color)
        {
            if (color != UIColor.Default && TheApp.Instance.ColorOutput)
            {
                // A zero-length selection at the end makes the new colour apply to the text
                // appended next.
                SelectionStart = TextLength;
                SelectionLength = 0;
                this.SelectionColor = ColorConverter.ToWinColor(color);
            }

            base.AppendText(line);
            base.AppendText(Environment.NewLine);

            // Resetting the colour keeps later lines without a colour from taking this one.
            this.SelectionColor = ForeColor;
        }
    }
}
