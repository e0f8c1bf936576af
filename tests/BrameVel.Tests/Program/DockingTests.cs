/*
 * The dock panels as the program makes them, the main window's and a crawl tab's: after a new tab
 * opens from Crawl › New crawl session, no dock window with content lies under the panel's auto-hide
 * strip on the screen (under Mono's X11 driver the strip spans the whole panel, so a dock window
 * under it, such as the navigation panel or a crawl pane, stays grey); after tabs open and one closes,
 * the main window's tab strip shows on the screen the open tabs and the active one, and at about the
 * width that the main window starts with, the tab of one more crawl, opened past the strip's end, lies
 * on the strip; there, with the first tab shown after two crawls, a real click on the close box of the
 * tab that the strip shows in part at its end closes that tab. A real click on a tab
 * then on its close box, and a right click on a tab then Close tab or Close all but this in its menu,
 * close that tab or all but it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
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

        /// <summary>
        /// The pane's tabs as they are, then as its strip shows them on the screen: each tab's text,
        /// "*" before the active one, "?" for a tab painted neither active nor not, and "end" where
        /// the strip shows no more tabs (each read 2 pixels in from a tab's top left corner).
        /// </summary>
        private static string[] Tabs(DockPane pane)
        {
            DockPaneStripBase strip = pane.TabStripControl;
            Rectangle area = strip.RectangleToScreen(strip.ClientRectangle);
            using (var screen = new Bitmap(area.Width, area.Height))
            {
                using (var graphics = Graphics.FromImage(screen))
                    graphics.CopyFromScreen(area.Location, Point.Empty, area.Size);
                Func<int, int, Color> at = (x, y) => screen.GetPixel(x + 2 - area.X, y + 2 - area.Y);
                // the collection enumerates none of the contents that it counts and indexes
                var tabs = Enumerable.Range(0, pane.DisplayingContents.Count).Select(i => new { Text = pane.DisplayingContents[i].DockHandler.TabText, Active = pane.DisplayingContents[i] == pane.ActiveContent, Bounds = Rectangle.Round(strip.GetOutline(i).GetBounds()) }).ToList();
                return new[]
                {
                    string.Join(" | ", tabs.Select(t => (t.Active ? "*" : "") + t.Text)) + " | end",
                    string.Join(" | ", tabs.Select(t => at(t.Bounds.X, t.Bounds.Y).ToArgb() == SystemColors.Window.ToArgb() ? "*" + t.Text : at(t.Bounds.X, t.Bounds.Y).ToArgb() == SystemColors.ControlLight.ToArgb() ? t.Text : "?"))
                        + (at(tabs.Last().Bounds.Right, area.Y).ToArgb() == SystemColors.Control.ToArgb() ? " | end" : " | ?")
                };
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

        [Fact]
        public void AfterThreeTabsOpenAndOneCloses_TheMainWindowsTabStripShowsTheOpenTabsAndTheActiveOne()
        {
            program.Run(root =>
            {
                // wide enough for every tab that the class opens before the last crawl below
                InApp.Ui(() => InApp.Window.Width = 1200);
                PanesTests.Crawl(root);
                InApp.Command(CommandType.ViewSession);
                // the class's other tests may have crawled too: then the session is picked (the first listed)
                InApp.WaitUntil(() => Application.OpenForms.OfType<Form>().Any(f => f.Visible && (f is ViewSessionForm || f is SessionPicker)));
                InApp.Ui(() => Application.OpenForms.OfType<SessionPicker>().SingleOrDefault()?.AcceptButton.PerformClick());
                var view = InApp.Form<ViewSessionForm>();
                InApp.Command(CommandType.ManageSessions);
                var manage = InApp.Form<ManageSessionsForm>();
                var doc = InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>().Single(d => d.Contains(view)));
                InApp.WaitUntil(() => doc.CanClose);
                InApp.Ui(doc.Close);

                DockPane pane = InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>().Single(d => d.Contains(manage)).Pane);
                string[] tabs;
                var end = DateTime.UtcNow.AddSeconds(60);
                while ((tabs = InApp.Ui(() => Tabs(pane)))[0] != tabs[1] && DateTime.UtcNow < end)
                    Thread.Sleep(100);
                Assert.Equal(tabs[0], tabs[1]);

                // about the width that the main window starts with (808 pixels)
                InApp.Ui(() => InApp.Window.Width = 800);
                var crawl = PanesTests.Crawl(root);
                var last = InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>().Single(d => d.Contains(crawl)));
                InApp.WaitUntil(() => pane.ActiveContent == last);
                Rectangle area = InApp.Ui(() => pane.TabStripControl.RectangleToScreen(pane.TabStripControl.ClientRectangle));
                Rectangle tab = InApp.Ui(() => Rectangle.Round(pane.TabStripControl.GetOutline(pane.DisplayingContents.IndexOf(last)).GetBounds()));
                Assert.True(area.Contains(tab), "the active tab at " + tab + ", the strip at " + area);
            });
        }

        [Fact]
        public void AtTheStartingWidth_AClickOnTheCloseBoxOfTheTabShownInPart_ClosesThatTab()
        {
            program.Run(root =>
            {
                InApp.Ui(() => InApp.Window.Width = 800);
                PanesTests.Crawl(root);
                var crawl = PanesTests.Crawl(root);
                DockPane pane = InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>().Single(d => d.Contains(crawl)).Pane);
                // the first tab shown, as Start page is in a new program
                var start = InApp.Ui(() => pane.DisplayingContents[0]);
                InApp.Ui(() => start.DockHandler.Activate());
                InApp.WaitUntil(() => pane.ActiveContent == start);
                DockPaneStripBase strip = pane.TabStripControl;
                Rectangle area = InApp.Ui(() => strip.RectangleToScreen(strip.ClientRectangle));
                int index = InApp.Ui(() => Enumerable.Range(0, pane.DisplayingContents.Count).Single(i => strip.GetOutline(i).GetBounds().Left < area.Right && strip.GetOutline(i).GetBounds().Right > area.Right));
                IDockContent part = InApp.Ui(() => pane.DisplayingContents[index]);
                Rectangle before = InApp.Ui(() => Rectangle.Round(strip.GetOutline(index).GetBounds()));
                int open = InApp.Ui(() => pane.DisplayingContents.Count);

                SessionScreenTests.Click(strip, new Point(before.X + 16, before.Y + 10));
                InApp.WaitUntil(() => pane.DisplayingContents.Count < open);
                Assert.DoesNotContain(part, InApp.Ui(() => pane.DisplayingContents.Cast<IDockContent>().ToArray()));
            });
        }

        [Fact]
        public void TheTabsCloseBoxAndTabMenu_ActOnTheTabThatTheUserPointedAt()
        {
            program.Run(root =>
            {
                InApp.Ui(() => InApp.Window.Width = 1500);
                // the tabs that the class's other tests left open close first, so that the tabs below fit on the strip
                foreach (var left in InApp.Ui(() => Application.OpenForms.OfType<MyDockableDoc>().ToArray()))
                {
                    InApp.WaitUntil(() => left.CanClose);
                    InApp.Ui(left.Close);
                }
                var crawl = PanesTests.Crawl(root);
                InApp.Command(CommandType.ManageSessions);
                var manage = InApp.Form<ManageSessionsForm>();
                // opened once the first crawl's tab is hidden, so that the crawl found is this one
                var other = PanesTests.Crawl(root);
                Func<Form, MyDockableDoc> doc = form => Application.OpenForms.OfType<MyDockableDoc>().SingleOrDefault(d => d.Contains(form));
                Func<int> count = () => Application.OpenForms.OfType<MyDockableDoc>().Count();
                DockPane pane = InApp.Ui(() => doc(manage).Pane);
                var hack = InApp.Field(InApp.Field(InApp.Window, "tabsHelper"), "tabsHack");
                var menu = (ContextMenuStrip)InApp.Field(hack, "contextMenuTabs");
                // a click of the button on the middle of the form's tab, or on its close box
                Action<Form, uint, bool> click = (form, button, box) => SessionScreenTests.Click(pane.TabStripControl, InApp.Ui(() =>
                {
                    Rectangle tab = Rectangle.Round(pane.TabStripControl.GetOutline(pane.DisplayingContents.IndexOf(doc(form))).GetBounds());
                    return box ? new Point(tab.X + 16, tab.Y + 10) : new Point(tab.X + tab.Width / 2, tab.Y + tab.Height / 2);
                }), button);
                Action<string> choose = item =>
                {
                    InApp.WaitUntil(() => menu.Visible);
                    Rectangle bounds = InApp.Ui(() => menu.RectangleToScreen(((ToolStripItem)InApp.Field(hack, item)).Bounds));
                    SessionScreenTests.Click(menu, new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
                };

                int open = InApp.Ui(count);
                click(crawl, 1, false);
                click(crawl, 1, true);
                InApp.WaitUntil(() => count() < open);
                Assert.Null(InApp.Ui(() => doc(crawl)));
                click(other, 3, false);
                choose("miCloseTab");
                InApp.WaitUntil(() => count() < open - 1);
                Assert.Null(InApp.Ui(() => doc(other)));
                click(manage, 3, false);
                choose("miCloseAllButThisTab");
                InApp.WaitUntil(() => count() == 1 || doc(manage) == null);
                Assert.NotNull(InApp.Ui(() => doc(manage)));
            });
        }
    }
}
