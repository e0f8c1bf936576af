using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows;

namespace BrameVel.WinFormGui.Forms
{
    class TabControlDecorator : ControlDecorator<TabControl>
    {
        const int TCM_ADJUSTRECT = 0x1328;

        public TabControlDecorator(TabControl tabControl)
            : base(tabControl)
        {
        }

        /// <summary>
        /// Answering TCM_ADJUSTRECT with 1 and skipping the base handler leaves the page area out,
        /// so only the tab strip is shown.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == TCM_ADJUSTRECT)
            {
                // this disables the "display-area" of a WinForms TabControl, effectively removing
                // the TabPages from the display.
                m.Result = (IntPtr)1;
                return;
            }

            base.WndProc(ref m);
        }
    }
}
