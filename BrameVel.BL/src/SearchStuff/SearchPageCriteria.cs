/*
 * Describes a text search over crawled pages: the text to find, which page fields to look in and
 * whether case matters. ToString starts from a localized mask holding the search text. It then
 * appends one comma-separated localized label per enabled option, in a fixed order.
 */
using System.Globalization;
using System.Linq;
using System.Text;

namespace BrameVel.BL.SearchStuff
{
    public class SearchPageCriteria
    {
        public string FindWhat { get; set; }
        public bool InUrl { get; set; }
        public bool InTitle { get; set; }
        public bool InDescription { get; set; }
        public bool InHtml { get; set; }
        public bool InPageText { get; set; }
        public bool MatchCase { get; set; }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A null FindWhat is formatted as an empty string.
            sb.AppendFormat(CultureInfo.InvariantCulture, BLStrings.SearchPageCriteria_ToStringMask, FindWhat ?? string.Empty);
            if (MatchCase)
                sb.Append(", " + BLStrings.SearchPageCriteria_MatchCase);
            if (InUrl)
                sb.Append(", " + BLStrings.SearchPageCriteria_InUrl);
            if (InTitle)
                sb.Append(", " + BLStrings.SearchPageCriteria_InTitle);
            if (InDescription)
                sb.Append(", " + BLStrings.SearchPageCriteria_InDescription);
            if (InHtml)
                sb.Append(", " + BLStrings.SearchPageCriteria_InHtml);
            if (InPageText)
                sb.Append(", " + BLStrings.SearchPageCriteria_InPageText);
            return sb.ToString();
        }
    }
}
