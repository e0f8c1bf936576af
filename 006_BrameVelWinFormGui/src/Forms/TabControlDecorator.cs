/*
 * Hides the tab header strip by answering the adjust-rectangle message itself, so the page area is
 * not shrunk to make room for headers; every other message goes to the base WndProc.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Class with role to change TabControl behaviour : hide tabPages header
    /// </summary>
    class TabControlDecorator : ControlDecorator<TabControl>
    {
        private const int TCM_ADJUSTRECT = 0x1328;

        public TabControlDecorator(TabControl tabControl)
            : base(tabControl)
        {
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == TCM_ADJUSTRECT)
            {
                // Returning here without calling base leaves the rectangle unadjusted.
                m.Result = new IntPtr(1);
                return;
            }
            base.WndProc(ref m);
        }

    }
}
