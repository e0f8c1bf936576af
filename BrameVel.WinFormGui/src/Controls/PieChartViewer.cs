/*
 * Wraps a pie chart control, 3D or flat as chosen at construction, in a user control that forwards
 * most properties and events to it and adds mouse navigation and a context menu. A left-button
 * drag runs through three handlers. MouseDown records the start point and cursor. MouseMove turns
 * each move into a rotation, or into a change of label distance while Shift is held. MouseUp
 * restores the cursor and may report the highlighted slice. The right button refreshes the menu
 * texts and opens the copy, save and reset menu, and the tooltip follows the application-wide
 * language until Dispose drops that subscription.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Linq;
using System.ComponentModel;

namespace BrameVel.WinFormGui.Controls
{
	/// <summary>
	/// Provides interactive PieChart View object. It enables to turn, rotate and zoom PieChart.
	/// </summary>
	public class PieChartViewer : UserControl
	{
		#region Private Fields

		/// <summary>
		/// The hosted chart, created once in the constructor; every forwarding member and handler
		/// below relies on it being set.
		/// </summary>
		private IPieChart pieChart;
		/// <summary>
		/// Last mouse position seen during a left drag; it is set on MouseDown and after each
		/// MouseMove, so deltas measure one event's movement, not the movement since the drag
		/// started.
		/// </summary>
		private Point prevLocation;
		private bool _3d;
		/// <summary>
		/// Drag and Shift hint built from resource strings; it is rebuilt whenever the application
		/// language changes.
		/// </summary>
		string tooltip;

		private System.ComponentModel.IContainer components = null;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem tsmiCopyImage;
		private ToolStripMenuItem tsmiPrintImage;
		private ToolStripMenuItem tsmiSaveImageAs;
		private ToolStripMenuItem tsmiReset;
		private ToolTip toolTip1;

		#endregion

		#region Constructors
        
		/// <summary>
		/// Creates instance of PieChartViewer object.
		/// </summary>
		/// <remarks>
		/// By default PieChart3D is displayed. Initial rotation angle is set to -45 degrees.
		/// </remarks>
		public PieChartViewer():this(true) { }

        /// <summary>
        /// Creates instance of PieChartViewer object displaying a 3D or a flat pie chart.
        /// </summary>
        /// <param name="_3d">true to display PieChart3D, false to display PieChart.</param>
        public PieChartViewer(bool _3d)
		{
			this._3d = _3d;
			//initialize
			InitializeComponent();
			//setup event handlers
			tsmiCopyImage.Click += new EventHandler(tsmiCopyImage_Click);
			tsmiSaveImageAs.Click += new EventHandler(tsmiSaveImageAs_Click);
			tsmiReset.Click += new EventHandler(tsmiReset_Click);

			// The print item stays in the menu but is hidden, so only copy, save and reset are
			// shown.
			tsmiPrintImage.Visible = false;
            // The chart type is fixed here; the viewer never swaps it later.
            if (_3d) 
				pieChart = new PieChart3D();//дефолтный конструктор PieChart3D
			else
				pieChart = new PieChart();
			pieChart.Dock = DockStyle.Fill;
			// The same angle tsmiReset_Click restores.
			pieChart.InitialAngle = -45;//top
			pieChart.Location = new System.Drawing.Point(0, 0);
			pieChart.Name = "pieChart";
			pieChart.ShowLegend = false;
			pieChart.ShowTotal = false;
			pieChart.Size = new System.Drawing.Size(150, 150);
			pieChart.TabIndex = 0;
			// The chart becomes the only child and fills the viewer; the cast needs both chart
			// classes to derive from Control.
			this.Controls.Add((Control)pieChart);
			// Mouse handlers go on the chart, not the viewer, because the docked chart covers the
			// whole surface and receives the mouse input.
			pieChart.MouseUp += new MouseEventHandler(pieChart_MouseUp);
			pieChart.MouseMove += new MouseEventHandler(pieChart_MouseMove);
			pieChart.MouseDown += new MouseEventHandler(pieChart_MouseDown);
						
			// DesignMode is still false inside a constructor, so LicenseManager.UsageMode is also
			// checked to draw a border on the designer surface.
			if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				BorderStyle = BorderStyle.FixedSingle;
			}
			tooltip = String.Format("{0}, {1}.",
				WinFormGui.Resources.Strings.DragToRotate,
				WinFormGui.Resources.Strings.UseShiftToZoom);
			pieChart.ToolTip = tooltip;
			// Subscribes to an application-wide event; Dispose removes this handler so the
			// application instance stops referencing the viewer.
			ObjectModel.TheApp.Instance.LanguageChanged += Instance_LanguageChanged;
			// Set only after the chart exists because it forwards to it; while false, MouseUp
			// never raises HighlightedPieIndexChanged.
			NavigateEnabled = false;
		}

		#endregion

		#region IPieChart members

		/// <summary>
		/// Raised when a slice is clicked.
		/// </summary>
		public event EventHandler GraphClicked
		{
			// Handlers are attached straight to the inner chart, so the viewer keeps no list of
			// its own.
			add { pieChart.GraphClicked += value; }
			remove { pieChart.GraphClicked -= value; }
		}

		public bool NavigateEnabled
		{
			get => pieChart.NavigateEnabled;
			set => pieChart.NavigateEnabled = value;
		}

		/// <summary>
		/// Determines whether border should be displayed around PieChart.
		/// </summary>
		public bool ShowBorder
		{
			set { pieChart.ShowBorder = value; }
		}

		/// <summary>
		/// Sets border color.
		/// </summary>
		public Color BorderColor
		{
			set { pieChart.BorderColor = value; }
		}

		/// <summary>
		/// Height of slice (value relative to default height).
		/// </summary>
		public float SliceRelativeHeight
		{
			set { pieChart.SliceRelativeHeight = value; }
		}

		/// <summary>
		/// Position of PieChart legend.
		/// </summary>
		public LegendPositionEnum LegendPosition
		{
			get { return pieChart.LegendPosition; }
			set { pieChart.LegendPosition = value; }
		}		

		/// <summary>
		/// Clears pie chart.
		/// </summary>
		public void Clear()
		{
			pieChart.Clear();
		}

		/// <summary>
		/// Minimum distance of label to PieChart object border (in pixels).
		/// </summary>
		public int MinDistanceFromBorder
		{
			get { return pieChart.MinDistanceFromBorder; }
			set { pieChart.MinDistanceFromBorder = value; }
		}

		public float NormalizedDistanceFromBorder
		{
			get { return pieChart.NormalizedDistanceFromBorder; }
			set { pieChart.NormalizedDistanceFromBorder = value; }
		}
		
		/// <summary>
		/// Set to true if slice labels are connected be line to slice itself.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ConnectLabels
		{
			get { return pieChart.ConnectLabels; }
			set { pieChart.ConnectLabels = value; }
		}

		/// <summary>
		/// If set to true then labels from the left of center are vertically aligned on the left and labels from the right are aligned on the right.
		/// </summary>
		/// <remarks>
		/// This property is obsolete. Use DoNotOverlapLabels instead.
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool VerticallyAlignLabels
		{
			get { return pieChart.VerticallyAlignLabels; }
			set { pieChart.VerticallyAlignLabels = value; }
		}

		/// <summary>
		/// If set to true then PieChart labels on the top left are moved to top and labels on the top right are moved to right.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoNotOverlapLabels
		{
			get { return pieChart.DoNotOverlapLabels; }
			set { pieChart.DoNotOverlapLabels = value; }
		}

		/// <summary>
		/// If true then labels (and legend) will have percentage amount printed.
		/// </summary>
		public bool UseValues
		{
			get { return pieChart.UseValues; }
			set { pieChart.UseValues = value; }
		}

		private void Instance_LanguageChanged(object sender, EventArgs e)
		{
			tooltip = String.Format("{0}, {1}.",
						WinFormGui.Resources.Strings.DragToRotate,
						WinFormGui.Resources.Strings.UseShiftToZoom);
			pieChart.ToolTip = tooltip;
		}

		/// <summary>
		/// Ends a drag by restoring the cursor set in MouseDown; with navigation on, reports the
		/// highlighted slice, and an index of -1 (no slice) raises nothing.
		/// </summary>
		private void pieChart_MouseUp(object sender, MouseEventArgs e)
		{
			pieChart.Cursor = Cursors.Default;

			if (NavigateEnabled)
			{
				int idx = pieChart.HighlightedPieIndex;
				if (idx != -1)
					HighlightedPieIndexChanged?.Invoke(this, new HighlightedPieIndexChangedEventArgs(idx));
			}
		}
		public event EventHandler<HighlightedPieIndexChangedEventArgs> HighlightedPieIndexChanged;


		public int HighlightedPieIndex
		{
			get => pieChart.HighlightedPieIndex;
		}

		/// <summary>
		/// Only left-button drags act. The chart is split into quadrants around its centre, and
		/// each axis moves InitialAngle by one degree per event however far the mouse went. The
		/// sign rules per quadrant make a clockwise drag raise the angle and an anticlockwise one
		/// lower it. Example on a 200x200 chart with centre (100,100): a move from (150,40) to
		/// (152,43) is top-right with deltaX 2 and deltaY 3, so the angle rises by 2.
		/// </summary>
		private void pieChart_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int dx = e.Location.X;
				int dy = e.Location.Y;

				int deltaX = dx - prevLocation.X;
				int deltaY = dy - prevLocation.Y;

				int xc = pieChart.Width / 2;
				int yc = pieChart.Height / 2;

				// True while Shift is held; it switches the drag from rotating to changing the
				// label distances.
				bool ctrlOn = (ModifierKeys & Keys.Shift) == Keys.Shift;

				// Top-right: with Shift, any component toward the centre (left or down) adds 1 and
				// 0.01 to the distances, and only a move wholly away subtracts them, so a mixed
				// diagonal counts as toward the centre.
				if (dx >= xc && dy < yc)
				{
					if(ctrlOn)
					{
						if (deltaX < 0 || deltaY > 0)
						{
							MinDistanceFromBorder++;
							NormalizedDistanceFromBorder += 0.01f;
						}
						else if (deltaX > 0 || deltaY < 0)
						{
                            MinDistanceFromBorder--;
							NormalizedDistanceFromBorder -= 0.01f;
						}
					}
					else
					{
						if (deltaX > 0) pieChart.InitialAngle++;
						if (deltaX < 0) pieChart.InitialAngle--;
						if (deltaY > 0) pieChart.InitialAngle++;
						if (deltaY < 0) pieChart.InitialAngle--;
					}
				}
				else if (dx >= xc && dy >= yc)
				{
					if (ctrlOn)
					{
						if (deltaX < 0 || deltaY < 0)
						{
							MinDistanceFromBorder++;
							NormalizedDistanceFromBorder += 0.01f;
						}
						else if (deltaX > 0 || deltaY > 0)
						{
							MinDistanceFromBorder--;
							NormalizedDistanceFromBorder -= 0.01f;
						}
					}
					else
					{
						if (deltaX > 0) pieChart.InitialAngle--;
						if (deltaX < 0) pieChart.InitialAngle++;
						if (deltaY > 0) pieChart.InitialAngle++;
						if (deltaY < 0) pieChart.InitialAngle--;
					}
				}
				else if (dx < xc && dy >= yc)
				{
					if (ctrlOn)
					{
						if (deltaX > 0 || deltaY < 0)
						{
							MinDistanceFromBorder++;
							NormalizedDistanceFromBorder += 0.01f;
						}
						else if (deltaX < 0 || deltaY > 0)
						{
							MinDistanceFromBorder--;
							NormalizedDistanceFromBorder -= 0.01f;
						}
					}
					else
					{
						if (deltaX > 0) pieChart.InitialAngle--;
						if (deltaX < 0) pieChart.InitialAngle++;
						if (deltaY > 0) pieChart.InitialAngle--;
						if (deltaY < 0) pieChart.InitialAngle++;
                    }
				}
				else if (dx < xc && dy < yc)
				{
					if (ctrlOn)
					{
						if (deltaX > 0 || deltaY > 0)
						{
							MinDistanceFromBorder++;
							NormalizedDistanceFromBorder += 0.01f;
						}
						else if (deltaX < 0 || deltaY < 0)
						{
							MinDistanceFromBorder--;
							NormalizedDistanceFromBorder -= 0.01f;
						}
					}
					else
					{
						if (deltaX > 0) pieChart.InitialAngle++;
						if (deltaX < 0) pieChart.InitialAngle--;
						if (deltaY > 0) pieChart.InitialAngle--;
						if (deltaY < 0) pieChart.InitialAngle++;
					}
				}

				// Stored before repainting so the next event measures only its own movement;
				// Refresh redraws at once instead of waiting for a queued paint.
				prevLocation = e.Location;
				pieChart.Refresh();
			}
		}

		/// <summary>
		/// A right click sets menu texts before showing the menu; a left click starts a drag.
		/// </summary>
		private void pieChart_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				Translate();
				contextMenuStrip1.Show(this, e.Location);
			}
			if (e.Button == MouseButtons.Left)
			{
				prevLocation = e.Location;
				pieChart.Cursor = Cursors.SizeAll;
			}
		}

		/// <summary>
		/// Adds new pie slice and rebuilds the chart.
		/// </summary>
		public void AddPieSlice(float value, Color color, string label)
		{
			pieChart.AddPieSlice(value, color, label);
		}

		/// <summary>
		/// Font that is used for drawing Title inside of chart.
		/// </summary>
		public Font TitleFont
		{
			get { return pieChart.TitleFont; }
			set { pieChart.TitleFont = value; }
		}

		/// <summary>
		/// Font that is used for drawing the labels belonging to pie slices.
		/// </summary>
		public Font LabelFont
		{
			get { return pieChart.LabelFont; }
			set { pieChart.LabelFont = value; }
		}

		/// <summary>
		/// If set to true then total amount constructed (sum of the contribution of all pie slices will be displayed in between of title and pie itself.
		/// </summary>
		public bool ShowTotal
		{
			get { return pieChart.ShowTotal; }
			set { pieChart.ShowTotal = value; }
		}

		/// <summary>
		/// Title displayed inside of pie chart.
		/// </summary>
		public string Title
		{
			get { return pieChart.Title; }
			set { pieChart.Title = value; }
		}
		
		/// <summary>
		/// Set to tru to show pie chart legend
		/// </summary>
		public bool ShowLegend
		{
			get { return pieChart.ShowLegend; }
			set { pieChart.ShowLegend = value; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Runs before every menu display, so the items always carry the current language's texts.
		/// </summary>
		private void Translate()
		{
			tsmiCopyImage.Text = WinFormGui.Resources.Strings.BreakDownPieGraph_CopyChart;
			tsmiSaveImageAs.Text = WinFormGui.Resources.Strings.SaveImageAs;
			tsmiReset.Text = WinFormGui.Resources.Strings.Restore;
		}

		/// <summary>
		/// Writes the chart bitmap to a chosen PNG path; a null or empty path means the dialog was
		/// cancelled. An existing file is deleted first, and IO and access errors are caught and
		/// shown to the user in a message box.
		/// </summary>
		private void tsmiSaveImageAs_Click(object sender, EventArgs e)
		{
			var bmp = pieChart.GetImage();
			var exportParams = new DataGridViewExStuff.ExportParams()
			{
				Title = WinFormGui.Resources.Strings.SaveImageAs,
				DefaultExt = "*.png",
				Filter = "PNG Files|*.png",
				Filters = new string[] { "PNG Files|.png" },
				DefaultFilterIndex = 0,
				FileName = "image.png"
			};
			var fname = WinFormGui.Helpers.CommonUIHelper.OpenSaveDialog(exportParams);
			if (string.IsNullOrEmpty(fname))
				return;
			try
			{
				if (System.IO.File.Exists(fname))
					System.IO.File.Delete(fname);
				bmp.Save(fname);
			}
			catch (System.IO.IOException ex) { MessageBox.Show(this, ex.Message, WinFormGui.Resources.Strings.SaveImageAs, MessageBoxButtons.OK, MessageBoxIcon.Error); }
			catch (UnauthorizedAccessException ex) { MessageBox.Show(this, ex.Message, WinFormGui.Resources.Strings.SaveImageAs, MessageBoxButtons.OK, MessageBoxIcon.Error); }
		}

		private void tsmiCopyImage_Click(object sender, EventArgs e)
		{
			var bmp = pieChart.GetImage();
			Clipboard.SetImage(bmp);
		}

		/// <summary>
		/// Restores the constructor's starting angle and a normalized label distance of 0.2, then
		/// repaints.
		/// </summary>
		private void tsmiReset_Click(object sender, EventArgs e)
		{
			pieChart.InitialAngle = -45;
			pieChart.NormalizedDistanceFromBorder = 0.2f;
			pieChart.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Runs on every Dispose call, whatever disposing is, so the application-wide event
			// stops holding this viewer.
			ObjectModel.TheApp.Instance.LanguageChanged -= Instance_LanguageChanged; //Уфф нашел где тек. объект оставал на подписке!
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.tsmiCopyImage = new ToolStripMenuItem();
			this.tsmiPrintImage = new ToolStripMenuItem();
			this.tsmiSaveImageAs = new ToolStripMenuItem();
			this.tsmiReset = new ToolStripMenuItem();
			this.toolTip1 = new ToolTip(this.components);
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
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
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "PieChartViewer";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}

	//event arguments for HighlightedPieIndexChanged
	public class HighlightedPieIndexChangedEventArgs : EventArgs
	{
		private int idx;
		public HighlightedPieIndexChangedEventArgs(int idx)
		{
			this.idx = idx;
		}

		/// <summary>
		/// Index of the slice highlighted at mouse-up; never -1, because MouseUp skips that case.
		/// </summary>
		public int Index => idx;
		
	}
}
