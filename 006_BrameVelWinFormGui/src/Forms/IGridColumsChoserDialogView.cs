/*
 * Lets a column chooser dialog bind itself to a DataGridViewEx.
 */
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms {
    public interface IGridColumsChoserDialogView {
        void BindSource(DataGridViewEx colGrid);
    }
}
