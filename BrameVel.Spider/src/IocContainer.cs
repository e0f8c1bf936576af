/*
 * Creates the Spider's working parts, so the program and the Spider's own classes get them from
 * one place: the crawler, the HTTP fetcher, the robots.txt reader and the default bot. Bootstrap
 * prepares the process for crawling once, at program start.
 */
using System.Net;

namespace BrameVel.Spider
{
    public static class IocContainer
    {
        private static readonly ITimeProvider timeProvider = new TimeProvider();

        /// <summary>
        /// Lifts .NET's default of two connections per host, which would hold back a crawl that
        /// runs several threads on one site.
        /// </summary>
        public static void Bootstrap()
        {
            if (ServicePointManager.DefaultConnectionLimit < 64)
                ServicePointManager.DefaultConnectionLimit = 64;
        }

        public static ISiteCrawler GetSiteCrawler()
        {
            return new SiteCrawler(timeProvider);
        }

        public static BotIdentifier CreateBotIdentifier()
        {
            return BotIdentifier.Pigafetta;
        }

        /// <summary>
        /// A fetcher for one request at a time; callers set the crawl settings on it.
        /// </summary>
        public static HttpFetcher GetHttpFetcher(BotIdentifier botIdentifier, string[] paramsToSkip)
        {
            return new HttpFetcher(timeProvider)
            {
                BotIdentifier = botIdentifier,
                ParamsToSkip = paramsToSkip
            };
        }

        public static IRobotsTxt CreateRobotsTxt(BotIdentifier botIdentifier)
        {
            return new RobotsTxt(botIdentifier);
        }
    }
}
