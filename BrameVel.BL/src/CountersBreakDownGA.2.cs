/*
 * Holds plain counters of items: total, HTML versus non-HTML, truncated and empty.
 */
namespace BrameVel.BL
{
    public class CountersBreakDownGA
    {
        public int TotalItems { get; set; }
        public int HtmlItems { get; set; }
        public int NonHtmlItems { get; set; }
        public int TruncatedItems { get; set; }
        public int EmptyItems { get; set; }
    }
}
