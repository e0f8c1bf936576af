/*
 * Groups fifteen GSC URL inspection grid columns, each a WinForms DataGridViewColumn. They cover
 * verdict, coverage, indexing and page fetch states, last crawl time, user and Google canonicals,
 * and crawled-as. They also cover mobile usability, AMP and rich results, with their issues, types
 * and messages.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GSCUrlInspection
{
    public interface IGSCUrlInspectionColumnGroupW
    {
        DataGridViewColumn Verdict { get; }
        DataGridViewColumn CoverageState { get; }
        DataGridViewColumn IndexingState { get; }
        DataGridViewColumn LastCrawlTime { get; }
        DataGridViewColumn PageFetchState { get; }
        DataGridViewColumn UserCanonical { get; }
        DataGridViewColumn GoogleCanonical { get; }
        DataGridViewColumn CrawledAs { get; }
        DataGridViewColumn MobileUsability { get; }
        DataGridViewColumn MobileUsabilityIssues { get; }
        DataGridViewColumn AmpVerdict { get; }
        DataGridViewColumn AmpIssues { get; }
        DataGridViewColumn RichResults { get; }
        DataGridViewColumn RichResultsTypes { get; }
        DataGridViewColumn RichResultsMessages { get; }
    }
}
