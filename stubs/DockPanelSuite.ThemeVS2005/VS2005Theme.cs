/*
 * Stands in for DockPanelSuite.ThemeVS2005, which no package registry serves. The docking library
 * shows no content until its panel has a theme. This one keeps the library's own default parts
 * (dock windows, splitters, indicators, auto-hide) and supplies the two that the default leaves
 * empty: a tab strip that lays out, paints and hit-tests the tabs of a pane, and a caption that
 * shows the title of a tool window pane.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            DockPanelExtender defaults;
            using (var panel = new DockPanel())
            {
                defaults = panel.Theme.Extender;
            }
            Extender.AutoHideStripFactory = Type.GetType("Mono.Runtime") != null ? new BackAutoHideStripFactory(defaults.AutoHideStripFactory) : defaults.AutoHideStripFactory;
            Extender.AutoHideWindowFactory = defaults.AutoHideWindowFactory;
            Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
            Extender.DockOutlineFactory = defaults.DockOutlineFactory;
            Extender.DockPaneFactory = defaults.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = defaults.DockPaneSplitterControlFactory;
            Extender.DockWindowFactory = defaults.DockWindowFactory;
            Extender.FloatWindowFactory = defaults.FloatWindowFactory;
            Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;
            Extender.WindowSplitterControlFactory = defaults.WindowSplitterControlFactory;
            Extender.DockPaneStripFactory = new StripFactory();
            Extender.DockPaneCaptionFactory = new CaptionFactory();
        }

        /// <summary>
        /// The default auto-hide strip spans the whole dock panel and shows only its edges through a
        /// Region, by which Mono's X11 driver doesn't shape a child window; so under Mono it goes behind
        /// the dock windows each time the panel lays them out (its edges lie where no dock window is).
        /// </summary>
        private class BackAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            private readonly DockPanelExtender.IAutoHideStripFactory factory;

            public BackAutoHideStripFactory(DockPanelExtender.IAutoHideStripFactory factory)
            {
                this.factory = factory;
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                AutoHideStripBase strip = factory.CreateAutoHideStrip(panel);
                panel.Layout += (sender, e) => strip.SendToBack();
                return strip;
            }
        }

        private class StripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new TabStrip(pane);
            }
        }

        private class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new Caption(pane);
            }
        }

        /// <summary>
        /// Tabs side by side from the left, each as wide as its text plus room for its icon (drawn
        /// 10 pixels in and 4 down, where the program draws its close box), from the first tab on
        /// after which the active one fits on the strip; a click on a tab moves the strip only once
        /// the button is released (a tab shown in part keeps its place under the pointer).
        /// </summary>
        private class TabStrip : DockPaneStripBase
        {
            private const int TabHeight = 22;
            private int first;
            private bool pressed;

            public TabStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            }

            protected override int MeasureHeight()
            {
                return TabHeight;
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
                int index = Tabs.IndexOf(content);
                first = Math.Min(first, index);
                while (first > 0 && GetTabBounds(Tabs[Tabs.Count - 1]).Right + GetTabBounds(Tabs[first - 1]).Width <= Width)
                    first--;
                while (!pressed && first < index && GetTabBounds(Tabs[index]).Right > Width)
                    first++;
            }

            protected override void OnRefreshChanges()
            {
                EnsureTabVisible(DockPane.ActiveContent);
                Invalidate();
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                EnsureTabVisible(DockPane.ActiveContent);
            }

            /// <summary>
            /// The library gives the clicked tab's content the focus on Windows only (under Mono it
            /// leaves its focus manager out), so under Mono a content that didn't have it is selected
            /// here once its tab shows it.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                int index = HitTest(e.Location);
                IDockContent content = index != -1 && Type.GetType("Mono.Runtime") != null && !Tabs[index].Content.DockHandler.Form.ContainsFocus ? Tabs[index].Content : null;
                pressed = true;
                base.OnMouseDown(e);
                if (content != null && DockPane.ActiveContent == content)
                    content.DockHandler.Form.Select();
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                pressed = false;
                if (!IsDisposed)
                    OnRefreshChanges();
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (GetTabBounds(Tabs[i]).Contains(point))
                        return i;
                }
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return path;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int x = 0;
                for (int i = 0; i < first; i++)
                    x -= TabWidth(Tabs[i]);
                foreach (Tab t in Tabs)
                {
                    int width = TabWidth(t);
                    if (t == tab)
                        return new Rectangle(x, 0, width, TabHeight);
                    x += width;
                }
                return Rectangle.Empty;
            }

            private int TabWidth(Tab tab)
            {
                return TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? string.Empty, Font).Width + 36;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                foreach (Tab tab in Tabs)
                {
                    Rectangle bounds = GetTabBounds(tab);
                    bool active = tab.Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, bounds);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    var form = tab.Content as Form;
                    if (form != null && form.Icon != null && DockPane.DockPanel.ShowDocumentIcon)
                        e.Graphics.DrawIcon(form.Icon, new Rectangle(bounds.X + 10, bounds.Y + 4, 14, 14));
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font,
                        new Rectangle(bounds.X + 28, bounds.Y, bounds.Width - 30, bounds.Height), SystemColors.ControlText,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        /// <summary>
        /// The title bar of a tool window pane: the active content's text, highlighted while the
        /// pane has the focus.
        /// </summary>
        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            }

            protected override int MeasureHeight()
            {
                return 20;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = DockPane.IsActivated;
                e.Graphics.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
                IDockContent content = DockPane.ActiveContent;
                if (content != null)
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, ClientRectangle,
                        active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
