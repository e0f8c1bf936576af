/*
 * Output of one URL import: the distinct URLs, how many duplicates were dropped, and which CSV
 * column was read.
 */
namespace BrameVel.BL.UrlImport {
    using System.Collections.Generic;

    public class UrlListResult {
        public List<UrlDescriptor> UrlList { get; set; }

        public int DiscardedDupes { get; set; }

        /// <summary>
        /// Set only by the CSV path; results from plain text leave it at 0.
        /// </summary>
        public int UrlColumnIndex { get; set; }
    }
}
