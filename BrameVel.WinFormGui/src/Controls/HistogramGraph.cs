/*
 * Shows a histogram as a ZedGraph bar chart, with one bar per bucket whose height is that bucket's
 * item count, and reports clicks on bars. DisplayData rebuilds the pane from a
 * HistoBucketCollection and then repaints it. The click handler finds the bar under the cursor,
 * stores its point index in lastIndexClicked and raises BucketClicked, so subscribers should read
 * LastIndexClicked inside their handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Histogram;
using ZedGraph;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.WinFormGui.Controls
{
    public partial class HistogramGraph : UserControl
    {
        /// <summary>
        /// Stays -1 until the first bar is clicked, and is not reset when new data is displayed.
        /// </summary>
        private int lastIndexClicked = -1;

        public HistogramGraph()
        {
            InitializeComponent();
            zedGraphControl.MouseClick += zedGraphControl_MouseClick;
        }

        void zedGraphControl_MouseClick(object sender, MouseEventArgs e)
        {
            object nearestObject;
            int index;

            using (Graphics g = this.CreateGraphics())
                zedGraphControl.GraphPane.FindNearestObject(new PointF(e.X, e.Y), g, out nearestObject, out index);

            // Only an exact BarItem hit counts; clicks on the axes, the title or empty space are
            // ignored. index is the point's position in the bar series, which matches the bucket's
            // position in Buckets.
            if (null != nearestObject && nearestObject.GetType() == typeof(BarItem))
            {
                this.lastIndexClicked = index;
                this.OnBucketClicked(EventArgs.Empty);
            }
        }

        public event EventHandler BucketClicked;

        private void OnBucketClicked(EventArgs e)
        {
            EventHandler handler = this.BucketClicked;
            if (handler != null)
                handler(this, e);
        }

        public int LastIndexClicked { get { return this.lastIndexClicked; } }
      
        static Color[] colors = new Color[] { Color.Red, Color.Blue, Color.Green, Color.DarkGoldenrod, Color.DarkCyan, Color.LightGreen, Color.Orange, Color.Cyan, Color.LightSeaGreen, Color.Gray };

        public void DisplayData<T>(HistoBucketCollection<T> bucketCollection)
        {
            this.CreateGraph<T>(zedGraphControl, bucketCollection);
            zedGraphControl.Invalidate();
        }

        private void CreateGraph<T>(ZedGraphControl zgc, HistoBucketCollection<T> bucketCollection)
        {
            GraphPane myPane = zgc.GraphPane;
            zgc.ZoomOutAll(myPane);
            zgc.IsZoomOnMouseCenter = true;
            // Clearing the old curves and text objects first keeps repeated calls from stacking
            // bars and bar labels; a null collection leaves the pane empty.
            myPane.CurveList.Clear();
            myPane.GraphObjList.Clear();

            if (null == bucketCollection) 
                return;

            myPane.Title.Text = bucketCollection.Title?.Invoke();

            myPane.Title.IsVisible = true;
            myPane.Title.FontSpec.Size = 32f;

            // Supprimer les titres des axes
            myPane.XAxis.Title.IsVisible = false;
            myPane.YAxis.Title.IsVisible = false;

            HistoBucket<T>[] buckets = bucketCollection.Buckets;

            List<string> labelsList = new List<string>();
            foreach (HistoBucket<T> bucket in buckets)
                labelsList.Add(bucket.Name);

            string[] labels = labelsList.ToArray();


            PointPairList barPoints = new PointPairList();
            foreach (HistoBucket<T> bucket in buckets)
                barPoints.Add(new PointPair(0, bucket.List.Count, barPoints.Count, bucket.Name));

            BarItem bar = myPane.AddBar("Multi-Colored Bars", barPoints, Color.White);

            bar.Bar.Fill = new Fill(colors);

            bar.Bar.Fill.Type = FillType.GradientByColorValue;
            bar.Bar.Fill.RangeMin = 0;
            // Z values from 0 to 4 span the whole color list, so buckets at index 4 and beyond
            // fall outside this range.
            bar.Bar.Fill.RangeMax = 4;

            myPane.XAxis.MajorTic.IsBetweenLabels = true;
            myPane.XAxis.Scale.IsPreventLabelOverlap = false;
            // With more than 16 buckets, the labels are turned vertical to fit.
            if (buckets.Length > 16)
            {
                myPane.XAxis.Scale.FontSpec.Angle = 90;
            }
            else
            {
                myPane.XAxis.Scale.FontSpec.Angle = 0;
            }
            myPane.XAxis.Scale.FontSpec.Size = 24;
            myPane.YAxis.Scale.FontSpec.Size = 24; // Nombre du tableau Y
            myPane.XAxis.Scale.Align = AlignP.Inside;
            myPane.XAxis.Scale.AlignH = AlignH.Center;
            myPane.XAxis.Scale.TextLabels = labels;
            myPane.XAxis.Type = AxisType.Text;
            myPane.XAxis.MinSpace = 50;

            // Background
            myPane.Chart.Fill = new Fill(Color.White, Color.SteelBlue, 45.0f);


            myPane.Legend.IsVisible = false;

            // Adjust the scales
            zgc.AxisChange();

            // This runs after AxisChange so the labels sit on the final scale. "f0" prints each
            // count with no decimals.
            BarItem.CreateBarLabels(myPane, false, "f0");
        }
    }
}
