/*
 * Holds plain counters of crawled items: total, noindex, HTML versus non-HTML, and canonical
 * versus non-canonical.
 */
namespace BrameVel.BL
{
    public class CountersBreakDown
    {
        public int TotalItems { get; set; }
        public int NoIndexItems { get; set; }
        public int HtmlItems { get; set; }
        public int NonHtmlItems { get; set; }
        public int CanonicalItems { get; set; }
        public int NonCanonicalItems { get; set; }
    }
}
