/*
 * Hands out the uncompressed stored content of crawled pages one at a time, from a dictionary
 * batch loaded from the database and refilled whenever the requested page is not in it. The batch
 * size comes from ComputeMaxTop: ComputeBufferSizeInMB estimates the megabytes the remaining
 * unread pages could need, and FindBiggestBufferSizeInMbQuick shrinks that to what the memory
 * tester accepts. The session is taken from the first page that needs a fetch and reused after
 * that, and the fetched count and last fitted size carry from one refill to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL
{
    public class PageContentsBuffer
    {
        DBBuilder db = new DBBuilder();
        Dictionary<int, CrawledPageContent> dic;
        const int topDefault = 5000;
        CrawlingSession session;

        IMemoryAvailableTester memoryAvailableTester;
        const int memoryGranularity = 16;
        /// <summary>
        /// -1 until the first probe; after that it caps the starting size of later probes, so batch
        /// memory never grows back.
        /// </summary>
        int lastFittedMemoryInMB = -1;
        /// <summary>
        /// Rows loaded so far, subtracted from the session total to estimate how many are still to
        /// be read.
        /// </summary>
        int fetchedUrls;

        public PageContentsBuffer(IMemoryAvailableTester memoryAvailableTester = null)
        {
            if (memoryAvailableTester == null)
                memoryAvailableTester = new MemoryAvailableTester();

            this.memoryAvailableTester = memoryAvailableTester;
        }
        public byte[] GetContentBytes(CrawledPage page)
        {
            if (page.Bytes == 0)
                return null;

            int pageId = page.Id;
            // A miss replaces the whole batch, so entries of the old batch that were never
            // requested are dropped.
            if (dic == null || ! dic.ContainsKey(pageId))
            {
                if (session == null)
                {
                    session = page.Session;
                }
                int top = ComputeMaxTop();
                dic = db.FetchPageContents(pageId, top, session.Id);
                fetchedUrls += dic.Count;

                if (! dic.ContainsKey(pageId))
                    return null;
            }

            CrawledPageContent cc = dic[pageId];

            // Each entry is handed out once; asking again for the same page causes a new fetch.
            dic.Remove(pageId);

            if (cc == null)
                return null;

            byte[] ret = cc.GetUncompressedBytes();

            return ret;
        }
        /// <summary>
        /// <para>top is maximum number of records to fetch from the db</para>
        /// <para>Having unlimited amount of memory available, we pick a high top to have a large number of 
        /// records fetched in a batch here, to avoid multiple db communications</para>
        /// <para>With unknown total items (still crawling) - use a default top</para>
        /// </summary>
        /// <returns></returns>
        int ComputeMaxTop()
        {
            int ret;

            int sizeInMB = ComputeBufferSizeInMB();

            if (sizeInMB == -1)
                return topDefault;

            double mem = sizeInMB * 1024.0; // KB
            // Example: a 64 MB buffer is 65536 KB, and with MaximumDownloadSizePerUrl of 512 that
            // gives 128 rows.
            double nrUrlsInMemory = mem / session.MaximumDownloadSizePerUrl; // rows
            ret = (int) Math.Floor(nrUrlsInMemory);

            if (ret == 0) // at least 1, we ignore the incoherence of having only 1/2 slot for a page - normal.
                ret = 1;

            return ret;
        }
        int ComputeBufferSizeInMB()
        {
            int total = session.TotalItems.HasValue == true ? session.TotalItems.Value : session.FetchedUrls;

            // -1 makes ComputeMaxTop use topDefault, both for sessions of at most 5000 pages and
            // when no per-page size is known.
            if (total <= topDefault || session.MaximumDownloadSizePerUrl <= 0)
                return -1;

            int bufferingNr = (total - fetchedUrls);
            if (bufferingNr <= 0)
                return -1;

            // Example: 512 per page and 10000 pages left give 5120000 / 1024 = 5000 MB before the
            // memory probe.
            double sizeInMB = session.MaximumDownloadSizePerUrl * bufferingNr / 1024.0;

            int biggestMemoryBufferInMB = FindBiggestBufferSizeInMbQuick(sizeInMB);

            return biggestMemoryBufferInMB;
        }
        int FindBiggestBufferSizeInMbQuick(double sizeInMB)
        {
            if (lastFittedMemoryInMB != -1 && lastFittedMemoryInMB < sizeInMB)
                sizeInMB = lastFittedMemoryInMB;

            // Binary search over multiples of 16 MB: 5000 MB gives high = ceil(312.5) = 313, and
            // mid rounds up, so the first probe with low 1 is mid 157, which is 2512 MB.
            int high = (int)Math.Ceiling(sizeInMB / memoryGranularity);
            int low = 1;
            int found = low;
            int mid;
            while (low <= high)
            {
                mid = (int)Math.Ceiling((high - low) / 2.0) + low;
                int sz = mid * memoryGranularity;
                bool matches = memoryAvailableTester.IsMemoryAvailable(sz);
                // If even 16 MB is refused, -1 sends ComputeMaxTop back to topDefault.
                if (mid == 1 && ! matches)
                    return -1;

                if (!matches)
                    high = mid - 1;
                else
                {
                    low = mid + 1;
                    found = mid;
                }
            }
            lastFittedMemoryInMB = found * memoryGranularity;

            return lastFittedMemoryInMB;
        }

        
    }
}
