/*
 * Describes a robots.txt for one site. ParseFromUrl loads it for a base URI and a set of query
 * parameters to skip. The result exposes the raw text and bytes, the HTTP status, headers and
 * character sets, fetch timing and truncation, the crawl delay and the parsed rules. Callers then
 * ask IsUrlAllowed about each candidate URL, optionally under session parameters, and GetSitemaps
 * for the sitemap URLs it declares.
 */
using System.Collections.Generic;
using System.Net;

namespace BrameVel.Spider
{
    using BrameVel.Spider.DataStructures;
    using System;
    using System.Collections.Concurrent;

    public interface IRobotsTxt
    {
        string UriLeftPart { get; }

        Uri Uri { get; }

        /// <summary>
        /// A double, so a fractional delay can be expressed.
        /// </summary>
        double CrawlDelay { get; }

        /// <summary>
        /// Checks a URL to see if it is allowed to be scheduled,
        /// at least per the imposition of the RobotsTxt file
        /// </summary>
        bool IsUrlAllowed(Uri uri, CrawlingSessionParameters crawlParams = null);

        /// <summary>
        /// The same as IsUrlAllowed, but also returns the blocking
        /// directive. This is used for reporting purposes so that
        /// crawlers can better analyze which URLs were blocked and why
        /// </summary>
        bool IsUrlAllowed(Uri uri, out RobotsTxt.PathDirectiveItem blockingDirective, CrawlingSessionParameters crawlParams = null);

        List<Uri> GetSitemaps();

        /// <summary>
        /// Returns nothing; the parsed rules and the response details are read back through the
        /// other members.
        /// </summary>
        void ParseFromUrl(Uri baseUri, string[] paramsToSkip);

        string OriginalText { get; }

        byte[] Content { get; }

        HttpStatusCode StatusCode { get; }

        string ContentType { get; }

        string CharacterSetBom { get; }

        string CharacterSetHttp { get; }

        string CharacterSet { get; }

        string Headers { get; }

        /// <summary>
        /// A string here, unlike the Uri property above.
        /// </summary>
        string Location { get; }

        TimeSpan FetchTime { get; }

        DateTime FetchDate { get; }

        TimeSpan TTFB { get; }

        bool Truncated { get; }

        long ContentLength { get; }

        long BytesRead { get; }

        BotIdentifier BotIdentifier { get; }
    }
}
