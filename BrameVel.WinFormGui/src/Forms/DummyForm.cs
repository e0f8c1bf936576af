/*
 * A docking content window whose only control is a fixed label.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Forms
{
    public partial class DummyForm : DockContent
    {
        public DummyForm()
        {
            InitializeComponent();
        }
    }
}
