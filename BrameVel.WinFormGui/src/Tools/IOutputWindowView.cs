/*
 * Appends a batch of output messages, passing an int topLines with each batch.
 */
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
    public interface IOutputWindowView : Forms.IView
    {
        void AppendText(OutputMessages rows, int topLines);
    }
}
