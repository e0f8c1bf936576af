/*
 * Defines a view with one method that binds a grid view as the source of the column list.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface IGridColumsChoserDialogView : IView
    {
        void BindSource(IDataGridViewExView colGrid);
    }
}
