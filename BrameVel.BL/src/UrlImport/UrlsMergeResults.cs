/*
 * Merges a freshly imported URL list into an earlier one and keeps running host and domain
 * tallies. The three dictionaries belong to the caller and are updated in place, so passing the
 * same ones to every merge de-duplicates and counts each import against everything seen before.
 * Each call returns new name-sorted lists, but the NameCounter objects in them are the ones held
 * by the dictionaries, so counts shown by an older result change when a later merge runs.
 */
using System.Collections.Generic;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.UrlImport
{
    public class UrlsMergeResults
    {
        public List<UrlDescriptor> MergedList { get; private set; }
        public int TotalUrlsInNewList { get; private set; }
        public int UniqueUrlsInNewList { get; private set; }
        public int DuplicateDiscardedUrls { get; private set; }

        public List<NameCounter> HostsList { get; private set; }
        public List<NameCounter> DomainsList { get; private set; }

        private UrlsMergeResults()
        {
        }

        public static UrlsMergeResults MergeLists(UrlListResult uriListResult, IEnumerable<UrlDescriptor> prevList, Dictionary<string, UrlDescriptor> dicUrls, Dictionary<string, NameCounter> dicHosts, Dictionary<string, NameCounter> dicDomains)
        {
            List<UrlDescriptor> listNew = uriListResult.UrlList;

            UrlsMergeResults res = new UrlsMergeResults();
            // Counted before de-duplication, so it includes URLs later discarded as duplicates.
            res.TotalUrlsInNewList = listNew.Count;
  
            int discardedDupes = 0;

            List<UrlDescriptor> mergedList = new List<UrlDescriptor>();

            if (prevList != null)
                mergedList.AddRange(prevList);

            foreach (UrlDescriptor urlDesc in listNew)
            {
               
                string uriStr = urlDesc.FullString;

                if (!dicUrls.ContainsKey(uriStr))
                {
                    mergedList.Add(urlDesc);
                    dicUrls[uriStr] = urlDesc;
                } else
                {
                    discardedDupes++;
                }

                //two dictionaries
                string host = urlDesc.Url.Host;
                // Host and domain counts grow for every URL in the new list, duplicates included.
                // Example: a.com/x twice plus b.a.com/y into empty dictionaries give two merged
                // URLs, one discarded duplicate, and hosts a.com 2 and b.a.com 1.
                if (!dicHosts.ContainsKey(host))
                {
                    dicHosts[host] = new NameCounter() { Name = host, Count = 1 };
                } else
                {
                    dicHosts[host].Count++;
                }

                string domain = LinkHelper.GetDomainFromUri(urlDesc.Url);
                if (!dicDomains.ContainsKey(domain))
                {
                    dicDomains[domain] = new NameCounter() { Name = domain, Count = 1 };
                }
                else
                {
                    dicDomains[domain].Count++;
                }

            }

            
            

            List<NameCounter> hostNames = new List<NameCounter>();
            hostNames.AddRange(dicHosts.Values);
            hostNames.Sort((x, y) => x.Name.CompareTo(y.Name) );

            List<NameCounter> domainNames = new List<NameCounter>();
            domainNames.AddRange(dicDomains.Values);
            domainNames.Sort((x, y) => x.Name.CompareTo(y.Name));



            res.HostsList = hostNames;
            res.DomainsList = domainNames;
            res.MergedList = mergedList;
            res.DuplicateDiscardedUrls = discardedDupes;
            res.UniqueUrlsInNewList = listNew.Count - discardedDupes;

            return res;
        }
    }
}
