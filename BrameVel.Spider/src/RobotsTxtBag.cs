/*
 * The robots.txt files of one crawl, one per authority. The first request for an authority
 * fetches and parses its file with the crawl's settings; later requests get the same entry.
 * Threads asking for the same authority wait for one download. Each file fetched is announced
 * through RobotsTxtFetched.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.Spider
{
    public class RobotsTxtBag
    {
        private readonly CrawlingSessionParameters crawlParams;
        private readonly string[] paramsToSkip;
        private readonly Dictionary<string, RobotsTxtHolder> holders = new Dictionary<string, RobotsTxtHolder>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// baseDomain is the crawled site's domain (null for a list crawl); files of other
        /// authorities are fetched on demand all the same.
        /// </summary>
        public RobotsTxtBag(string baseDomain, CrawlingSessionParameters crawlParams, string[] paramsToSkip)
        {
            this.crawlParams = crawlParams;
            this.paramsToSkip = paramsToSkip ?? new string[0];
        }

        public event EventHandler<ItemEventArgs<IRobotsTxt>> RobotsTxtFetched;

        /// <summary>
        /// The entry for the authority of uri. With typeKnown, the caller needs the rules now: a
        /// file not fetched yet is fetched before the call returns. Without it, an entry not
        /// fetched yet comes back with a null RobotsTxt.
        /// </summary>
        public RobotsTxtHolder GetRobotsTxt(Uri uri, bool typeKnown)
        {
            string key = uri.GetLeftPart(UriPartial.Authority);
            RobotsTxtHolder holder;
            lock (holders)
            {
                if (!holders.TryGetValue(key, out holder))
                {
                    holder = new RobotsTxtHolder(key);
                    holders.Add(key, holder);
                }
            }
            if (!typeKnown)
                return holder;

            IRobotsTxt fetched = null;
            lock (holder)
            {
                if (holder.RobotsTxt == null)
                {
                    IRobotsTxt robotsTxt = IocContainer.CreateRobotsTxt(crawlParams.BotIdentifier);
                    var concrete = robotsTxt as RobotsTxt;
                    if (concrete != null)
                        concrete.CrawlParams = crawlParams;
                    robotsTxt.ParseFromUrl(uri, paramsToSkip);
                    holder.RobotsTxt = robotsTxt;
                    fetched = robotsTxt;
                }
            }
            if (fetched != null)
                RobotsTxtFetched?.Invoke(this, new ItemEventArgs<IRobotsTxt>(fetched));
            return holder;
        }
    }
}
