/*
 * Draws a pie chart of a distribution breakdown in a docked PieChartViewer, with titles and labels
 * taken from a parameters object. SetParameters must run before any graphing, because drawing
 * reads the parameters without a null check. A breakdown arrives through SetDistributionBreakdown,
 * or through TakeDistributionBreakdown in the links subclass, and is then redrawn by
 * GraphBreakDown, which clears the viewer and adds one slice per top item through AddSlice. Clicks
 * on the viewer are raised again as GraphClicked, and hover feedback appears only while that event
 * has handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Breakdown;
using model = BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls {
    /// <summary>
    /// The label functions are called each time the chart is drawn, not when they are assigned, so
    /// a function's current result is what appears.
    /// </summary>
    public class PieChartParameters<K,T> {
        public Func<string> TitleFunc { get; set; }

        public Func<string> EmptyLabelFunc { get; set; }

        public Func<string> OthersLabelFunc { get; set; }

        public Func<K, string> LabelFunc { get; set; }
    }

    public class PieChartParametersLinks<K> : PieChartParameters<K,model.Links.LinkDescriptor> {
        /// <summary>
        /// Builds the breakdown from a LinkFinder; TakeDistributionBreakdown in
        /// BreakDownPieGraphTLinks calls it before redrawing.
        /// </summary>
        public Func<BrameVel.BL.Links.LinkFinder, DistributionBreakdown<K,model.Links.LinkDescriptor>> BreakDownFunc {
            get;
            set;
        }
    }

    public class BreakDownPieGraph<K,T> : UserControl {
        /// <summary>
        /// Labels longer than this many characters are shortened by TruncateIfNeeded to exactly
        /// this length.
        /// </summary>
        const int maxLen = 24;
        const string ell = "...";
        protected DistributionBreakdown<K, T> breakDown;
        /// <summary>
        /// Slices take colours by index modulo the array length, so with ten colours the eleventh
        /// slice reuses blue.
        /// </summary>
        static Color[] colors = new Color[] {
            Color.Blue, Color.Red, Color.Green, Color.Yellow, Color.Brown, Color.Olive, Color.Orange, Color.Pink, Color.Purple, Color.Gray
        };
        protected PieChartParameters<K, T> parameters;
        private System.ComponentModel.IContainer components;
        private PieChartViewer zgc;

        /// <summary>
        /// The border starts fixed; leaving the viewer with GraphClicked handlers attached removes
        /// it, and hovering brings it back.
        /// </summary>
        public BreakDownPieGraph() {
            InitializeComponent();
            BorderStyle = BorderStyle.FixedSingle;
        }

        public bool ConnectLabels {            
            get {
                return zgc.ConnectLabels;
            }
            set {
                zgc.ConnectLabels = value;
            }
        }
        public bool VerticallyAlignLabels {
            get {
                return zgc.VerticallyAlignLabels;
            }
            set {
                zgc.VerticallyAlignLabels = value;
            }
        }
        public bool DoNotOverlapLabels {
            get {
                return zgc.DoNotOverlapLabels;
            }
            set {
                zgc.DoNotOverlapLabels = value;
            }
        }
        public bool UseValues {
            get {
                return zgc.UseValues;
            }
            set {
                zgc.UseValues = value;
            }
        }
        public int MinDistanceFromBorder {
            get {
                return zgc.MinDistanceFromBorder;
            }
            set {
                zgc.MinDistanceFromBorder = value;
            }
        }

        /// <summary>
        /// The field is assigned before the null test, so a null argument throws and also leaves
        /// the control without parameters. Missing empty and others label functions are filled in
        /// on the caller's own object.
        /// </summary>
        public void SetParameters(PieChartParameters<K, T> parameters) {
            this.parameters = parameters;
            if (this.parameters == null) { throw new ArgumentNullException(); }

            if (this.parameters.EmptyLabelFunc == null) {
                this.parameters.EmptyLabelFunc = () => Resources.Strings.BreakDownPieGraph_NoValue;
            }
            if (this.parameters.OthersLabelFunc == null) {
                this.parameters.OthersLabelFunc = () => Resources.Strings.BreakDownPieGraph_Others;
            }
        }
        public bool ShowLegend { get; set; }

        void BreakDownPieGraph_Click(object sender, EventArgs e) {
            OnGraphClicked(e);
        }

        private void BreakDownPieGraph_MouseHover(object sender, EventArgs e) {
            // Without GraphClicked handlers the cursor and border stay as they are, so the chart
            // does not look clickable.
            if (!AreThereClicksSubscribers()) { return; }
            Cursor = Cursors.Hand;
            BorderStyle = BorderStyle.FixedSingle;
        }

        private void BreakDownPieGraph_MouseLeave(object sender, EventArgs e) {
            if (!AreThereClicksSubscribers()) { return; }
            Cursor = Cursors.Default;
            BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// The delegate is copied to a local first, and the result is true when at least one
        /// handler is attached.
        /// </summary>
        private bool AreThereClicksSubscribers() {
            var handler = GraphClicked;
            return !(handler == null);
        }

        public event EventHandler GraphClicked;
        private void OnGraphClicked(EventArgs e) {
            var handler = GraphClicked;
            if (handler != null) handler(this, e);            
        }
        #region Methods

        public void SetDistributionBreakdown(DistributionBreakdown<K,T> breakDown) {
            this.breakDown = breakDown;
            GraphBreakDown();
        }

        /// <summary>
        /// An empty or null breakdown still clears the old slices and sets the title, then
        /// refreshes, leaving a chart with no slices.
        /// </summary>
        public void GraphBreakDown() {
            this.zgc.Visible = true;
            // The slices of an earlier breakdown go first, so only this one's are shown.
            zgc.Clear();
            if(parameters.TitleFunc != null) {
                zgc.Title = parameters.TitleFunc();
            }                

            if (breakDown == null || breakDown.AllItems.Count == 0) {                
                zgc.Refresh();
                return;
            }
            zgc.ShowLegend = ShowLegend;
            zgc.LegendPosition = LegendPositionEnum.Bottom;            
            // Slices come only from TopItems, while the emptiness test above uses AllItems.
            for (int i = 0; i < breakDown.TopItems.Count; i++) {
                var item = breakDown.TopItems[i];
                var color = colors[i%colors.Length];
                var displacement = (i == 0) ? 0.2 : 0;
                AddSlice(item, color, displacement);
            }
            zgc.Refresh();
        }

        /// <summary>
        /// Items with a zero or negative count add no slice. The others item uses OthersLabelFunc;
        /// any other item uses LabelFunc of its key, or its name when LabelFunc is null, truncated,
        /// with EmptyLabelFunc taking over when that gives null or empty text.
        /// </summary>
        private void AddSlice(DistributionBreakdown<K, T>.AggregatedItem<K, T> item, Color color,double displacement) {
            var count = item.Count;
            if (count <= 0) {
                return;
            }
            var perc = item.Percent;
            string key;
            if(item.IsOthers) {
                key = parameters.OthersLabelFunc();
            } else {
                var name = item.Name;
                if(parameters.LabelFunc != null) {
                    name = parameters.LabelFunc(item.Key);
                }
                key = TruncateIfNeeded(name);
                if (string.IsNullOrEmpty(key)) {
                    key = parameters.EmptyLabelFunc();                    
                }
            }
            var legendKeyColor = Color.White;
            
            // With key "pages", count 5 and percent 0.125, the label reads "pages 5 (12.5%)",
            // using the current culture's decimal separator.
            var labelText = string.Format(System.Globalization.CultureInfo.CurrentCulture,"{0} {1} ({2:0.#%})",key, count, perc);                
                
            zgc.AddPieSlice(count,color,labelText);                
        }

        

        /// <summary>
        /// halfLen is (24 - 3) / 2 = 10, so a 30-character label becomes its first 10 characters,
        /// the ellipsis and its last 11 characters: 24 in all. Null or short labels are returned
        /// unchanged.
        /// </summary>
        private string TruncateIfNeeded(string lbl) {
            if (lbl != null && lbl.Length > maxLen) {
                int halfLen = (maxLen - ell.Length) / 2;
                return lbl.Substring(0, halfLen) + ell + lbl.Substring(lbl.Length - halfLen - 1);
            }
            return lbl;
        }
        #endregion Methods

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The viewer's click and hover events are wired here to the handlers above, which is how
        /// GraphClicked and the hover feedback reach the viewer's surface.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            zgc = new PieChartViewer();
            SuspendLayout();
            zgc.Dock = DockStyle.Fill;
            zgc.Location = new Point(0, 0);
            zgc.Name = "zgc";
            zgc.Size = new Size(200, 160);
            zgc.TabIndex = 0;
            zgc.Click += BreakDownPieGraph_Click;
            zgc.MouseHover += BreakDownPieGraph_MouseHover;
            zgc.MouseLeave += BreakDownPieGraph_MouseLeave;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(zgc);
            Name = "BreakDownPieGraph";
            Size = new Size(200, 160);
            ResumeLayout(false);
        }
    }

    public class BreakDownPieGraphTLinks<K>: BreakDownPieGraph<K,model.Links.LinkDescriptor> {
        /// <summary>
        /// Throws InvalidCastException when SetParameters received a plain PieChartParameters
        /// rather than a PieChartParametersLinks of the same key type.
        /// </summary>
        public void TakeDistributionBreakdown(BrameVel.BL.Links.LinkFinder linkFinder) {
            breakDown = ((PieChartParametersLinks<K>)parameters).BreakDownFunc(linkFinder);
            GraphBreakDown();
        }
    }

    public class BreakDownPieGraphStringLinks : BreakDownPieGraphTLinks<string> {
    }

    public class BreakDownPieGraphBoolLinks : BreakDownPieGraphTLinks<bool> {
    }

    public class BreakDownPieGraphStringImages : BreakDownPieGraph<String, BrameVel.BL.Descriptors.ImgDescriptor> {
    }

    public class BreakDownPieGraphBoolImages : BreakDownPieGraph<bool, BrameVel.BL.Descriptors.ImgDescriptor> {
    }
}
