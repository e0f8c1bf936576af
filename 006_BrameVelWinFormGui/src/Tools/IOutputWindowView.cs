/*
 * Contract for an output window to which text rows are appended.
 */
using System.Windows.Forms;
using ICSharpCode.TextEditor;

namespace BrameVel.WinFormGui.Tools
{
    public interface IOutputWindowView
    {
        void AppendText(string row, int topLines);
    }
}
