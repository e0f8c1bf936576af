/*
 * Draws a gear icon at the top-left of a DataGridViewEx header and opens a menu of grid actions
 * when the gear is clicked. Init hooks the grid's mouse and paint events. Entering the grid shows
 * the gear and, when row headers are hidden, blanks the first column's header text. Moving over
 * the gear switches from the light to the dark bitmap, and a click inside it builds the menu on
 * first use and shows it. Property setters invalidate only a strip around the gear, and grid_Paint
 * redraws it. Until the menu has been opened once, a thread-pool loop nudges the gear sideways,
 * sending each move through the captured synchronization context.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using System.ComponentModel;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.EditionMediators;

namespace BrameVel.WinFormGui.Helpers
{
    class GridContextMenuHelper : IDisposable
    {
        /// <summary>
        /// Horizontal margin added on both sides of the gear rectangle when invalidating. The shake
        /// moves the gear at most 5 pixels to the right, so 10 covers both the old and the new
        /// positions.
        /// </summary>
        const int shake_amplitude = 10;

        ContextMenuStrip menuHeader = null;
        /// <summary>
        /// True from menu Opening to Closed, so that grid_MouseLeave keeps the gear drawn while the
        /// menu is shown.
        /// </summary>
        private bool contextMenuOpen = false;

        Point gearLocation = new Point(0, 0);
        Size gearSize;
        Bitmap darkGear = WinFormGui.Images.ImgResources.gear;
        Bitmap lightGear = WinFormGui.Images.ImgResources.gearNotHover;
        Rectangle gearRect = new Rectangle();
        /// <summary>
        /// Hit-test area for mouse move and click, built in Init from the gear rectangle at that
        /// time.
        /// </summary>
        Region gearRegion = null;
        bool drawGear = false;
        bool gearSelected = false;

        DataGridViewEx grid = null;
        /// <summary>
        /// First column's header text, saved while the gear covers it and restored on leave; null
        /// when nothing is hidden.
        /// </summary>
        string prevHeaderText = null;
        /// <summary>
        /// Context of the constructing thread; ShakeGear routes every GearLocation change through
        /// it so the setter's grid invalidation runs there.
        /// </summary>
        SynchronizationContext syncCtx = null;

        bool isDisposed = false;

        public bool DrawGear
        {
            get { return drawGear; }
            set
            {
                // Repaints only on a real change, so repeated enter and leave events with the same
                // value cost nothing.
                if (drawGear != value)
                {
                    drawGear = value;
                    InvalidateGear();
                }
            }
        }

        public bool GearSelected
        {
            get { return gearSelected; }
            set
            {
                if (gearSelected != value)
                {
                    gearSelected = value;
                    InvalidateGear();
                }
            }
        }

        public Point GearLocation
        {
            get { return gearLocation; }
            set
            {
                if (gearLocation != value)
                {
                    gearLocation = value;
                    // Rebuilt here so that painting and invalidation follow the new position.
                    gearRect = new Rectangle(gearLocation, gearSize);
                    InvalidateGear();
                }
            }
        }

        public string VSSHelpPrefix { get; set; }

        /// <summary>
        /// The gear size comes from the dark bitmap and is also used for the light one. The menu
        /// starts empty and EnsureContextMenu fills it on the first click.
        /// </summary>
        public GridContextMenuHelper()
        {
            this.gearSize = this.darkGear.Size;
            this.menuHeader = new ContextMenuStrip();
            this.menuHeader.Name = "menuColumns";
            this.menuHeader.Opening += new CancelEventHandler(menuHeader_Opening);
            this.menuHeader.Closed += new ToolStripDropDownClosedEventHandler(menuHeader_Closed);
            
            this.syncCtx = SynchronizationContext.Current;
            if (this.syncCtx == null)
            {
                // With no current context, a Windows Forms context is created so that ShakeGear
                // always has something to send to.
                this.syncCtx = new WindowsFormsSynchronizationContext();
            }


            // Application-wide subscriptions; Dispose removes them.
            TheApp.Instance.LanguageChanged += new EventHandler(Instance_LanguageChanged);
            TheApp.Instance.EditionChanged += new EventHandler<Spider.ItemEventArgs<IEditionMediator>>(Instance_EditionChanged);
        }

        void Instance_EditionChanged(object sender, EventArgs e)
        {
            // Edition changes can arrive before the menu has been built or after disposal, when
            // the item is null or disposed.
            if (isDisposed || this.miAddGSearchAnalyticsData == null || this.miAddGSearchAnalyticsData.IsDisposed)
            {
                return;
            }

            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            this.miAddGSearchAnalyticsData.Enabled = editionMediator.CanAddGSearchAnalyticsData;
        }

        void Instance_LanguageChanged(object sender, EventArgs e)
        {
            // Emptying the menu makes EnsureContextMenu's Count == 0 test rebuild every item with
            // the new language's strings on the next click.
            if (!this.isDisposed && this.menuHeader != null && this.menuHeader.Items != null && this.menuHeader.Items.Count > 0)
            {
                this.menuHeader.Items.Clear();
            }
        }

        /// <summary>
        /// Must run once, with a non-null grid, before the grid paints or gets mouse input, because
        /// the handlers use grid and gearRegion. The gear is centred vertically in the header: for
        /// a header height of 24 and a gear height of 16, (24 + 2 - 16) / 2 = 5, giving the point
        /// (5, 5).
        /// </summary>
        public void Init(DataGridViewEx grid)
        {
            this.grid = grid;
            this.grid.MultiSelect = false;
            this.grid.Paint += new PaintEventHandler(grid_Paint);
            this.grid.MouseEnter += new EventHandler(grid_MouseEnter);
            this.grid.MouseLeave += new EventHandler(grid_MouseLeave);
            this.grid.MouseClick += new MouseEventHandler(grid_MouseClick);
            this.grid.MouseMove += new MouseEventHandler(grid_MouseMove);

            int midHeight = (this.grid.ColumnHeadersHeight + 2 - this.gearSize.Height) / 2;
            this.gearLocation = new Point(5, midHeight);
            this.gearRect = new Rectangle(this.gearLocation, this.gearSize);
            this.gearRegion = new Region(this.gearRect);

            // Shaking starts only while the menu is still undiscovered, and it waits for the first
            // idle moment of the message loop.
            if (!TheApp.Instance.AppState.ContextMenuDiscovered)
            {
                System.Windows.Forms.Application.Idle += new EventHandler(Application_Idle);
            }
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // The handler removes itself, so the worker is queued once per Init.
            Application.Idle -= new EventHandler(Application_Idle);
            ThreadPool.QueueUserWorkItem((o) => ShakeGear());
        }

        // let the gear shake, :-)
        void ShakeGear()
        {
            try
            {
                // Each cycle waits about 2.5 s (50 × 50 ms) and checks for disposal every 50 ms.
                // The loop stops once the helper is disposed or the menu has been discovered. The
                // gear is shaken only while it is visible and not hovered: five 1-pixel steps
                // right, then five left, 25 ms apart.
                while (true)
                {
                    for (int j = 0; j < 50; j++)
                    {
                        if (this.isDisposed)
                        {
                            break;
                        }

                        Thread.Sleep(50);
                    }

                    if (this.isDisposed || TheApp.Instance.AppState.ContextMenuDiscovered)
                    {
                        break;
                    }

                    if (this.drawGear && this.gearSelected == false)
                    {
                        Point original = this.gearLocation;


                        for (int i = 0; i < 5; i++)
                        {
                            // X is read inside the lambda, so each step builds on the current
                            // position on the context thread, while Y stays at the captured value.
                            this.syncCtx.SafeSend((obj) => this.GearLocation = new Point(this.gearLocation.X + 1, original.Y), null);
                            Thread.Sleep(25);
                        }

                        for (int i = 0; i < 5; i++)
                        {
                            this.syncCtx.SafeSend((obj) => this.GearLocation = new Point(this.gearLocation.X - 1 , original.Y), null);
                            Thread.Sleep(25);
                        }

                        // Ends the cycle exactly at the captured position, whatever the
                        // intermediate steps produced.
                        this.syncCtx.SafeSend((obj) => this.GearLocation = original, null);
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Treated as a mouse leave. With contextMenuOpen now false, the gear is hidden and any
        /// blanked header text comes back, even if the pointer is still over the grid.
        /// </summary>
        void menuHeader_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            this.contextMenuOpen = false;
            this.grid_MouseLeave(this, EventArgs.Empty);
        }

        void menuHeader_Opening(object sender, CancelEventArgs e)
        {
            // The first opening records discovery and saves the state. The ShakeGear loop then
            // exits on its next check, and later Init calls do not start shaking.
            this.contextMenuOpen = true;
            var appState = TheApp.Instance.AppState;
            if (!appState.ContextMenuDiscovered)
            {
                appState.ContextMenuDiscovered = true;
                appState.Save();
            }
        }

        void grid_MouseMove(object sender, MouseEventArgs e)
        {
            // Inside the region, the dark bitmap is shown; outside it, the light one.
            this.GearSelected = this.gearRegion.IsVisible(e.Location);
        }

        void grid_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks outside the gear are ignored, and the menu opens at the click point.
            if (this.gearRegion.IsVisible(e.Location))
            {
                EnsureContextMenu();
                menuHeader.Show(this.grid, e.Location);
            }
        }

        void grid_MouseLeave(object sender, EventArgs e)
        {
            // A leave while the menu is open keeps the gear. Header text is restored only when the
            // gear is really hidden and the saved text was not blank.
            this.DrawGear = this.contextMenuOpen;
            if (!drawGear && prevHeaderText != null && prevHeaderText.Trim().Length > 0)
            {
                grid.Columns[0].HeaderText = prevHeaderText;
                prevHeaderText = null;
            }
        }

        void grid_MouseEnter(object sender, EventArgs e)
        {
            this.DrawGear = true;
            DataGridViewColumn hdrColumn = grid.Columns[0];
            // With row headers hidden, the gear overlaps column 0's header, so non-blank text is
            // saved and cleared.
            if (!grid.RowHeadersVisible && hdrColumn.HeaderText.Trim().Length > 0)
            {
                prevHeaderText = hdrColumn.HeaderText;
                hdrColumn.HeaderText = string.Empty;
            }
        }

        void grid_Paint(object sender, PaintEventArgs e)
        {
            // Drawn in the grid's Paint handler on top of what the grid has already painted, dark
            // when hovered and light otherwise.
            if (this.drawGear)
            {
                if (this.gearSelected)
                {
                    e.Graphics.DrawImageUnscaledAndClipped(darkGear, this.gearRect);
                }
                else
                {
                    e.Graphics.DrawImageUnscaledAndClipped(lightGear, this.gearRect);                    
                }
            }
        }

        private void InvalidateGear()
        {
            // For a gear at x = 5 with width 16, inflating by 10 invalidates x = -5 with width 36,
            // covering every shake position.
            Rectangle invalidRect = this.gearRect;
            invalidRect.Inflate(shake_amplitude, 0);
            this.grid.Invalidate(invalidRect);
        }

        ToolStripMenuItem miColumns = null;
        ToolStripMenuItem miSearch = null;
        ToolStripMenuItem miExportToExcel = null;
        ToolStripMenuItem miExportToCvs = null;
        ToolStripMenuItem miAddGSearchAnalyticsData = null;

        /// <summary>
        /// Items are built only when the menu is empty, that is on first use or after a language
        /// change. Analytics visibility is recomputed on every call.
        /// </summary>
        private void EnsureContextMenu()
        {
            if (menuHeader.Items.Count == 0)
            {
                menuHeader.SuspendLayout();

                //add column selection
                if (this.grid.EnableColumnsSelection && grid.Columns.Count > 0)
                {
                    miColumns = new ToolStripMenuItem();
                    // Clicking the parent item opens its column sub-menu.
                    miColumns.Click += (snd, ev) => this.miColumns.ShowDropDown();
                    miColumns.Text = Strings.PickColumns;
                    miColumns.Image = Properties.Resources.TableHS;
                    menuHeader.Items.Add(miColumns);

                    bool firstOne = true;
                    foreach (DataGridViewColumn col in grid.Columns)
                    {
                        ToolStripMenuItem mi = new ToolStripMenuItem();
                        mi.Text = col.HeaderText;
                        bool isMandatory = true;
                        // If MandatoryColumns has entries, only the listed columns are mandatory;
                        // otherwise only the first column is. With MandatoryColumns null, the
                        // first column gives isMandatory = true, and later columns evaluate to
                        // false.
                        if ((grid.MandatoryColumns != null && grid.MandatoryColumns.Count > 0) || firstOne == false)
                        {
                            isMandatory = grid.MandatoryColumns != null && grid.MandatoryColumns.Exists(x => x == col);
                        }

                        if (isMandatory)
                        {
                            // Mandatory columns show as checked and disabled, so the user cannot
                            // hide them.
                            mi.Enabled = false;
                            mi.Checked = true;
                        }
                        else
                        {
                            mi.CheckOnClick = true;
                            mi.Checked = col.Visible;
                            mi.Tag = col;
                            // The column is read back from Tag. After it is shown or hidden, the
                            // grid is told that column visibility changed.
                            mi.CheckedChanged += new EventHandler((sender, ev) =>
                            {
                                ((DataGridViewColumn)mi.Tag).Visible = mi.Checked;
                                this.grid.FireColumnVisibilityChanged();
                            }
                            );
                        }

                        miColumns.DropDownItems.Add(mi);
                        firstOne = false;
                    }
                }

                //Find in grid
                this.miSearch = new ToolStripMenuItem();
                this.miSearch.Click += (snd, ev) => this.grid.ShowFindInGridDialog();
                miSearch.Text = Strings.FindValueInGrid + "...";
                miSearch.Image = Properties.Resources.FindHS;
                menuHeader.Items.Add(miSearch);

                //export to execl
                this.miExportToExcel = new ToolStripMenuItem();
                this.miExportToExcel.Click += (snd, ev) => this.grid.ExportToExcel();
                miExportToExcel.Text = Strings.ExportToExcel + "...";
                miExportToExcel.Image = Properties.Resources.Export2Excel;
                menuHeader.Items.Add(miExportToExcel);

                //export to cvs
                this.miExportToCvs = new ToolStripMenuItem();
                this.miExportToCvs.Click += (snd, ev) => this.grid.ExportToCsv();
                miExportToCvs.Text = Strings.ExportToCSV + "...";
                miExportToCvs.Image = Properties.Resources.Export2CSV;
                menuHeader.Items.Add(miExportToCvs);

                //add search analytics data
                this.miAddGSearchAnalyticsData = new ToolStripMenuItem();
                this.miAddGSearchAnalyticsData.Click += (snd, ev) => this.grid.AddGSearchAnalyticsData();
                miAddGSearchAnalyticsData.Text = Strings.AddGSearchAnalyticsData + "...";
                miAddGSearchAnalyticsData.Image = Properties.Resources.gwt_search_analytics_16;

                // Initial enabled state from the current edition; Instance_EditionChanged keeps it
                // updated afterwards.
                IEditionMediator editionMediator = IocContainer.GetEditionMediator();
                this.miAddGSearchAnalyticsData.Enabled = editionMediator.CanAddGSearchAnalyticsData;
                
                menuHeader.Items.Add(miAddGSearchAnalyticsData);

                menuHeader.ResumeLayout(true);
            }

            if (this.miAddGSearchAnalyticsData != null)
            {
                // Recomputed on each show from the grid's current UrlProvider and
                // SearchAnalyticsColumnsHandler.
                this.miAddGSearchAnalyticsData.Visible = this.grid.Controller.UrlProvider != null && this.grid.SearchAnalyticsColumnsHandler != null;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs the same clean-up whatever the argument: unhooks grid and menu events and disposes
        /// the menu, both bitmaps and the region. It then detaches from application events and sets
        /// isDisposed last, which stops the shake loop and the edition and language handlers.
        /// </summary>
        protected virtual void Dispose(bool managed)
        {
            if (this.grid != null)
            {
                this.grid.Paint -= new PaintEventHandler(grid_Paint);
                this.grid.MouseEnter -= new EventHandler(grid_MouseEnter);
                this.grid.MouseLeave -= new EventHandler(grid_MouseLeave);
                this.grid.MouseClick -= new MouseEventHandler(grid_MouseClick);
                this.grid.MouseMove -= new MouseEventHandler(grid_MouseMove);
            }

            if (this.menuHeader != null)
            {
                this.menuHeader.Opening -= new CancelEventHandler(menuHeader_Opening);
                this.menuHeader.Closed -= new ToolStripDropDownClosedEventHandler(menuHeader_Closed);

                this.menuHeader.Dispose();
                this.menuHeader = null;
            }

            if (this.darkGear != null)
            {
                this.darkGear.Dispose();
                this.darkGear = null;
            }

            if (this.lightGear != null)
            {
                this.lightGear.Dispose();
                this.lightGear = null;
            }

            if (this.gearRegion != null)
            {
                this.gearRegion.Dispose();
                gearRegion = null;
            }

            TheApp.Instance.LanguageChanged -= new EventHandler(Instance_LanguageChanged);
            TheApp.Instance.EditionChanged -= new EventHandler<Spider.ItemEventArgs<IEditionMediator>>(Instance_EditionChanged);

            isDisposed = true;
        }

        #endregion
    }
}
