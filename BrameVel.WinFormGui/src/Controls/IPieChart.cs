/*
 * Pie chart contract. Slices are appended with AddPieSlice as a value, colour and label, and Clear
 * removes them. Title, legend, label layout and border are set through properties, and GetImage
 * returns the chart as a Bitmap. Mouse events and GraphClicked, together with HighlightedPieIndex
 * and NavigateEnabled, let the owner react to the pointer on a slice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public interface IPieChart
    {
        void AddPieSlice(Single value, Color color, String label);

        Font TitleFont { get; set; }
        Font LabelFont { get; set; }

        Boolean ShowTotal { get; set; }

        String Title { get; set; }

        LegendPositionEnum LegendPosition { get; set; }

        Boolean ShowLegend { get; set; }

        Bitmap GetImage();

        Int32 MinDistanceFromBorder { get; set; }
        Single NormalizedDistanceFromBorder { get; set; }
        Boolean ConnectLabels { get; set; }
        Boolean VerticallyAlignLabels { get; set; }
        Boolean DoNotOverlapLabels { get; set; }
        Boolean UseValues { get; set; }
        Single InitialAngle { get; set; }

        void Clear();

        void Refresh();

        String ToolTip { get; set; }

        Cursor Cursor { get; set; }

        int Width { get; set; }

        int Height { get; set; }

        DockStyle Dock { get; set; }

        Point Location { get; set; }

        String Name { get; set; }

        Size Size { get; set; }

        int TabIndex { get; set; }

        int HighlightedPieIndex { get; }

        Boolean NavigateEnabled { get; set; }

        /// <summary>
        /// ShowBorder, BorderColor and SliceRelativeHeight are write-only here, so callers cannot
        /// read back what they set.
        /// </summary>
        Boolean ShowBorder { set; }

        Color BorderColor { set; }

        Single SliceRelativeHeight { set; }

        void Invalidate();

        event MouseEventHandler MouseUp;

        event MouseEventHandler MouseDown;

        event MouseEventHandler MouseMove;

        event EventHandler GraphClicked;
    }

    /// <summary>
    /// Values take C# default numbering, from Top 0 through Right 3.
    /// </summary>
    public enum LegendPositionEnum
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
