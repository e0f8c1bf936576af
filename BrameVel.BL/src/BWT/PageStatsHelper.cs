/*
 * Fetches per-query page statistics for a site from the webmaster service and keeps them in a
 * static per-site cache for the rest of the calendar day. GetPageStatsList returns cached data
 * when it was fetched today. Otherwise it calls the API under an en-US UI culture, groups the
 * returned rows by query into date-sorted lists, caches that unfiltered grouping and filters it.
 * GetFilteredData and PageTrafficInfo apply the criteria's date range and total each query, so a
 * different range on the same day needs no new request. Service errors are rethrown as
 * ApplicationException with a localized message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.WebmasterApi;

namespace BrameVel.BL.BWT
{
    public static class PageStatsHelper
    {
        /// <summary>
        /// Keyed by site URL ignoring case and holding unfiltered data for the life of the process;
        /// entries are replaced, never removed.
        /// </summary>
        private static Dictionary<string, StatsHolder> cache = new Dictionary<string, StatsHolder>(StringComparer.InvariantCultureIgnoreCase);


        /// <summary>Get page traffic data from the API. The data get buffered until expiration: It's enough to renew the data tomorrow.</summary>
        public static Dictionary<string, PageTrafficInfo> GetPageStatsList(string bingApiKey, ProxySettings proxySettings, SearchTrafficCriteria criteria)
        {
            string domain = criteria.SiteUrl;
            StatsHolder cachedEntry;
            if (cache.TryGetValue(domain, out cachedEntry))
            {
                // Compared with the local date, so an entry fetched before midnight is fetched
                // again after it.
                if (cachedEntry.FetchDate.Date == DateTime.Today)
                {
                    return GetFilteredData(criteria, cachedEntry.Dic);
                }
            }
            QueryStats[] qs;
            Dictionary<string, SortedList<DateTime, QueryStats>> dic;
            Dictionary<string, PageTrafficInfo> result;
            try
            {
                // The UI culture is switched only for the call and restored in finally, even when
                // the call throws.
                CultureInfo originalCulture = CultureInfo.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");

                    var api = ApiHelper.GetApi(bingApiKey, proxySettings);
                    // NOTE: The site URL may NOT end in "/", even BWT site administration considers this a different site
                    // with separated page traffic statistics !!!
                    qs = api.GetPageStats(criteria.SiteUrl);
                }
                finally
                {
                    Thread.CurrentThread.CurrentUICulture = originalCulture;
                }
            }
            catch (FaultException<ApiFault> eA)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + Environment.NewLine +
                    eA.Message + Environment.NewLine + Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
            }
            catch(ProtocolException eP)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + Environment.NewLine +
                    eP.Message + Environment.NewLine + Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
            }
            catch (EndpointNotFoundException eE)
            {
                // For an unreachable endpoint, the inner exception's message is added as well when
                // present.
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + Environment.NewLine +
                    eE.Message + Environment.NewLine + (eE.InnerException != null ? eE.InnerException.Message : string.Empty) + Environment.NewLine + 
                    BLStrings.AdmSiteEnsureKeyIsCorrect);
            }

            // Cache the new statistics. This cache is fairly volatile
            // because it only lasts until tomorrow. After that time we must fetch again.
            dic = new Dictionary<string, SortedList<DateTime, QueryStats>>(StringComparer.InvariantCulture);
            // Rows are grouped by query with case-sensitive keys, so queries differing only in
            // case stay separate.
            foreach (QueryStats q in qs)
            {
                string query = q.Query;
                SortedList<DateTime, QueryStats> l;
                if (!dic.TryGetValue(query, out l))
                {
                    l = new SortedList<DateTime, QueryStats>();
                    dic[query] = l;
                }
                // SortedList.Add throws ArgumentException if the service returns two rows with the
                // same date for one query.
                l.Add(q.Date, q);
            }
            // Filtering happens before caching, and the cache keeps the full grouping so later
            // calls can filter it by another range.
            result = GetFilteredData(criteria, dic);
            cachedEntry = new StatsHolder
            {
                FetchDate = DateTime.Today,
                Domain = domain,
                Dic = dic
            };
            // Overwrites any older entry for the same site.
            cache[domain] = cachedEntry;
            return result;            
        }

        private static Dictionary<string, PageTrafficInfo> GetFilteredData(SearchTrafficCriteria criteria, Dictionary<string, SortedList<DateTime, QueryStats>> dic)
        {
            // "Date range" filtering is made in C#, not in the API:
            Dictionary<string, PageTrafficInfo> result = new Dictionary<string, PageTrafficInfo>(StringComparer.InvariantCulture);
            foreach (string query in dic.Keys)
            {
                SortedList<DateTime, QueryStats> list = dic[query];
                var ptInfo = PageTrafficInfo.GetPageTrafficInfo(list, criteria);
                // A query with no rows in the range is left out of the result.
                if(ptInfo ==  null)
                {
                    continue;
                }
                result[query] = ptInfo;
            }
            return result;
        }
    }


    /// <summary>
    /// One cached fetch: the day it was fetched, the site URL used as key, and the per-query rows
    /// sorted by date.
    /// </summary>
    public class StatsHolder
    {
        public DateTime FetchDate { get; set; }

        public string Domain { get; set; }

        public Dictionary<string, SortedList<DateTime, QueryStats>> Dic { get; set; }
    }


    /// <summary>Page traffic data, filtered by criteria</summary>
    public class PageTrafficInfo
    {
        public long Clicks { get; set; }

        public long Impressions { get; set; }

        /// <summary>Clicks per impression</summary>
        public double CTR { get; set; }

        /// <summary>Avg click position. May be null when no click is found.</summary>
        public double? AvgClickPosition { get; set; }

        /// <summary>Avg impression position. </summary>
        public double AvgImpressionPosition { get; set; }


        public static PageTrafficInfo GetPageTrafficInfo(SortedList<DateTime, QueryStats> list, SearchTrafficCriteria criteria)
        {   
            // Deferred query: each Count and Sum below enumerates the list again. Both ends of the
            // range are inclusive.
            var wantedList = 
                from x in list
                where x.Value.Date >= criteria.Start && x.Value.Date <= criteria.End
                select x;
            
            int nRows = wantedList.Count();
            if(nRows == 0)
                return null;

            PageTrafficInfo result = new PageTrafficInfo();
            result.Clicks =  wantedList.Sum(x => x.Value.Clicks);
            result.Impressions = wantedList.Sum(x => x.Value.Impressions);
            // Zero impressions give a CTR of zero.
            result.CTR = result.Impressions == 0 ? 0 : ((double)result.Clicks)/((double)result.Impressions);
            if (result.Clicks == 0)
            {
                result.AvgClickPosition = null;
            }
            else
            {
                // Only days with clicks count toward the click position. Example: positions 25 and
                // 35 on two days with clicks, plus a day with none, give (25 + 35) / (2 * 10) =
                // 3.0.
                var wantedListWithAverageClicks = wantedList.Where(x => x.Value.Clicks != 0);
                int divisor = wantedListWithAverageClicks.Count();
                result.AvgClickPosition = ((double) wantedListWithAverageClicks.Sum(x => x.Value.AvgClickPosition))/(divisor*10);                
            }                
            // Unlike the click position, every row in range counts here. Example: impression
            // positions 20, 30 and 40 give 90 / (3 * 10) = 3.0.
            result.AvgImpressionPosition = ((double)wantedList.Sum(x => x.Value.AvgImpressionPosition)) / (nRows*10);
            return result;
        }
    }
}
