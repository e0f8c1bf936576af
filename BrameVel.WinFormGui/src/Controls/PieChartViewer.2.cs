/*
 * Hosts either a 3D or a flat pie chart, chosen by the constructor flag, and passes most
 * appearance properties and slice data straight through to it. It adds mouse interaction and a
 * right-click menu on top. A left drag rotates the chart by changing InitialAngle; with Shift
 * held, it changes the distances from the border instead. MouseDown must store prevLocation before
 * MouseMove can measure a drag from it. The menu copies the rendered image to the clipboard, saves
 * it to a file, or restores the starting angle and border distance. Menu texts are set just before
 * the menu opens, and the tooltip is rebuilt whenever the application language changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls 
{
	public class PieChartViewer : System.Windows.Forms.UserControl
	{
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Last mouse position seen during a left drag: MouseDown sets it, and each MouseMove
		/// compares against it and then overwrites it.
		/// </summary>
		private Point prevLocation;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem tsmiCopyImage;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrintImage;
		private System.Windows.Forms.ToolStripMenuItem tsmiSaveImageAs;
		private System.Windows.Forms.ToolStripMenuItem tsmiReset;
		bool _3d;
        /// <summary>
        /// Tooltip text shown over the chart, made from two localized hints and rebuilt on every
        /// language change.
        /// </summary>
        string tooltip;
        /// <summary>
        /// The hosted chart that every forwarding property reads and writes; the constructor also
        /// casts it to UserControl and Control, so any implementation used here must be a
        /// UserControl.
        /// </summary>
        IPieChart pieChart;
        private ToolTip toolTip1;
        /// <summary>
        /// Defaults to the 3D chart.
        /// </summary>
        public PieChartViewer()
            : this(true)
        {
        }
		public PieChartViewer(bool _3d)
		{
            this._3d = _3d;


            // Must run before the handlers below are attached, because it is what creates the menu
            // items.
            this.InitializeComponent();

            tsmiCopyImage.Click += new EventHandler(tsmiCopyImage_Click);
            tsmiPrintImage.Click += new EventHandler(tsmiPrintImage_Click);
            tsmiSaveImageAs.Click += new EventHandler(tsmiSaveImageAs_Click);
            tsmiReset.Click += tsmiReset_Click;

            // The print item stays in the menu strip but is never shown.
            tsmiPrintImage.Visible = false;


            if (_3d)
            {
                this.pieChart = new PieChart3D();
            }
            else
            {
                this.pieChart = new PieChart();
            }

            
            ((UserControl)this.pieChart).Dock = System.Windows.Forms.DockStyle.Fill;
            // Starting angle, the same value that the Reset menu item restores.
            this.pieChart.InitialAngle = -45F;
            ((UserControl)this.pieChart).Location = new System.Drawing.Point(0, 0);
            ((UserControl)this.pieChart).Name = "pieChart";

            // Legend and total start hidden; callers can turn them on through ShowLegend and
            // ShowTotal.
            this.pieChart.ShowLegend = false;
            this.pieChart.ShowTotal = false;
            ((UserControl)this.pieChart).Size = new System.Drawing.Size(150, 150);
            ((UserControl)this.pieChart).TabIndex = 0;

            // With Dock set to Fill, the chart covers the whole control, which is why the mouse
            // handlers are attached to the chart and not to this control.
            this.Controls.Add((Control)this.pieChart);

            this.pieChart.MouseUp += new MouseEventHandler(this.pieChart_MouseUp);
            this.pieChart.MouseMove += new MouseEventHandler(this.pieChart_MouseMove);
            this.pieChart.MouseDown += new MouseEventHandler(this.pieChart_MouseDown);

            // A single fixed border is set only at design time.
            if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                this.BorderStyle = BorderStyle.FixedSingle;
            }

            // Joins the two localized hints as "<drag hint>, <shift hint>.".
            tooltip = String.Format("{0}, {1}.", Strings.DragToRotate, Strings.UseShiftToZoom);
            this.pieChart.ToolTip = tooltip;

            // Removed again in Dispose; as long as the handler is attached, the application
            // instance holds a reference to this control.
            TheApp.Instance.LanguageChanged += new EventHandler(Instance_LanguageChanged);
		}
        
        /// <summary>
        /// Write-only pass-through to the chart.
        /// </summary>
        public Color BorderColor
        {
            set
            {
                this.pieChart.BorderColor = value;
            }
        }

        /// <summary>
        /// Write-only pass-through to the chart.
        /// </summary>
        public float SliceRelativeHeight
        {
            set
            {
                this.pieChart.SliceRelativeHeight = value;
            }
        }

        public LegendPositionEnum LegendPosition
        {
            get
            {
                return this.pieChart.LegendPosition;
            }
            set
            {
                this.pieChart.LegendPosition = value;
            }
        }

        public void Clear()
        {
            this.pieChart.Clear();
        }

        public int MinDistanceFromBorder
        {
            get
            {
                return this.pieChart.MinDistanceFromBorder;
            }
            set
            {
                this.pieChart.MinDistanceFromBorder = value;
            }
        }

        public float NormalizedDistanceFromBorder
        {
            get
            {
                return this.pieChart.NormalizedDistanceFromBorder;
            }
            set
            {
                this.pieChart.NormalizedDistanceFromBorder = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid and not serialized by the designer, so it can only be set
        /// from code; the same applies to the next two properties.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ConnectLabels
        {
            get
            {
                return this.pieChart.ConnectLabels;
            }
            set
            {
                this.pieChart.ConnectLabels = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool VerticallyAlignLabels
        {
            get
            {
                return this.pieChart.VerticallyAlignLabels;
            }
            set
            {
                this.pieChart.VerticallyAlignLabels = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DoNotOverlapLabels
        {
            get
            {
                return this.pieChart.DoNotOverlapLabels;
            }
            set
            {
                this.pieChart.DoNotOverlapLabels = value;
            }
        }

        public bool UseValues
        {
            get
            {
                return this.pieChart.UseValues;
            }
            set
            {
                this.pieChart.UseValues = value;
            }
        }

        /// <summary>
        /// Rebuilds the tooltip from the newly selected language's strings.
        /// </summary>
        void Instance_LanguageChanged(object sender, EventArgs e)
        {
            tooltip = String.Format("{0}, {1}.", Strings.DragToRotate, Strings.UseShiftToZoom);
            this.pieChart.ToolTip = tooltip;
        }

        /// <summary>
        /// Puts back the default cursor in place of the SizeAll cursor that MouseDown set.
        /// </summary>
        void pieChart_MouseUp(object sender, MouseEventArgs e)
        {
            pieChart.Cursor = Cursors.Default;
        }



        /// <summary>
        /// Acts only while the left button is down. The quadrant holding the pointer decides how
        /// each movement is read. Without Shift, a clockwise drag around the center adds to
        /// InitialAngle and a counter-clockwise drag subtracts. Each axis changes the angle by at
        /// most one step per event, whatever the pixel distance, so one event moves the angle by at
        /// most 2. With Shift, dragging toward the center adds 1 to MinDistanceFromBorder and 0.01
        /// to NormalizedDistanceFromBorder, and dragging away subtracts them; neither value is
        /// clamped here.
        /// </summary>
        void pieChart_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
		        int x1, y1, x, y, width, height;
		        bool Shift;
                
		        Point location = e.Location;
		        x1 = location.X;
		        y1 = e.Location.Y;
		        // Distance moved since the previous event, or since MouseDown for the first move.
		        x = x1 - prevLocation.X;
		        y = y1 - prevLocation.Y;
		        // Half of the chart's size; this is the center point that splits the surface into
		        // quadrants.
		        width = this.pieChart.Width / 2;
		        height = this.pieChart.Height / 2;
		        // Shift is read again on every move, so pressing or releasing it in the middle of
		        // a drag switches between rotating and changing the distance.
		        Shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
		
		        // Top-right quadrant; screen y grows downward, so y1 < height means above the
		        // center.
		        if (x1 >= width && y1 < height) {
			        //Q1
			        if (Shift) {
				        // Toward the center from here means left or down. When the axes disagree,
				        // the first branch wins because of the ||: x = -2, y = -1 still increases
				        // both distances.
				        if (x<0 || y>0) {
					        MinDistanceFromBorder += 1;
					        NormalizedDistanceFromBorder += 0.01F;
				        } else if (x>0 || y<0) {
					        MinDistanceFromBorder -= 1;
					        NormalizedDistanceFromBorder -= 0.01F;
				        }
			        } else {
				        // Right or down is clockwise here, e.g. x = 3, y = 0 gives +1. If x > 0
				        // and y < 0, the two steps cancel out.
				        if (x>0) pieChart.InitialAngle += 1;
				        if (x<0) pieChart.InitialAngle -= 1;
				        if (y>0) pieChart.InitialAngle += 1;
				        if (y<0) pieChart.InitialAngle -= 1;
			        }
		        } else if (x1 >= width && y1 >= height) {
			        //Q2
			        if (Shift) {
				        // Bottom-right: toward the center means left or up.
				        if (x<0 || y<0) {
					        MinDistanceFromBorder += 1;
					        NormalizedDistanceFromBorder += 0.01F;
				        } else if (x>0 || y>0) {
					        MinDistanceFromBorder -= 1;
					        NormalizedDistanceFromBorder -= 0.01F;
				        }
			        } else {
				        // Bottom-right: left or down is clockwise, so those add to the angle.
				        if (x>0) pieChart.InitialAngle -= 1;
				        if (x<0) pieChart.InitialAngle += 1;
				        if (y>0) pieChart.InitialAngle += 1;
				        if (y<0) pieChart.InitialAngle -= 1;
			        }
		        } else if (x1 < width && y1 >= height) {
			        //Q3
			        if (Shift) {
				        // Bottom-left: toward the center means right or up.
				        if (x>0 || y<0) {
					        MinDistanceFromBorder += 1;
					        NormalizedDistanceFromBorder += 0.01F;
				        } else if (x<0 || y>0) {
					        MinDistanceFromBorder -= 1;
					        NormalizedDistanceFromBorder -= 0.01F;
				        }
			        } else {
				        // Bottom-left: left or up is clockwise, so those add to the angle.
				        if (x>0) pieChart.InitialAngle -= 1;
				        if (x<0) pieChart.InitialAngle += 1;
				        if (y>0) pieChart.InitialAngle -= 1;
				        if (y<0) pieChart.InitialAngle += 1;
			        }
		        } else if (x1 < width && y1 < height) {
			        //Q4
			        if (Shift) {
				        // Top-left: toward the center means right or down.
				        if (x>0 || y>0) {
					        MinDistanceFromBorder += 1;
					        NormalizedDistanceFromBorder += 0.01F;
				        } else if (x<0 || y<0) {
					        MinDistanceFromBorder -= 1;
					        NormalizedDistanceFromBorder -= 0.01F;
				        }
			        } else {
				        // Top-left: right or up is clockwise, so those add to the angle.
				        if (x>0) pieChart.InitialAngle += 1;
				        if (x<0) pieChart.InitialAngle -= 1;
				        if (y>0) pieChart.InitialAngle -= 1;
				        if (y<0) pieChart.InitialAngle += 1;
			        }
		        }
		        // Saved only after the step, so the next event measures only its own movement.
		        prevLocation = e.Location;
		        // Redraws at once so the new angle or distance shows while the drag is still going
		        // on.
		        pieChart.Refresh();
	        }
        }

        /// <summary>
        /// A right click shows the menu at the pointer, and a left click starts a drag.
        /// </summary>
        void pieChart_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) {                
                // Texts are set just before the menu is shown, so they always follow the current
                // language.
                Translate();
                contextMenuStrip1.Show(this, e.Location);
            }
            if (e.Button == MouseButtons.Left) {
                prevLocation = e.Location;
                pieChart.Cursor = Cursors.SizeAll;
            }
        }

        /// <summary>
        /// Passes the slice straight to the chart.
        /// </summary>
        public void AddPieSlice(float value, System.Drawing.Color color, string label)
        {
            this.pieChart.AddPieSlice(value, color, label);
        }

        public System.Drawing.Font TitleFont
        {
            get
            {
                return this.pieChart.TitleFont;
            }
            set
            {
                this.pieChart.TitleFont = value;
            }
        }

        public System.Drawing.Font LabelFont
        {
            get
            {
                return this.pieChart.LabelFont;
            }
            set
            {
                this.pieChart.LabelFont = value;
            }
        }

        public bool ShowTotal
        {
            get
            {
                return this.pieChart.ShowTotal;
            }
            set
            {
                this.pieChart.ShowTotal = value;
            }
        }

        public string Title
        {
            get
            {
                return this.pieChart.Title;
            }
            set
            {
                this.pieChart.Title = value;
            }
        }

        public bool ShowLegend
        {
            get
            {
                return this.pieChart.ShowLegend;
            }
            set
            {
                this.pieChart.ShowLegend = value;
            }
        }

        /// <summary>
        /// Sets the text of every shown menu item; the hidden print item is left without text.
        /// </summary>
        private void Translate()
        {
            tsmiCopyImage.Text = Strings.BreakDownPieGraph_CopyChart;
            tsmiSaveImageAs.Text = Strings.SaveImageAs;
            tsmiReset.Text = Strings.Restore;
        }

        /// <summary>
        /// Asks for a PNG path, treats a null or empty answer as a cancel, and writes the chart's
        /// current image there.
        /// </summary>
        void tsmiSaveImageAs_Click(object sender, EventArgs e)
        {
            Bitmap bmp = this.pieChart.GetImage();
            // Save Current image 
            DataGridViewExStuff.ExportParams exportParams = new DataGridViewExStuff.ExportParams()
            {
                Title = Strings.SaveImageAs,
                DefaultExt = "*.png",
                Filter = "PNG Files|*.png",
                Filters = new string[] { "PNG Files|.png" },
                DefaultFilterIndex = 0,
                FileName = "image.png"
            };
            string fPath = CommonUIHelper.Instance.ShowSaveFileDialog(exportParams);
            if (string.IsNullOrEmpty(fPath))
            {
                return;
            }

            try
            {
                // Any existing file is removed first, and I/O or access errors are reported
                // to the user in a message box.
                if (System.IO.File.Exists(fPath))
                {
                    System.IO.File.Delete(fPath);
                }
                // No format is passed, so Image.Save(string) chooses the file format itself and
                // does not go by the .png extension.
                bmp.Save(fPath);
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show(this, ex.Message, Strings.SaveImageAs, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(this, ex.Message, Strings.SaveImageAs, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void tsmiPrintImage_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Puts the chart as it is currently rendered on the clipboard.
        /// </summary>
        void tsmiCopyImage_Click(object sender, EventArgs e)
        {
            Bitmap bmp = this.pieChart.GetImage();
            // Copy Current image 
            Clipboard.SetImage(bmp);
        }

        /// <summary>
        /// Restores the start angle of -45 and a normalized border distance of 0.2.
        /// MinDistanceFromBorder is not reset, so changes made to it by a Shift drag remain.
        /// </summary>
        void tsmiReset_Click(object sender, EventArgs e)
        {
            pieChart.InitialAngle = -45F;
            pieChart.NormalizedDistanceFromBorder = 0.2F;
            pieChart.Refresh();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the menu strip and tooltip created in InitializeComponent. The
            // language handler is removed whether or not disposing is true.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            TheApp.Instance.LanguageChanged -= new EventHandler(Instance_LanguageChanged);

            base.Dispose(disposing);
        }
        
		#region Component Designer generated code
		/// <summary>
		/// Designer-generated: builds the menu and its four items with no texts; Translate fills
		/// the texts in later.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopyImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveImageAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopyImage,
            this.tsmiPrintImage,
            this.tsmiSaveImageAs,
            this.tsmiReset});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(68, 70);
            // 
            // tsmiCopyImage
            // 
            this.tsmiCopyImage.Name = "tsmiCopyImage";
            this.tsmiCopyImage.Size = new System.Drawing.Size(67, 22);
            // 
            // tsmiPrintImage
            // 
            this.tsmiPrintImage.Name = "tsmiPrintImage";
            this.tsmiPrintImage.Size = new System.Drawing.Size(67, 22);
            // 
            // tsmiSaveImageAs
            // 
            this.tsmiSaveImageAs.Name = "tsmiSaveImageAs";
            this.tsmiSaveImageAs.Size = new System.Drawing.Size(67, 22);
            // 
            // tsmiReset
            // 
            this.tsmiReset.Name = "tsmiReset";
            this.tsmiReset.Size = new System.Drawing.Size(67, 22);
            // 
            // PieChartViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PieChartViewer";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
