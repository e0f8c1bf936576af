/*
 * Wraps a Windows Forms tab page as the BL's ITabPageAdapter, so report controllers can tag a tab
 * and read its text without knowing Windows Forms. Tag and Text pass straight to the page, and
 * Tab gives the page back to the view.
 */
using System.Windows.Forms;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Helpers
{
    public class TabPageAdapterWinForms : ITabPageAdapter
    {
        public TabPageAdapterWinForms(TabPage tab)
        {
            this.Tab = tab;
        }

        public TabPage Tab { get; private set; }

        public object Tag
        {
            get { return Tab.Tag; }
            set { Tab.Tag = value; }
        }

        public string Text
        {
            get { return Tab.Text; }
        }
    }
}
