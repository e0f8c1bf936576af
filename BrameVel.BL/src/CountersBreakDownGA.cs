/*
 * Plain holder of five settable counts; callers fill it and nothing checks they are consistent.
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
