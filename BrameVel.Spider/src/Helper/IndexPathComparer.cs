/*
 * Orders crawled pages for an index listing by their Path. Shallower paths sort first, and paths
 * of equal depth are compared segment by segment with culture-aware string comparison. A null path
 * counts as empty. A trailing slash becomes an extra placeholder segment, so a folder sorts one
 * level deeper than its own name.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.Helper
{
    public class IndexPathComparer : IComparer<CrawledPage>
    {
        public int Compare(CrawledPage x, CrawledPage y)
        {
            return ComparePathsForIndex(x.Path, y.Path);
        }

        public static int ComparePathsForIndex(string path1, string path2)
        {
            if (path1 == null)
            {
                path1 = string.Empty;
            }

            if (path2 == null)
            {
                path2 = string.Empty;
            }

            // Appending "_" makes "/dir1/" split into ["dir1", "_"], so the folder entry sits
            // among the files inside dir1. Likewise, "/" becomes a single "_" segment.
            if (path1.EndsWith("/", StringComparison.InvariantCultureIgnoreCase))
            {
                path1 += "_";
            }

            if (path2.EndsWith("/", StringComparison.InvariantCultureIgnoreCase))
            {
                path2 += "_";
            }

            // "/" -- /index.html -- /index.aspx -- /dir1/ax.js -- /dir1/index.aspx -- /dir1/dir2/file.jpg  -- ...

            char[] SEPARATOR = { '/' };
            string[] parts1 = path1.Split(SEPARATOR, StringSplitOptions.RemoveEmptyEntries);
            string[] parts2 = path2.Split(SEPARATOR, StringSplitOptions.RemoveEmptyEntries);

            // Only null or empty paths reach zero segments here, because "/" already gained a
            // segment above.
            if (parts1.Length == 0 && parts2.Length == 0)
            {
                return 0;
            }

            if (parts1.Length < parts2.Length)
            {
                //"/" < "/dir1/ax.js"

                return -1;
            }

            if (parts1.Length > parts2.Length)
            {
                //"/dir1/ax.js" > "/"
                return 1;
            }

            int compareRes = 0;
            string part1 = null;
            string part2 = null;

            // At equal depth, the first differing segment decides: "/dir1/ax.js" against
            // "/dir1/index.aspx" comes down to "ax.js" against "index.aspx". If every segment
            // matches, the result is 0.
            for (int curPart = 0; curPart < parts1.Length; ++curPart)
            {
                part1 = parts1[curPart];
                part2 = parts2[curPart];

                compareRes = string.Compare(part1, part2, StringComparison.InvariantCulture);
                if (0 != compareRes)
                {
                    break;
                }
            }

            return compareRes;
        }
    }
}
