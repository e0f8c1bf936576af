/*
 * Holds plain counters of items: HTML versus non-HTML, and whether hreflang is absent, has issues
 * or has none.
 */
namespace BrameVel.BL
{
    public class CountersBreakDownHRefLang
    {
        public int TotalItems { get; set; }
        public int NonHtmlItems { get; set; }
        public int HtmlItems { get; set; }
        public int NoHRefLang { get; set; }
        public int HRefLangWithIssues { get; set; }
        public int HRefLangWithoutIssues { get; set; }
    }
}
