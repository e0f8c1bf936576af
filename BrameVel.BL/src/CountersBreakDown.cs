/*
 * Plain holder of six settable page counts; it computes nothing, and nothing here keeps the pairs
 * summing to TotalItems.
 */
using BrameVel.Spider.DB.Entities;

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
