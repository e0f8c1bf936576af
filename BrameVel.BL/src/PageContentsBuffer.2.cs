/*
 * Serves uncompressed page content one page at a time from a batch loaded from the database,
 * reloading the batch whenever the requested page is not in it. The batch size depends on how many
 * session URLs are still unfetched, the session's per-URL download limit, and how much memory a
 * binary search with MemoryFailPoint finds it can reserve. The session of the first page that
 * needs a load is kept for all later loads. Each entry is removed once it is returned, so asking
 * for the same page again causes a new load.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL
{
    public class PageContentsBuffer
    {
        private const int topDefault = 5000;
        private const int memoryGranularity = 16;

        private DBBuilder db = new DBBuilder();
        private Dictionary<int, CrawledPageContent> dic;
        private CrawlingSession session;
        private IMemoryAvailableTester memoryAvailableTester;
        private int fetchedUrls;
        /// <summary>
        /// -1 means no size has fitted yet. After a search succeeds, this holds the fitted size in
        /// MB and caps every later search, so the buffer can only stay the same or shrink.
        /// </summary>
        private int lastFittedMemoryInMB = -1;

        public PageContentsBuffer(IMemoryAvailableTester memoryAvailableTester = null)
        {
            if (memoryAvailableTester == null)
            {
                memoryAvailableTester = new MemoryAvailableTester();
            }
            this.memoryAvailableTester = memoryAvailableTester;
        }

        public byte[] GetContentBytes(CrawledPage page)
        {
            // don't bother if page doesn't have bytes
            if (page.Bytes == 0)
            {
                return null;
            }

            int pageId = page.Id;
            int max_top;
            if (dic == null || !dic.ContainsKey(pageId))
            {
                if (session == null)
                {
                    session = page.Session;
                }
                max_top = ComputeMaxTop();
                // This replaces the whole dictionary, so unreturned entries from the previous
                // batch are dropped. The fetchedUrls count still includes them.
                dic = db.FetchPageContents(pageId, max_top, session.Id);
                fetchedUrls += dic.Count;
                // still not there?
                if (!dic.ContainsKey(pageId))
                {
                    return null;
                }
            }
            // found in dictionary, no longer need it there, only once per page
            CrawledPageContent pageContent = dic[pageId];
            dic.Remove(pageId);
            // there is no pageContent for this page
            if (pageContent == null)
            {
                return null;
            }
            return pageContent.GetUncompressedBytes();
        }

        private int ComputeMaxTop()
        {
            int sizeInMB = ComputeBufferSizeInMB();
            // couldn't fit any
            if (sizeInMB == -1)
            {
                return topDefault;
            }
            // With 64 MB and a per-URL limit of 512, this gives 65536 / 512 = 128 pages.
            double sizeInKB = sizeInMB * 1024d;
            double pagesPossible = sizeInKB / session.MaximumDownloadSizePerUrl;
            int top = (int)Math.Floor(pagesPossible);
            // At least one page is requested even when a single page is larger than the buffer.
            if (top == 0)
            {
                top = 1;
            }
            return top;
        }

        private int ComputeBufferSizeInMB()
        {
            // it is enough to use crawled up to now - we are running this for the first time when the session is running
            int totalItems = (session.TotalItems != null) ? session.TotalItems.Value : session.FetchedUrls;
            // Sessions of 5000 items or fewer, and sessions with no per-URL limit, skip memory
            // probing and use the default batch size.
            if (totalItems <= topDefault || session.MaximumDownloadSizePerUrl <= 0)
            {
                return -1;
            }
            int urlsAfter = totalItems - fetchedUrls;
            if (urlsAfter <= 0)
            {
                return -1;
            }
            // With 1000 per URL and 20000 URLs remaining, this is 20000000 / 1024, about 19531 MB.
            double sizeInMB = session.MaximumDownloadSizePerUrl * urlsAfter / 1024d;
            return FindBiggestBufferSizeInMbQuick(sizeInMB);
        }

        private int FindBiggestBufferSizeInMbQuick(double sizeInMB)
        {
            if (lastFittedMemoryInMB != -1 && lastFittedMemoryInMB < sizeInMB)
            {
                sizeInMB = lastFittedMemoryInMB;
            }
            // we are going to check in granulas - it is safer to round up
            int maxSizeInMultipleSteps = (int)Math.Ceiling(sizeInMB / memoryGranularity);
            int lowBound = 1;
            int highBound = maxSizeInMultipleSteps;
            int lastGoodValue = lowBound;
            while (lowBound <= highBound)
            {
                // The midpoint rounds up. The search assumes that if a size is available, every
                // smaller size is too.
                int mid = ((int)Math.Ceiling((double)(highBound - lowBound) / 2)) + lowBound;
                int sizeToTest = mid * memoryGranularity;
                bool memoryAvailable = memoryAvailableTester.IsMemoryAvailable(sizeToTest);
                // we are at the 1 and it is not available - no point to go any smaller
                if (mid == 1 && memoryAvailable == false)
                {
                    // Returning -1 makes ComputeMaxTop fall back to topDefault.
                    return -1;
                }
                if (memoryAvailable == false)
                {
                    highBound = mid - 1;
                } 
                else
                {
                    lowBound = mid + 1;
                    lastGoodValue = mid;
                }
            }
            lastFittedMemoryInMB = lastGoodValue * memoryGranularity;
            return lastFittedMemoryInMB;
        }
    }

    public class MemoryAvailableTester : IMemoryAvailableTester
    {
        public bool IsMemoryAvailable(int sizeinMB)
        {
            return TestMemorySize(sizeinMB);
        }

        private static bool TestMemorySize(int sizeinMB)
        {
            MemoryFailPoint memFailPoint = null;
            try
            {
                // The constructor throws InsufficientMemoryException when the size cannot be
                // reserved. The finally block disposes the reservation, so the probe holds no
                // memory afterward.
                memFailPoint = new MemoryFailPoint(sizeinMB);
                return true;
            }
            catch (InsufficientMemoryException)
            {
                return false;
            }
            finally
            {
                if (memFailPoint != null)
                {
                    memFailPoint.Dispose();
                }
            }
        }

    }
}
