/*
 * Holds one import's kept URLs, its count of dropped duplicates and, for CSV input, the URL
 * column.
 */
using System.Collections.Generic;

namespace BrameVel.BL.UrlImport
{
    public class UrlListResult
    {
        public List<UrlDescriptor> UrlList { get; set; }

        public int DiscardedDupes { get; set; }
        public int UrlColumnIndex { get; set; }
    }
}
