/*
 * Stands in for the GroupedComboBox control, which no package registry serves. The GUI uses it
 * only through ComboBox members (DataSource, SelectedIndex, SelectedValue, Items, drop-down
 * sizes), so it is a ComboBox that lists its items in the order of the data source.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class GroupedComboBox : ComboBox
    {
    }
}
