/*
 * A rich text box that keeps an OutputMessages record alongside its visible text. Each message is
 * appended as one line, colored when it has a non-default color and the app's ColorOutput setting
 * is on.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls {
  public class CustomTextArea : RichTextBox {
    private OutputMessages lines = new OutputMessages();

    public OutputMessages Lines {
      get { return lines; }
    }

    public CustomTextArea() {
      DetectUrls = false;
			DoubleBuffered = true;
		}

    /// <summary>
    /// When replace is true, both the record and the text are emptied first. Messages and Colors
    /// are read at the same index, so both must hold at least Count entries.
    /// </summary>
    public void SetLines(OutputMessages newLines, bool replace) {
			SuspendLayout();
      if (replace) {
        lines.Clear();
        Text = string.Empty;
      }
			lines.AddRange(newLines);

			for (int i = 0; i < newLines.Count; i++) {
				string line = newLines.Messages[i];
				UIColor color = newLines.Colors[i];
				AppendText(line, color);
			}

			ScrollToCaret();
			ResumeLayout();
		}

    private void AppendText(string line, UIColor color) {
      if (color != UIColor.Default && TheApp.Instance.ColorOutput) {
        // Putting a zero-length selection at the end makes SelectionColor apply to the text
        // appended next.
        SelectionStart = TextLength;
        SelectionLength = 0;

        SelectionColor = ColorConverter.ToWinColor(color);
      }

      AppendText(line);
      AppendText(Environment.NewLine);

      // The color is reset so that later uncolored lines use the box's normal ForeColor.
      SelectionColor = ForeColor;
    }
  }
}
