/*
 * Lets the report code, which knows no Windows Forms, hold a tab page: the adapter passes the
 * page's tag and title through and gives the page itself back to the views.
 */
using System.Windows.Forms;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Helpers
{
    public class TabPageAdapterWinForms : ITabPageAdapter
    {
        public TabPageAdapterWinForms(TabPage tab)
        {
            Tab = tab;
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
