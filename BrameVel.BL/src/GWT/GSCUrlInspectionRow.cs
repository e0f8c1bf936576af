/*
 * A plain property bag for one URL inspection result, with no logic or validation. Most fields are
 * strings. LastCrawlTime is typed as object, so readers must check its actual type before using
 * it.
 */
using Google.Apis.SearchConsole.v1;
using Google.Apis.SearchConsole.v1.Data;

namespace BrameVel.BL.GWT
{
    public class GSCUrlInspectionRow
    {
        public string Url { get; set; }
        public string Verdict { get; set; }
        public string CoverageState { get; set; }
        public string IndexingState { get; set; }
        public object LastCrawlTime { get; set; }
        public string UserCanonical { get; set; }
        public string GoogleCanonical { get; set; }
        public string CrawledAs { get; set; }
        public string MobileUsability { get; set; }
        public string MobileUsabilityIssues { get; set; }
        public string AmpVerdict { get; set; }
        public string AmpIssues { get; set; }
        public string RichResults { get; set; }
        public string RichResultsTypes { get; set; }
        public string RichResultsMessages { get; set; }
        public string PageFetchState { get; set; }
        /// <summary>
        /// A string property, independent of the other fields. Nothing here keeps it consistent
        /// with them.
        /// </summary>
        public string Json { get; set; }
    }
}
