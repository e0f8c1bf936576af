/*
 * A view that enables or disables one expression-row edit button at a time.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
  public interface ICustomFilterRowEditButtonSetView
  {
    void SetEnabled(CustomFilterRowEditButtonSetController.ExpressionRowEditButton button, bool enabled);
  }
}
