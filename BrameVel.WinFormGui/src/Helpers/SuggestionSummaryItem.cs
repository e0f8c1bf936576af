/*
 * Wraps a suggestion tab page with its count, its share of valid pages and its alert level, and
 * draws a 16-pixel pie icon for that share. Setting the percentage renders the pie in the alert
 * colour and appends it to the parent TabControl's image list as the tab's icon, so the alert
 * level and tab page must already be set. The builder unwraps a Windows Forms tab adapter and
 * creates the item.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL;
using System.Drawing;

namespace BrameVel.WinFormGui.Helpers
{
  /// <summary>
  /// Represents an item displayed in summary suggestions of a page
  /// </summary>
  public class SuggestionSummaryItem : ISuggestionSummaryItem
  {
    Bitmap bmp;


    /// <summary>
    /// Initializes a new instance of the <see cref="SuggestionSummaryItem"/> class.
    /// </summary>
    /// <param name="tabPage">The tab page.</param>
    /// <param name="count">The count.</param>
    /// <param name="totValidPages">The tot valid pages.</param>
    /// <param name="alertLevel">The tab page alert level.</param>
    public SuggestionSummaryItem(TabPage tabPage, int count, int totValidPages, EnumAlertLevel alertLevel)
    {
      // TabPage and AlertLevel are assigned before Percentage because the Percentage setter reads
      // both.
      decimal perc = SuggestionsHelper.GetPerc(count, totValidPages);

      TabPage = tabPage;
      AlertLevel = alertLevel;
      Percentage = perc;
      Count = count;
      TotValidPages = totValidPages;
    }

    public string Description
    {
      get { return TabPage.Text; }
    }
    public int Count { get; private set; }
    public int TotValidPages { get; private set; }

    public TabPage TabPage { get; private set; }

    public EnumAlertLevel AlertLevel { get; private set; }

    decimal perc;
    public decimal Percentage
    {
      get { return perc; }
      // Every set adds a new image to the list and points the tab at the last index; a tab not yet
      // inside a TabControl gets only the bitmap.
      private set
      {
        this.perc = value;

        int diameter = 16;

        // The pie treats the value as a fraction of one: 0.25 fills a quarter of the circle, and
        // the rest stays light gray.
        float val1 = (float)perc;
        float val2 = 1 - val1;
        Brush brush;
        if (AlertLevel == EnumAlertLevel.Critical)
          brush = System.Drawing.Brushes.Red;
        else if (AlertLevel == EnumAlertLevel.Medium)
          brush = System.Drawing.Brushes.Yellow;
        else
          brush = System.Drawing.Brushes.LightBlue;

        bmp = CreatePieImage(diameter, val1, val2, brush);

        if (this.TabPage != null)
        {
          TabControl parentCtrl = this.TabPage.Parent as TabControl;

          if (parentCtrl != null)
          {
            if (parentCtrl.ImageList == null)
              parentCtrl.ImageList = new ImageList();
            var imgList = parentCtrl.ImageList;
            imgList.Images.Add(bmp);

            this.TabPage.ImageIndex = imgList.Images.Count - 1;
          }
        }
      }

    }

    public Bitmap Bitmap
    {
      get
      {
        return bmp;
      }
    }

    static Bitmap CreatePieImage(Int32 diameter, float val1, float val2, Brush brush)
    {
      //Compute percentage via val1/val2
      float total = val1 + val2;
      // val1 and val2 always sum to one here, so the sweep is val1 times 360: 0.25 gives 90
      // degrees, filled clockwise from 270 (the top, since y grows downward) to 0 (the right).
      float sweepAngle = (total == 0) ? 0 : (val1 / total) * 360;

      float radius = diameter / 2f;
      PointF center = new System.Drawing.PointF(radius, radius);
      PointF center2 = PointOnCircle(radius, 360 - sweepAngle, center);
      
      var bmp = new Bitmap(diameter, diameter);

      Rectangle r = new Rectangle(0, 0, diameter, diameter);
      using (var gr = System.Drawing.Graphics.FromImage(bmp))
      {
        gr.FillPie(Brushes.LightGray, r, 0, 360);
        gr.FillPie(brush, r, 360 - sweepAngle, sweepAngle);

        //border
        gr.DrawEllipse(Pens.Black, 0, 0, diameter-1, diameter-1);

        // These two lines bound the coloured wedge, one from the centre to the right edge at 0
        // degrees and one to the wedge's start; with radius 8 and a 90-degree sweep, that start
        // point is (8, 0).
        gr.DrawLine(Pens.Black, radius, radius, diameter, radius);
        gr.DrawLine(Pens.Black, center, center2);
      }
      return bmp;
    }
    static PointF PointOnCircle(float radius, float angleInDegrees, PointF origin)
    {
      // Convert from degrees to radians via multiplication by PI/180        
      float x = (float)(radius * Math.Cos(angleInDegrees * Math.PI / 180f)) + origin.X;
      float y = (float)(radius * Math.Sin(angleInDegrees * Math.PI / 180f)) + origin.Y;

      return new PointF(x, y);
    }
  }
  public class SuggestionSummaryItemBuilderWinForms : ISuggestionSummaryItemBuilder
  {
    public ISuggestionSummaryItem Create(ITabPageAdapter tabPageWrapper, int count, int totValidPages, EnumAlertLevel alertLevel)
    {
      // Any adapter other than TabPageAdapterWinForms makes this cast throw InvalidCastException.
      TabPage tabPage = ((TabPageAdapterWinForms)tabPageWrapper).Tab;
      return new SuggestionSummaryItem(tabPage, count, totValidPages, alertLevel);
    }

  }
}
