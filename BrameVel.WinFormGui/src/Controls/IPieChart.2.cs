/*
 * Declares a pie chart control. Slices are added one at a time with a value, color and label, and
 * Clear removes them. Title, legend, label layout, starting angle, border and slice height are
 * configurable, and GetImage renders the chart to a Bitmap. Mouse events, size, cursor and tooltip
 * let callers treat it as a control.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.PieChart;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls
{
    #region interface

    public interface IPieChart
    {
        void AddPieSlice(float value, Color color, string label);
        Font TitleFont { get; set;}
        Font LabelFont { get; set;}
        bool ShowTotal { get; set;}
        string Title { get; set;}
        LegendPositionEnum LegendPosition { get; set;}
        bool ShowLegend { get; set;}
        Bitmap GetImage();
        int MinDistanceFromBorder { get; set;}
        float NormalizedDistanceFromBorder { get; set;}
        bool ConnectLabels { get; set;}
        bool VerticallyAlignLabels { get; set;}
        bool DoNotOverlapLabels { get; set;}
        bool UseValues { get; set;}
        float InitialAngle { get; set;}
        void Clear();
        void Refresh();
        string ToolTip { get; set;}
        Cursor Cursor { get; set;}
        int Width { get; set;}
        int Height { get; set;}
        Color BorderColor { set;}
        float SliceRelativeHeight { set;}
        void Invalidate();

        event MouseEventHandler MouseUp;
        event MouseEventHandler MouseDown;
        event MouseEventHandler MouseMove;
    }

    #endregion
}
