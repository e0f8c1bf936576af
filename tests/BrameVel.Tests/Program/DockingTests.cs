/*
 * The dock panels as the program makes them, the main window's and a crawl tab's: after a new tab
 * opens from Crawl › New crawl session, no dock window with content lies under the panel's auto-hide
 * strip on the screen (under Mono's X11 driver the strip spans the whole panel, so a dock window
 * under it, such as the navigation panel or a crawl pane, stays grey).
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class DockingTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public DockingTests(ProgramHost program)
        {
            this.program = program;
        }

        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [DllImport("libX11")]
        private static extern int XFree(IntPtr data);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>The X windows of the panel's children as the screen stacks them, bottom first.</summary>
        private static IntPtr[] Stacking(IntPtr display, Control panel)
        {
            IntPtr root, parent, children;
            int count;
            XQueryTree(display, panel.Handle, out root, out parent, out children, out count);
            var windows = new IntPtr[count];
            if (count > 0)
            {
                Marshal.Copy(children, windows, 0, count);
                XFree(children);
            }
            return windows;
        }

        /// <summary>The X window that holds the control among its parent's (Mono wraps each control's own window in one).</summary>
        private static IntPtr Outer(IntPtr display, Control control)
        {
            IntPtr root, parent, children;
            int count;
            XQueryTree(display, control.Handle, out root, out parent, out children, out count);
            if (children != IntPtr.Zero)
                XFree(children);
            return parent;
        }

        /// <summary>The panel's dock windows with content that its auto-hide strip lies above.</summary>
        private static string[] Covered(DockPanel panel)
        {
            var strip = (Control)typeof(DockPanel).GetField("m_autoHideStripControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try
            {
                var stacking = Stacking(display, panel).ToList();
                int stripAt = stacking.IndexOf(Outer(display, strip));
                return panel.DockWindows.Cast<DockWindow>()
                    .Where(w => w.Visible && w.VisibleNestedPanes.Count > 0 && strip.Visible && stacking.IndexOf(Outer(display, w)) < stripAt)
                    .Select(w => w.DockState.ToString()).ToArray();
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        [Fact]
        public void AfterANewTab_NoDockWindowLiesUnderTheAutoHideStrip_InTheMainWindowNorInTheTab()
        {
            program.Run(root =>
            {
                var crawl = PanesTests.Crawl(root);
                var main = (DockPanel)InApp.Field(InApp.Window, "dockPanel");
                var tab = (DockPanel)InApp.Field(PanesTests.Host(crawl), "dockPanel");
                InApp.WaitUntil(() => tab.DockWindows[DockState.DockRight].VisibleNestedPanes.Count > 0 && main.DockWindows[DockState.DockLeft].VisibleNestedPanes.Count > 0);

                Assert.Empty(InApp.Ui(() => Covered(main).Select(w => "main window: " + w).Concat(Covered(tab).Select(w => "crawl tab: " + w)).ToArray()));
            });
        }
    }
}
