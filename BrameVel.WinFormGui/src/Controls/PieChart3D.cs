/*
 * Wraps a PieChartControl, docked to fill this user control, behind IPieChart, so it can stand in
 * for the 2D PieChart. Slices are held in five parallel lists. Every AddPieSlice call copies all
 * five lists into the inner control as fresh arrays and invalidates it, so the inner control
 * always receives an index-aligned set. Most properties and events forward straight to the inner
 * control, a few also keep a local copy for their getters, and the rest return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class PieChart3D : UserControl, IPieChart
    {
        /// <summary>
        /// Parallel slice lists: index i in each describes the same slice, and both texts and
        /// tooltips receive the slice label.
        /// </summary>
        private List<decimal> values;
        private List<Color> colors;
        private List<string> tooltips;
        private List<string> texts;
        private List<float> sliceRelativeDisplacements;

        public PieChart3D()
        {
            InitializeComponent();
            values = new List<decimal>();
            colors = new List<Color>();
            tooltips = new List<string>();
            texts = new List<string>();
            sliceRelativeDisplacements = new List<float>();
            // Set through the property so the inner control receives the value as well.
            NormalizedDistanceFromBorder = 0.2f;

            // These lines must follow InitializeComponent, which is what creates pie3D; before
            // that call the field is null.
            pie3D.FitChart = false;
            pie3D.SliceRelativeHeight = 0.15f;
            pie3D.ShadowStyle = System.Drawing.PieChart.ShadowStyle.GradualShadow;
            pie3D.EdgeColorType = System.Drawing.PieChart.EdgeColorType.DarkerThanSurface;
            pie3D.EdgeLineWidth = 1;

            // Every slice colour is rebuilt with this alpha in AddPieSlice, which makes slices
            // roughly half opaque.
            alpha = 122;

            pie3D.Invalidate();
        }

        /// <summary>
        /// Subscribers attach directly to the inner control, so they receive its click events.
        /// </summary>
        public event EventHandler GraphClicked
        {
            add
            {
                pie3D.GraphClicked += value;
            }

            remove
            {
                pie3D.GraphClicked -= value;
            }
        }

        public string ToolTip
        {
            get
            {
                return pie3D.ExternalToolTip;
            }

            set
            {
                pie3D.ExternalToolTip = value;
            }
        }

        public bool ShowBorder { set { pie3D.ShowBorder = value; } }

        public bool NavigateEnabled
        {
            get
            {
                return pie3D.NavigateEnabled;
            }

            set
            {
                pie3D.NavigateEnabled = value;
            }
        }

        public int HighlightedPieIndex
        {
            get
            {
                return pie3D.HighlightedPieIndex;
            }
        }

        public Color BorderColor
        {
            set { pie3D.BorderColor = value; }
        }

        public float SliceRelativeHeight
        {
            set { pie3D.SliceRelativeHeight = value; }
        }

        public bool UseValues
        {
            get
            {
                return pie3D.UseValues;
            }

            set
            {
                pie3D.UseValues = value;
            }
        }

        public BrameVel.WinFormGui.Controls.LegendPositionEnum LegendPosition
        {
            get
            {
                return pie3D.LegendPosition;
            }

            set
            {
                pie3D.LegendPosition = value;
            }
        }

        public void Clear()
        {
            values.Clear();
            colors.Clear();
            tooltips.Clear();
            texts.Clear();
            sliceRelativeDisplacements.Clear();

            pie3D.Values = values.ToArray();
            pie3D.Colors = colors.ToArray();
            pie3D.ToolTips = tooltips.ToArray();
            pie3D.Texts = texts.ToArray();
            pie3D.SliceRelativeDisplacements = sliceRelativeDisplacements.ToArray();

            pie3D.Invalidate();
        }

        public void AddPieSlice(float value, System.Drawing.Color color, string label)
        {
            Color clr = color;
            // The alpha is replaced before the lookup, so colours that differ only in alpha map to
            // the same slice. Opaque red and a half-transparent red both become (122, 255, 0, 0),
            // and the second call updates the first slice. An update keeps that slice's existing
            // displacement.
            clr = Color.FromArgb(alpha, (int)clr.R, (int)clr.G, (int)clr.B);
            if (colors.Contains(clr))
            {
                int i = colors.IndexOf(clr);
                values[i] = (decimal)value;
                tooltips[i] = label;
                texts[i] = label;
            }
            else
            {
                values.Add((decimal)value);
                colors.Add(clr);
                tooltips.Add(label);
                texts.Add(label);
                sliceRelativeDisplacements.Add(0.05f);
            }

            // ToArray copies each list, so the inner control holds its own snapshot as of this
            // call.
            pie3D.Values = values.ToArray();
            pie3D.Colors = colors.ToArray();
            pie3D.ToolTips = tooltips.ToArray();
            pie3D.Texts = texts.ToArray();
            pie3D.SliceRelativeDisplacements = sliceRelativeDisplacements.ToArray();

            pie3D.Invalidate();
        }

        /// <summary>
        /// Always reads zero and ignores sets; in this variant the border space comes from
        /// NormalizedDistanceFromBorder.
        /// </summary>
        public int MinDistanceFromBorder
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public float NormalizedDistanceFromBorder
        {
            get
            {
                return normalizedDistanceFromBorder;
            }

            set
            {
                // The chained assignment stores the value locally for the getter and forwards it
                // to the inner chart.
                pie3D.NormalizedDistanceFromBorder = normalizedDistanceFromBorder = value;
            }
        }

        bool IPieChart.ConnectLabels
        {
            get
            {
                return pie3D.ConnectLabels;
            }

            set
            {
                pie3D.ConnectLabels = value;
            }
        }

        bool IPieChart.VerticallyAlignLabels
        {
            get
            {
                return pie3D.VerticallyAlignLabels;
            }

            set
            {
                pie3D.VerticallyAlignLabels = value;
            }
        }

        bool IPieChart.DoNotOverlapLabels
        {
            get
            {
                return pie3D.DoNotOverlapLabels;
            }

            set
            {
                pie3D.DoNotOverlapLabels = value;
            }
        }

        /// <summary>
        /// Declared without override, so it hides Control.Refresh. It runs only through a
        /// PieChart3D reference, and then it invalidates just the inner chart.
        /// </summary>
        public void Refresh()
        {
            pie3D.Invalidate();
        }
        public float InitialAngle
        {
            get
            {
                return initialAngle;
            }
            set
            {
                // Same pattern: a local copy for the getter and the value forwarded to the inner
                // chart.
                pie3D.InitialAngle = initialAngle = value;
            }
        }

        public Font TitleFont
        {
            get { return pie3D.TitleFont; }
            set { pie3D.TitleFont = value; }
        }

        public Font LabelFont
        {
            get { return pie3D.LabelFont; }
            set { pie3D.LabelFont = value; }
        }

        /// <summary>
        /// Always false here; a set is ignored.
        /// </summary>
        public bool ShowTotal
        {
            get { return false; }
            set { }
        }

        public string Title
        {
            get
            {
                return pie3D.Title;
            }
            set
            {
                pie3D.Title = value;
            }
        }

        public bool ShowLegend
        {
            get
            {
                return pie3D.ShowLegend;
            }
            set
            {
                pie3D.ShowLegend = value;
            }
        }

        public System.Drawing.Bitmap GetImage()
        {
            return pie3D.GetImage();
        }

        /// <summary>
        /// These events hide the Control events of the same name, so handlers go on the inner
        /// chart. Because that chart fills this control, it receives the mouse input.
        /// </summary>
        public event MouseEventHandler MouseUp
        {
            add
            {
                pie3D.MouseUp += value;
            }
            remove
            {
                pie3D.MouseUp -= value;
            }
        }

        public event MouseEventHandler MouseDown
        {
            add
            {
                pie3D.MouseDown += value;
            }
            remove
            {
                pie3D.MouseDown -= value;
            }
        }

        public event MouseEventHandler MouseMove
        {
            add
            {
                pie3D.MouseMove += value;
            }
            remove
            {
                pie3D.MouseMove -= value;
            }
        }

        private int alpha;
        private float normalizedDistanceFromBorder;
        private float initialAngle;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent and docked to fill, so all painting and mouse input
        /// happen on this child.
        /// </summary>
        private System.Drawing.PieChart.PieChartControl pie3D;

        /// <summary>
        /// pie3D is a child in Controls, so base.Dispose also disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the inner chart with no data arrays and the legend hidden but set to Top, then
        /// adds it to Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.pie3D = new System.Drawing.PieChart.PieChartControl();
            this.SuspendLayout();
            // 
            // pie3D
            // 
            this.pie3D.Colors = null;
            this.pie3D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pie3D.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pie3D.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
            this.pie3D.Location = new System.Drawing.Point(0, 0);
            this.pie3D.Name = "pie3D";
            this.pie3D.ShowLegend = false;
            this.pie3D.Size = new System.Drawing.Size(150, 150);
            this.pie3D.TabIndex = 0;
            this.pie3D.TextOutside = true;
            this.pie3D.Texts = null;
            this.pie3D.Title = null;
            this.pie3D.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.pie3D.ToolTips = null;
            this.pie3D.UseValues = false;
            // 
            // PieChart3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pie3D);
            this.Name = "PieChart3D";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Width, height and invalidation through the interface act on this outer control, and the
        /// docked inner chart follows its size.
        /// </summary>
        int IPieChart.Width
        {
            get => this.Width;
            set => this.Width = value;
        }

        int IPieChart.Height
        {
            get => this.Height;
            set => this.Height = value;
        }

        void IPieChart.Invalidate() => this.Invalidate();



    }
}
