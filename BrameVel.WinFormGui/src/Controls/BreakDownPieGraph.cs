/*
 * Draws a DistributionBreakdown as a pie chart on a PieChartViewer that fills the control.
 * SetParameters must run before any graphing, because GraphBreakDown reads the parameters
 * directly. SetDistributionBreakdown stores the breakdown and draws it at once, and GraphBreakDown
 * can be called again to redraw after display settings change. Each top item becomes a slice whose
 * colour comes from the parameters' SliceColors map, or else from a fixed palette chosen by
 * position. Each slice is labelled with a shortened name, its count and its percentage. Most
 * public properties simply forward to the viewer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Breakdown;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
	/// <summary>
	/// Makes a pie chart from a BL distirbution <see cref="BrameVel.BL.Breakdown.DistributionBreakdown{TKey, TItem}"/>.
	/// Called "BreakDownPieGraph" because "DistributionPieGraph" makes sense only for people who are already aware about its entities.
	/// </summary>
	/// <typeparam name="K">Key type of the classes of entity that ought to be placed in the breakdown</typeparam>
	/// <typeparam name="T">Class of entities that are placed in the breakdown</typeparam>
	public class BreakDownPieGraph<K, T> : UserControl
	{
		/// <summary>
		/// Gets its value in <see cref="SetDistributionBreakdown"/> and is used by the methods that graph the breakdown.
		/// </summary>
		protected DistributionBreakdown<K, T> breakDown;
		/// <summary>
		/// Gets its value in <see cref="SetParameters"/>, is used in order to build the breakdown graph.
		/// </summary>
		protected PieChartParameters<K, T> parameters;

		/// <summary>
		/// - is not set in SetParameters but is taken from the parameters' SliceColors when the graph is made.<br/>
		/// - used in <see cref="GetSliceColor"/>.<br/>
		/// - In <see cref="sliceColors"/>, colors of items are stored along with their keys.
		/// </summary>
		private Dictionary<K,UIColor> sliceColors;

		/// <summary>
		/// In order to build the breakdown graph.
		/// </summary>
		public PieChartParameters<K, T> Parameters { get { return parameters; } }

		/// <summary>
		/// This object makes the actual "graph".
		/// </summary>
		PieChartViewer zgc;

		/// <summary>
		/// Creates instance of this class.
		/// </summary>
		public BreakDownPieGraph()
		{
			InitializeComponent();
			// Must come after InitializeComponent, because zgc is only created there.
			zgc.ShowBorder = false;
		}
		
		/// <summary>
		/// Occurs when user clicks a slice of the pie.
		/// </summary>
		public event EventHandler GraphClicked
		{
			// Handlers are attached directly to the viewer's event, so the sender they receive is
			// supplied by the viewer, not by this control.
			add { zgc.GraphClicked += value; }
			remove { zgc.GraphClicked -= value; }
		}

		/// <summary>
		/// Gets or sets a boolean value that determines whether lines should be drawn between the pie sectors and their corresponding labels.
		/// </summary>
		/// <seealso cref="PieChartViewer.ConnectLabels"/>
		public bool ConnectLabels
		{
			get { return zgc.ConnectLabels; }
			set { zgc.ConnectLabels = value; }
		}
		/// <summary>
		/// Gets or sets a boolean value that determines whether pie slice labels should be left-aligned versus vertically aligned.
		/// Ignored if <see cref="DoNotOverlapLabels"/> is also set.
		/// </summary>
		/// <seealso cref="PieChartViewer.VerticallyAlignLabels"/>
		public bool VerticallyAlignLabels
		{
			get { return zgc.VerticallyAlignLabels; }
			set { zgc.VerticallyAlignLabels = value; }
		}
		/// <summary>
		/// Gets or sets a boolean value that determines whether there should be no overlap among the labels.
		/// </summary>
		/// <seealso cref="PieChartViewer.DoNotOverlapLabels"/>
		public bool DoNotOverlapLabels
		{
			get { return zgc.DoNotOverlapLabels; }
			set { zgc.DoNotOverlapLabels = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether HTML client-side hyperlinks are to be generated on the pie chart.
		/// </summary>
		/// <seealso cref="PieChartViewer.NavigateEnabled"/>
		public bool NavigateEnabled
		{
			get { return zgc.NavigateEnabled; }
			set { zgc.NavigateEnabled = value; }
		}
		/// <summary>
		/// Gets the index of the pie slice that is used to highlight a particular sector in the pie chart.
		/// </summary>
		/// <seealso cref="PieChartViewer.HighlightedPieIndex"/>
		public int HighlightedPieIndex { get { return zgc.HighlightedPieIndex; } }
		/// <summary>
		/// Gets or sets whether <see cref="PieSlice.Values"/> are translated into label text.
		/// </summary>
		/// <seealso cref="PieChartViewer.UseValues"/>
		public bool UseValues
		{
			get { return zgc.UseValues; }
			set { zgc.UseValues = value; }
		}
		/// <summary>
		/// Gets or sets a minimal distance between the pie and the turn of the view.
		/// </summary>
		/// <seealso cref="PieChartViewer.MinDistanceFromBorder"/>
		public int MinDistanceFromBorder
		{
			get { return zgc.MinDistanceFromBorder; }
			set { zgc.MinDistanceFromBorder = value; }
		}

		/// <summary>
		/// Sets the parameters of the pie chat to be made.
		/// </summary>
		/// <param name="parameters">Parameters other than <see cref="EmptyLabelFunc"/> and <see cref="OthersLabelFunc"/> cannot be null. <see cref="EmptyLabelFunc"/> and <see cref="OthersLabelFunc"/> can be null and if so they are set to default "NoValue" and "Others".</param>
		public void SetParameters(PieChartParameters<K, T> parameters)
		{
			this.parameters = parameters;
			if (this.parameters == null) throw new ArgumentNullException();
			// The defaults are written into the caller's parameters object itself, so that
			// instance is changed for anyone else holding it.
			if (this.parameters.EmptyLabelFunc == null) this.parameters.EmptyLabelFunc = () => Strings.BreakDownPieGraph_NoValue;
			if (this.parameters.OthersLabelFunc == null) this.parameters.OthersLabelFunc = () => Strings.BreakDownPieGraph_Others;
		}
		/// <summary>
		/// Gets or sets a boolean value that determines whether legend panel must be displayed along with the graph.
		/// </summary>
		public bool ShowLegend { get; set; }

		/// <summary>
		/// Gets or sets the position of the legend. <seealso cref="LegendPositionEnum"/> Ignored if you set ShowLegend = false.
		/// </summary>
		public LegendPositionEnum LegendPosition { get; set; }

		/// <summary>
		/// Sets the breakdown to be graphed.
		/// I kept it in a separate method instead of mixing it with other settings.
		/// This way, after other UI settings are set (that does not necessitates a regraph), 
		/// we will only need to call this method to regraph.
		/// </summary>
		/// <param name="breakDown">Breakdown to be graphed.</param>
		public void SetDistributionBreakdown(DistributionBreakdown<K, T> breakDown)
		{
			this.breakDown = breakDown;
			// Draws immediately, so SetParameters must already have been called.
			GraphBreakDown();
		}

		/// <summary>
		/// GraphsBreakDown, i.e., sets parameters relevant to drawing the pie chart and then constructs the pie chart. Ready for Print Screen. 
		/// </summary>
		public void GraphBreakDown()
		{	
			// Read again on every graphing, so the SliceColors of parameters set later are used.
			sliceColors = parameters.SliceColors;
			zgc.Visible = true;
			// The slices of an earlier breakdown go first, so only this one's are shown.
			zgc.Clear();
			if (parameters.TitleFunc != null)
			{
				zgc.Title = parameters.TitleFunc();
			}
			// A null or item-less breakdown adds no slices and only refreshes with the title; the
			// legend settings are not applied in this branch.
			if (breakDown == null || breakDown.AllItems.Count == 0)
			{
				// in this case we just graph a very specifically formatted empty pie chart
				zgc.Refresh();
			}
			else
			{
				zgc.ShowLegend = ShowLegend;
				zgc.LegendPosition = LegendPosition;
				// Only TopItems become slices; AllItems is used just to detect an empty breakdown.
				for (int i = 0; i < breakDown.TopItems.Count; i++)
				{
					var item = breakDown.TopItems[i];
					Color color = GetSliceColor(i, item.Key);
					double displacement = i == 0 ? 0.2 : 0.0;
					AddSlice(item, color, displacement);
				}
				zgc.Refresh();
			}
		}

		// if i = 0 it's 0.2 -otherwise 0.0

		static readonly Color[] defaultColors = new[] { Color.Blue, Color.Red, Color.Green, Color.Yellow, Color.Brown, Color.Olive,  Color.Orange, Color.Pink, Color.Purple, Color.Gray, };
		private Color GetSliceColor(int i, K key)
		{
			// A colour mapped to the key wins. Otherwise the palette cycles by index; for example
			// index 12 with 10 colours gives defaultColors[2], Green.
			if(sliceColors != null && sliceColors.ContainsKey(key)) {				
				return Helpers.ColorConverter.ToWinColor(sliceColors[key]);
			}
			return defaultColors[i % defaultColors.Length];
		}


		/// <summary>
		/// Limits used by TruncateIfNeeded: labels longer than 24 characters become 24, with "..."
		/// in the middle.
		/// </summary>
		const int maxLen = 24; const string ell = "..."; 
		/// <summary>
		/// adds slice to the pie.
		/// </summary>
		/// <param name="item">item</param>
		/// <param name="color">slice color</param>
		/// <param name="displacement">displacement from center</param>
		private void AddSlice(DistributionBreakdown<K, T>.AggregatedItem<K, T> item, Color color, double displacement)
		{
			int count = item.Count;
			// Zero or negative counts produce no slice. The caller's index still advances, so the
			// remaining slices keep their positional colours.
			if (count <= 0) return;
			decimal countPercentage = item.Percent;
			string lbl; Color txtColor; string longTxt;
			// The aggregated "others" bucket always uses the others label, ignoring its name and
			// LabelFunc.
			if (item.IsOthers)
			{
				lbl = parameters.OthersLabelFunc();
			}
			else
			{
				string itemName = item.Name;
				// LabelFunc, when set, overrides item.Name. The text is then shortened, and a null
				// or empty result falls back to the empty label.
				if (parameters.LabelFunc != null) itemName = parameters.LabelFunc(item.Key);
				lbl = TruncateIfNeeded(itemName);
				if (String.IsNullOrEmpty(lbl)) lbl = parameters.EmptyLabelFunc();
			}

			txtColor = Color.White;	// this is color of text carried by slices	
			// The "0.#%" format multiplies by 100, so a Percent of 0.256 with count 40 and label
			// "Home" gives "Home 40 (25.6%)". The current culture picks the decimal separator.
			longTxt = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} {1} ({2:0.#%})", lbl, count, countPercentage);

			// actually adds the slice
			zgc.AddPieSlice(count, color, longTxt);
		}

		/// <summary>
		/// Truncates lbl text if too long (longer than 24 chars). 
		/// Keeps the first (24 - 3) / 2 chars, then "...", then the remaining last chars, 24 in total.
		/// </summary>
		/// <param name="lbl">text to be considered to be truncatred</param>
		/// <returns>truncated result</returns>
		private string TruncateIfNeeded(string lbl)
		{
			if (lbl != null && lbl.Length > maxLen)
			{
				// For a 30-character label: (24-3)/2 = 10 head characters, then the tail starts at
				// 30-10-1 = 19 and gives 11 characters, so 10+3+11 = 24 in total.
				return lbl.Substring(0, (maxLen - ell.Length) / 2) + ell + lbl.Substring(lbl.Length - (maxLen - ell.Length) / 2 - 1);
			}
			return lbl;
		}



		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// zgc is not held in components; base.Dispose disposes it as a child control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// zgc is docked to Fill, so it covers the whole 200x160 control and resizes with it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.zgc = new PieChartViewer();
			this.SuspendLayout();
			// 
			// zgc
			// 
			this.zgc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zgc.Location = new System.Drawing.Point(0, 0);
			this.zgc.Name = "zgc";
			this.zgc.Size = new System.Drawing.Size(200, 160);
			this.zgc.TabIndex = 0;
			// 
			// BreakDownPieGraph
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.zgc);
			this.Name = "BreakDownPieGraph";
			this.Size = new System.Drawing.Size(200, 160);
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components = null;
		#endregion

	}
}
