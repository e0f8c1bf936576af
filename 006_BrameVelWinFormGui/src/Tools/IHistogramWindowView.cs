/*
 * Contract for a histogram window that draws buckets of crawled pages and shows the element count,
 * mean and median as separate values, with a visibility check.
 */
using System.Windows.Forms;
using BrameVel.BL.Histogram;
using BrameVel.BL.NumericCharts;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Tools
{
    public interface IHistogramWindowView
    {
        bool IsToolVisible();

        void DisplayGraph(HistoBucketCollection<CrawledPage> histoBucketCollection);

        void DisplayElementsMean(double mean);

        void DisplayElementsMedian(double median);

        void DisplayElementsCount(int elCount);
    }
}
