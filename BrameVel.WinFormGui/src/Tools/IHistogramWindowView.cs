/*
 * Draws a bucket collection of crawled pages and shows its mean and median as doubles and its
 * element count as an int; ClearAll empties the view.
 */
using BrameVel.BL.Histogram;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Tools
{
    public interface IHistogramWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        bool IsToolVisible();
        void DisplayGraph(HistoBucketCollection<CrawledPage> histoBucketCollection);
        void DisplayElementsMean(double mean);
        void DisplayElementsMedian(double median);
        void DisplayElementsCount(int elCount);
        void ClearAll();
    }
}
