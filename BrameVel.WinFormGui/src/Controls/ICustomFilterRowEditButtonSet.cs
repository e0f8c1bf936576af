/*
 * Edit buttons for filter rows: the set raises ButtonClicked and refreshes its state for no
 * selection, after a selection, and during editing.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
  public interface ICustomFilterRowEditButtonSet
  {
    event EventHandler<CustomFilterRowEditButtonSetEventArgs> ButtonClicked;
    void UpdateForNoSelection();
    void UpdateAfterSelection();
    void UpdateForEdit();
  }
}
