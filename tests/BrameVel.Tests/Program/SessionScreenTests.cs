/*
 * The session tab as a user sees and clicks it, after a crawl of the test site from Crawl › New crawl
 * session and Views › View crawl session: once loading ends, its load progress no longer covers the
 * session header and site tree; with a page selected by a click in the tree, a real click (X's XTest)
 * on the HTML pane's tab, or into a pane shown by code, loads that page into the pane (the panes
 * load on their Enter, which Mono gives no form of its own); the crawl session pane shows the charts'
 * data of the session that the tab loads, each mean in a box wide enough for it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Tools;
using HtmlWindow = BrameVel.WinFormGui.Tools.HtmlWindow;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class SessionScreenTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public SessionScreenTests(ProgramHost program)
        {
            this.program = program;
        }

        [DllImport("libX11")]
        internal static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        internal static extern int XFlush(IntPtr display);

        [DllImport("libX11")]
        internal static extern int XCloseDisplay(IntPtr display);

        [DllImport("libXtst.so.6")]
        internal static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);

        [DllImport("libXtst.so.6")]
        internal static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);

        /// <summary>
        /// A click of the mouse button (the first unless told) at the screen point over the control,
        /// as the X server gets a user's: the pointer moves there, and once the control has seen it,
        /// the button is pressed and released.
        /// </summary>
        internal static void Click(Control control, Point point, uint button = 1)
        {
            bool moved = false;
            MouseEventHandler move = (sender, e) => moved = true;
            InApp.Ui(() => control.MouseMove += move);
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try
            {
                XTestFakeMotionEvent(display, -1, point.X, point.Y, 0);
                XFlush(display);
                InApp.WaitUntil(() => moved);
                XTestFakeButtonEvent(display, button, true, 0);
                XTestFakeButtonEvent(display, button, false, 0);
                XFlush(display);
            }
            finally
            {
                XCloseDisplay(display);
                InApp.Ui(() => control.MouseMove -= move);
            }
        }

        /// <summary>
        /// A click on the pane's tab on its strip, as a user brings the pane forward; while the tab
        /// lies past the strip's end, a click on the last tab the strip shows first moves it on.
        /// </summary>
        internal static void ClickTab(ToolWindow pane)
        {
            var strip = InApp.Ui(() => pane.Pane.Controls.OfType<DockPaneStripBase>().Single());
            Assert.True(InApp.Ui(() => strip.Visible), "the pane's tab strip is not shown");
            bool whole = false;
            for (int i = 0; !whole && i < 10; i++)
                Click(strip, InApp.Ui(() =>
                {
                    Rectangle area = strip.RectangleToScreen(strip.ClientRectangle);
                    var tabs = Enumerable.Range(0, pane.Pane.DisplayingContents.Count).Select(t => Rectangle.Round(strip.GetOutline(t).GetBounds())).ToList();
                    Rectangle tab = tabs[pane.Pane.DisplayingContents.IndexOf(pane)];
                    whole = area.Contains(tab);
                    tab = Rectangle.Intersect(area, whole ? tab : tabs.Last(t => t.IntersectsWith(area)));
                    return new Point(tab.X + tab.Width / 2, tab.Y + tab.Height / 2);
                }));
            Assert.True(whole, "the pane's tab lies outside its strip");
        }

        private static ViewSessionForm view;

        /// <summary>The session tab of the test site's crawl, opened once, in a main window large enough for its panes' tabs.</summary>
        private static ViewSessionForm SessionView(Uri root)
        {
            if (view != null)
                return view;
            InApp.Ui(() => InApp.Window.Bounds = new Rectangle(0, 0, 1280, 1000));
            PanesTests.Crawl(root);
            InApp.Command(CommandType.ViewSession);
            view = InApp.Form<ViewSessionForm>();
            // the session's header is filled once its pages are loaded into the tree
            var start = InApp.Control<TextBox>(view, "txtStartURL");
            InApp.WaitUntil(() => start.Text != "");
            return view;
        }

        /// <summary>The path of the page that a node of the site tree shows, if any.</summary>
        private static string PathOf(object node)
        {
            object tag = node == null ? null : node.GetType().GetProperty("Tag").GetValue(node);
            object page = tag == null ? null : tag.GetType().GetProperty("Page").GetValue(tag);
            return page == null ? null : ((CrawledPage)page).Path;
        }

        /// <summary>Selects the page by a click on the middle of its row in the session tab's site tree.</summary>
        private static void ClickPage(string path)
        {
            var tree = InApp.Control<Control>(view, "treeViewAdv");
            InApp.WaitUntil(() => PanesTests.TreePages(view).Any(p => p.Path == path), false);
            Click(tree, InApp.Ui(() =>
            {
                var row = Enumerable.Range(0, tree.ClientSize.Height)
                    .Where(y => PathOf(tree.GetType().GetMethod("GetNodeAt").Invoke(tree, new object[] { new Point(tree.ClientSize.Width / 2, y) })) == path).ToList();
                return tree.PointToScreen(new Point(tree.ClientSize.Width / 2, (row.First() + row.Last()) / 2));
            }));
            InApp.WaitUntil(() => PathOf(tree.GetType().GetProperty("SelectedNode").GetValue(tree)) == path);
        }

        [Fact]
        public void SessionView_ShowsItsHeaderAndSiteTree_OnceLoadingEnds()
        {
            program.Run(root =>
            {
                SessionView(root);
                var progress = InApp.Control<Control>(view, "splitProgress");
                // it covers the whole tab while the session loads
                InApp.WaitUntil(() => PanesTests.TreePages(view).Any() && !InApp.Ui(() => progress.Visible), false, 60);
            });
        }

        [Fact]
        public void CrawlSessionPane_ShowsTheChartDataOfTheSessionThatTheTabLoads()
        {
            program.Run(root =>
            {
                SessionView(root);
                var summary = InApp.Field(PanesTests.Pane<CrawlSessionWindow>(view), "sessionVisualSummary");
                var depth = (ToolStripTextBox)InApp.Field(summary, "tsTxtMeanDepth");
                var time = (ToolStripTextBox)InApp.Field(summary, "tsTxtMeanTime");
                InApp.WaitUntil(() => depth.Text != "" && time.Text != "", true, 60);
                // each value box is wide enough on screen for the value it holds
                foreach (var box in new[] { depth, time })
                    Assert.True(InApp.Ui(() => box.TextBox.Width >= TextRenderer.MeasureText(box.Text, box.Font).Width), box.Name + " is too narrow for " + box.Text);
            });
        }

        [Fact]
        public void AClickOnTheHtmlPanesTab_ShowsTheSelectedPagesHtml()
        {
            program.Run(root =>
            {
                SessionView(root);
                var html = PanesTests.Pane<HtmlWindow>(view);
                ClickPage("/");
                ClickTab(html);

                var text = InApp.Control<Control>(html, "textEditor");
                InApp.WaitUntil(() => html.Visible && text.Text.Contains("<h1>Home</h1>"), true, 60);
            });
        }

        [Fact]
        public void AClickIntoAPaneShownByCode_ShowsTheSelectedPagesHeadings()
        {
            program.Run(root =>
            {
                SessionView(root);
                var headings = PanesTests.Pane<HeadingsWindow>(view);
                var grid = InApp.Control<DataGridView>(headings, "dgvHeadings");
                // brought forward as the program does by code: it is not the bottom side's current pane
                InApp.Ui(() => headings.Show());
                ClickPage("/");
                Click(grid, InApp.Ui(() => grid.PointToScreen(new Point(grid.ClientSize.Width / 2, grid.ClientSize.Height / 2))));

                InApp.WaitUntil(() => grid.Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == "Home")), true, 60);
            });
        }
    }
}
