/*
 * Merges a freshly imported URL list into a running list and reports the duplicates, along with
 * per-host and per-domain counts. The dictionaries passed in are updated in place and carry state
 * between calls, so the caller must reuse the same instances across merges for duplicate detection
 * and counts to build up.
 */
namespace BrameVel.BL.UrlImport {
    using System.Collections.Generic;
    using Spider.Helper;

    public class UrlsMergeResults {
        public List<UrlDescriptor> MergedList { get; private set; }

        /// <summary>
        /// Amount of Urls to be added.
        /// </summary>
        /// <remarks>Might be other than MergedList.Count if there are duplicated urls.</remarks>
        public int TotalUrlsInNewList { get; private set; }

        /// <summary>
        /// Amount of unique non-dupe Urls.
        /// </summary>
        public int UniqueUrlsInNewList { get; private set; }

        /// <summary>
        /// Amount of Urls that were is the added list and already exist
        ///  in the merged one and so where discarded.
        /// </summary>
        public int DuplicateDiscardedUrls { get; private set; }

        /// <summary>
        /// Built from the whole host dictionary, so the counts include URLs from earlier merges,
        /// sorted by host name.
        /// </summary>
        public List<NameCounter> HostsList { get; private set; }

        public List<NameCounter> DomainsList { get; private set; }

        private UrlsMergeResults() {
        }

        /// <summary>
        /// The previous list is copied in without any checks; its URLs are found as duplicates only
        /// if their keys are already in dicUrls.
        /// </summary>
        public static UrlsMergeResults MergeLists(UrlListResult uriListResult, IEnumerable<UrlDescriptor> prevList, Dictionary<string, UrlDescriptor> dicUrls, Dictionary<string, NameCounter> dicHosts, Dictionary<string, NameCounter> dicDomains) {
            var newList = uriListResult.UrlList;
            var result = new UrlsMergeResults();
            result.TotalUrlsInNewList = newList.Count;
            var dupeCount = 0;
            var fullList = new List<UrlDescriptor>();
            if (prevList != null) {
                fullList.AddRange(prevList);
            }

            foreach (var uriDescriptor in newList) {
                var urlKey = uriDescriptor.FullString;
                // dicUrls is updated inside the loop, so repeats within the new list itself are
                // also counted. Example: new list [a, a, b] with an empty dictionary adds a and b,
                // so dupeCount is 1 and UniqueUrlsInNewList is 2.
                if (!dicUrls.ContainsKey(urlKey)) {
                    fullList.Add(uriDescriptor);
                    dicUrls[urlKey] = uriDescriptor;
                } else {
                    dupeCount++;
                }

                // Host and domain counts are raised for every new URL, duplicates included, so
                // they count occurrences rather than distinct URLs.
                var hostKey = uriDescriptor.Url.Host;
                if (!dicHosts.ContainsKey(hostKey)) {
                    dicHosts[hostKey] = new NameCounter() { Name = hostKey, Count = 1 };
                } else {
                    dicHosts[hostKey].Count += 1;
                }

                var domainKey = LinkHelper.GetDomainFromUri(uriDescriptor.Url);
                if (!dicDomains.ContainsKey(domainKey)) {
                    dicDomains[domainKey] = new NameCounter() { Name = domainKey, Count = 1 };
                } else {
                    dicDomains[domainKey].Count += 1;
                }
            }

            {
                var hostsList = new List<NameCounter>();
                hostsList.AddRange(dicHosts.Values);
                // Names are ordered with string.CompareTo, a culture-sensitive comparison, not an
                // ordinal one.
                hostsList.Sort((x, y) => x.Name.CompareTo(y.Name));

                // domain list
                var extHostList = new List<NameCounter>();
                extHostList.AddRange(dicDomains.Values);
                extHostList.Sort((x, y) => x.Name.CompareTo(y.Name));

                result.HostsList = hostsList;
                result.DomainsList = extHostList;
                result.MergedList = fullList;
                result.DuplicateDiscardedUrls = dupeCount;
                result.UniqueUrlsInNewList = newList.Count - dupeCount;

                return result;
            }
        }
    }
}
