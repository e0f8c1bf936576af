/*
 * Wraps a histogram chart control in a user control and adds a right-click menu for mouse mode,
 * chart type, copy, save-as-image and zoom. Most properties and the event pass straight through to
 * the inner graph, so the wrapper holds almost no state of its own. Right-button release on the
 * graph opens the menu, and each menu handler changes the graph and then keeps the menu check
 * marks in step with it. The Mode and Type setters mirror those handlers, so setting a property in
 * code and clicking the menu leave the graph and the check marks in the same state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using BrameVel.BL.Histogram;
using CommonUIHelper = BrameVel.WinFormGui.Helpers.CommonUIHelper;
using DataGridViewExStuff = BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Controls
{
    /// <remarks>
    /// A custom user control that wraps the underlying chart control, and adds
    /// a context menu for mouse mode, chart type, copy, save and zoom.
    /// </remarks>
    public class HistogramGraphWrapper : UserControl
    {
        private ContextMenuStrip contextMenuStrip;
        private HistogramGraph2 histogramGraph;
        private ToolStripMenuItem miModeZoom;
        private ToolStripMenuItem miModeMove;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem miCopy;
        private ToolStripMenuItem miSaveImageAs;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem miZoomIn;
        private ToolStripMenuItem miZoomOut;
        private ToolStripMenuItem miZoomReset;
        private ToolStripMenuItem miTypeFlatRectangles;
        private ToolStripMenuItem miType3DCylinders;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem miModeNavigate;
        private System.ComponentModel.IContainer components = null;

        public HistogramGraphWrapper()
        {
            InitializeComponent();

            // The Navigate item starts disabled and only NavigateEnabled can turn it on.
            miModeNavigate.Enabled = false; // disabled by default
        }


        /// <summary>
        /// These size setters are write-only; the value lives only in the inner graph.
        /// </summary>
        public float MinTitleHeight
        {
            set { histogramGraph.MinTitleHeight = value; }
        }

        public float MaxTitleHeight
        {
            set { histogramGraph.MaxTitleHeight = value; }
        }

        public float MinLabelHeight
        {
            set { histogramGraph.MinLabelHeight = value; }
        }

        public float MaxLabelHeight
        {
            set { histogramGraph.MaxLabelHeight = value; }
        }

        public bool LabelsAlwaysVertical
        {
            get { return histogramGraph.LabelsAlwaysVertical; }
            set { histogramGraph.LabelsAlwaysVertical = value; }
        }

        public int BarWidthPerc
        {
            set { histogramGraph.BarWidthPerc = value; }
        }

        public Font TitleFont
        {
            get { return histogramGraph.TitleFont; }
            set { histogramGraph.TitleFont = value; }
        }

        public bool ShowBorder
        {
            get { return histogramGraph.ShowBorder; }
            set { histogramGraph.ShowBorder = value; }
        }

        public Color BorderColor
        {
            get { return histogramGraph.BorderColor; }
            set { histogramGraph.BorderColor = value; }
        }

        /// <summary>
        /// This is stored on the menu item, not on the graph, so turning it off does not change the
        /// current Mode.
        /// </summary>
        public bool NavigateEnabled
        {
            get { return miModeNavigate.Enabled; }
            set { miModeNavigate.Enabled = value; }
        }

        public bool KeepSelection
        {
            get { return histogramGraph.KeepSelection; }
            set { histogramGraph.KeepSelection = value; }
        }

        public bool CenterXAxis
        {
            get { return histogramGraph.CenterXAxis; }
            set { histogramGraph.CenterXAxis = value; }
        }

        public int SelectedBarIndex
        {
            get { return histogramGraph.SelectedBarIndex; }
            set { histogramGraph.SelectedBarIndex = value; }
        }

        /// <summary>
        /// Keeps exactly one mode item checked; for example, setting Move checks Move and unchecks
        /// Navigate and Zoom.
        /// </summary>
        public HistogramGraph2.MouseMode Mode
        {
            get { return histogramGraph.Mode; }
            set
            {
                histogramGraph.Mode = value;
                miModeMove.Checked = value == HistogramGraph2.MouseMode.Move;
                miModeNavigate.Checked = value == HistogramGraph2.MouseMode.Navigate;
                miModeZoom.Checked = value == HistogramGraph2.MouseMode.Zoom;
            }
        }

        /// <summary>
        /// Acts only on a real switch between the two types, and goes through the click handlers so
        /// that the checks and the repaint happen too; setting the current type changes nothing.
        /// </summary>
        public HistogramGraph2.ChartType Type
        {
            get { return histogramGraph.Type; }
            set
            {
                if (value == HistogramGraph2.ChartType.Cylinders3D &&
                    histogramGraph.Type == HistogramGraph2.ChartType.FlatRectangles)
                    miType3DCylinders_Click(this, EventArgs.Empty);
                else if (value == HistogramGraph2.ChartType.FlatRectangles &&
                         histogramGraph.Type == HistogramGraph2.ChartType.Cylinders3D)
                    miTypeFlatRectangles_Click(this, EventArgs.Empty);
            }
        }

        public string NoGraphAvailable
        {
            get { return histogramGraph.NoGraphAvailable; }
            set { histogramGraph.NoGraphAvailable = value; }
        }

        /// <summary>
        /// Handlers are attached to the inner graph itself, so the wrapper keeps no subscriber
        /// list.
        /// </summary>
        public event EventHandler<SelectedBarIndexChangedEventArgs> SelectedBarIndexChanged
        {
            add { histogramGraph.SelectedBarIndexChanged += value; }
            remove { histogramGraph.SelectedBarIndexChanged -= value; }
        }

        /// <summary>
        /// Both DisplayData overloads pass their arguments to the graph unchanged.
        /// </summary>
        public void DisplayData<T>(HistoBucketCollection<T> bucketCollection)
        {
            histogramGraph.DisplayData(bucketCollection);
        }

        public void DisplayData(Func<string> titleFunc, System.Collections.Generic.List<Func<string>> xLabels1, System.Collections.Generic.List<int> yValues)
        {
            histogramGraph.DisplayData(titleFunc, xLabels1, yValues);
        }

        public void NoHistogramAvailable()
        {
            histogramGraph.NoHistogramAvailable();
        }

        /// <summary>
        /// The menu opens only when the right button is released, at the cursor position in the
        /// graph's own coordinates.
        /// </summary>
        private void histogramGraph_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip.Show(histogramGraph, e.Location);
            }
        } // end of method histogramGraph_MouseUp

        /// <summary>
        /// The three mode handlers repeat the Mode setter's check-mark logic, so a change to one
        /// should be made in both places.
        /// </summary>
        private void miModeNavigate_Click(object sender, System.EventArgs e)
        {
            histogramGraph.Mode = HistogramGraph2.MouseMode.Navigate;
            miModeNavigate.Checked = true;
            miModeZoom.Checked = false;
            miModeMove.Checked = false;
        }

        private void miModeZoom_Click(object sender, System.EventArgs e)
        {
            histogramGraph.Mode = HistogramGraph2.MouseMode.Zoom;
            miModeNavigate.Checked = false;
            miModeZoom.Checked = true;
            miModeMove.Checked = false;
        }

        private void miModeMove_Click(object sender, System.EventArgs e)
        {
            histogramGraph.Mode = HistogramGraph2.MouseMode.Move;
            miModeNavigate.Checked = false;
            miModeZoom.Checked = false;
            miModeMove.Checked = true;
        }

        /// <summary>
        /// Invalidate forces a repaint so the new bar style shows at once.
        /// </summary>
        private void miTypeFlatRectangles_Click(object sender, System.EventArgs e)
        {
            histogramGraph.Type = HistogramGraph2.ChartType.FlatRectangles;
            miTypeFlatRectangles.Checked = true;
            miType3DCylinders.Checked = false;
            histogramGraph.Invalidate();
        }

        private void miType3DCylinders_Click(object sender, System.EventArgs e)
        {
            histogramGraph.Type = HistogramGraph2.ChartType.Cylinders3D;
            miType3DCylinders.Checked = true;
            miTypeFlatRectangles.Checked = false;
            histogramGraph.Invalidate();
        }

        /// <summary>
        /// Copies the graph's current rendering to the clipboard as a bitmap.
        /// </summary>
        private void miCopy_Click(object sender, System.EventArgs e)
        {
            using (Bitmap bmp = histogramGraph.GetImage())
                System.Windows.Forms.Clipboard.SetImage(bmp);
        }

        /// <summary>
        /// Renders the graph first, then asks for a file name with PNG as the default filter.
        /// </summary>
        private void miSaveImageAs_Click(object sender, System.EventArgs e)
        {
            Bitmap bmp = histogramGraph.GetImage();
            DataGridViewExStuff.ExportParams exportParams;
            var dlgParams = new DataGridViewExStuff.ExportParams
            {
                ExportType = DataGridViewExStuff.ExportType.Csv,
                Title = Resources.Strings.SaveImageAs,
                DefaultExt = "*.png",
                Filter = "PNG Files|*.png",
                Filters = new string[] { "PNG Files|.png", "BMP Files|.bmp", "GIF Files|.gif", "JPEG Files|.jpg", "TIFF Files|.tiff" },
                DefaultFilterIndex = 0,
                FileName = Resources.Strings.Untitled,
            };
            exportParams = dlgParams;
            string fileName;
            
            fileName = CommonUIHelper.OpenSaveDialog(exportParams); 
            
            // A cancelled dialog or an empty name ends here and nothing is written.
            if (string.IsNullOrEmpty(fileName))
            {
                bmp.Dispose();
                return;
            }

            // IO and access errors are shown to the user in a message box, so this menu action does
            // not throw for those two cases; any other exception still propagates.
            try
            {
                if (System.IO.File.Exists(fileName)) // otherwise Save method doesn't seem to overwrite the image
                    System.IO.File.Delete(fileName);
                bmp.Save(fileName, GetImageFormat(fileName));
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Strings.SaveImageAs, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Strings.SaveImageAs, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                bmp.Dispose();
            }
        }

        private static ImageFormat GetImageFormat(string fileName)
        {
            switch (System.IO.Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".bmp": return ImageFormat.Bmp;
                case ".gif": return ImageFormat.Gif;
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".tif":
                case ".tiff": return ImageFormat.Tiff;
                default: return ImageFormat.Png;
            }
        }

        /// <summary>
        /// Each click adds 0.1 to both axes; starting from the default 1.0, two clicks give about
        /// 1.2.
        /// </summary>
        private void miZoomIn_Click(object sender, System.EventArgs e)
        {
            histogramGraph.ZoomFactorX += 0.1f;
            histogramGraph.ZoomFactorY += 0.1f;
            histogramGraph.Invalidate();
        }

        /// <summary>
        /// Each click takes 0.1 off both axes and nothing here clamps the result; from 1.0, three
        /// clicks give about 0.7.
        /// </summary>
        private void miZoomOut_Click(object sender, System.EventArgs e)
        {
            histogramGraph.ZoomFactorX -= 0.1f;
            histogramGraph.ZoomFactorY -= 0.1f;
            histogramGraph.Invalidate();
        }

        /// <summary>
        /// Hands the reset to the graph's own Reset, then repaints.
        /// </summary>
        private void miZoomReset_Click(object sender, System.EventArgs e)
        {
            histogramGraph.Reset();
            histogramGraph.Invalidate();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, which is created with it as its container; the
            // child graph is disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the menu items sets the menu layout. The initial checks on Zoom and 3D
        /// Cylinders match the graph's initial Mode and Type, so changing one without the other
        /// leaves the menu out of step.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistogramGraphWrapper));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miModeZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.miModeMove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveImageAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.miZoomReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miTypeFlatRectangles = new System.Windows.Forms.ToolStripMenuItem();
            this.miType3DCylinders = new System.Windows.Forms.ToolStripMenuItem();
            this.histogramGraph = new BrameVel.WinFormGui.Controls.HistogramGraph2();
            this.miModeNavigate = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miModeNavigate,
            this.miModeZoom,
            this.miModeMove,
            this.toolStripSeparator1,
            this.miTypeFlatRectangles,
            this.miType3DCylinders,
            this.toolStripSeparator3,
            this.miCopy,
            this.miSaveImageAs,
            this.toolStripSeparator2,
            this.miZoomIn,
            this.miZoomOut,
            this.miZoomReset});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miModeZoom
            // 
            this.miModeZoom.Checked = true;
            this.miModeZoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miModeZoom.Name = "miModeZoom";
            resources.ApplyResources(this.miModeZoom, "miModeZoom");
            this.miModeZoom.Click += new System.EventHandler(this.miModeZoom_Click);
            // 
            // miModeMove
            // 
            this.miModeMove.Name = "miModeMove";
            resources.ApplyResources(this.miModeMove, "miModeMove");
            this.miModeMove.Click += new System.EventHandler(this.miModeMove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            resources.ApplyResources(this.miCopy, "miCopy");
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miSaveImageAs
            // 
            this.miSaveImageAs.Name = "miSaveImageAs";
            resources.ApplyResources(this.miSaveImageAs, "miSaveImageAs");
            this.miSaveImageAs.Click += new System.EventHandler(this.miSaveImageAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // miZoomIn
            // 
            this.miZoomIn.Name = "miZoomIn";
            resources.ApplyResources(this.miZoomIn, "miZoomIn");
            this.miZoomIn.Click += new System.EventHandler(this.miZoomIn_Click);
            // 
            // miZoomOut
            // 
            this.miZoomOut.Name = "miZoomOut";
            resources.ApplyResources(this.miZoomOut, "miZoomOut");
            this.miZoomOut.Click += new System.EventHandler(this.miZoomOut_Click);
            // 
            // miZoomReset
            // 
            this.miZoomReset.Name = "miZoomReset";
            resources.ApplyResources(this.miZoomReset, "miZoomReset");
            this.miZoomReset.Click += new System.EventHandler(this.miZoomReset_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // miTypeFlatRectangles
            // 
            this.miTypeFlatRectangles.Name = "miTypeFlatRectangles";
            resources.ApplyResources(this.miTypeFlatRectangles, "miTypeFlatRectangles");
            this.miTypeFlatRectangles.Click += new System.EventHandler(this.miTypeFlatRectangles_Click);
            // 
            // miType3DCylinders
            // 
            this.miType3DCylinders.Checked = true;
            this.miType3DCylinders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miType3DCylinders.Name = "miType3DCylinders";
            resources.ApplyResources(this.miType3DCylinders, "miType3DCylinders");
            this.miType3DCylinders.Click += new System.EventHandler(this.miType3DCylinders_Click);
            // 
            // histogramGraph
            // 
            this.histogramGraph.BackgroundGraphColor = System.Drawing.Color.White;
            this.histogramGraph.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.histogramGraph.BarColorExceed = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.histogramGraph.BorderColor = System.Drawing.Color.Black;
            this.histogramGraph.CenterXAxis = false;
            resources.ApplyResources(this.histogramGraph, "histogramGraph");
            this.histogramGraph.Mode = BrameVel.WinFormGui.Controls.HistogramGraph2.MouseMode.Zoom;
            this.histogramGraph.Name = "histogramGraph";
            this.histogramGraph.NoGraphAvailable = null;
            this.histogramGraph.OffsetFactorX = 0F;
            this.histogramGraph.OffsetFactorY = 0F;
            this.histogramGraph.SelectedBarIndex = -1;
            this.histogramGraph.ShowBorder = true;
            this.histogramGraph.Type = BrameVel.WinFormGui.Controls.HistogramGraph2.ChartType.Cylinders3D;
            this.histogramGraph.ZoomFactorX = 1F;
            this.histogramGraph.ZoomFactorY = 1F;
            this.histogramGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.histogramGraph_MouseUp);
            // 
            // miModeNavigate
            // 
            this.miModeNavigate.Name = "miModeNavigate";
            resources.ApplyResources(this.miModeNavigate, "miModeNavigate");
            this.miModeNavigate.Click += new System.EventHandler(this.miModeNavigate_Click);
            // 
            // HistogramGraphWrapper
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.histogramGraph);
            this.Name = "HistogramGraphWrapper";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    } // end of class HistogramGraphWrapper
} // end of namespace
