/*
 * Plain holder of six settable hreflang counts; callers set every value and no totals are checked
 * here.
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
