/*
 * Returns per-page traffic figures for one site, calling the webmaster service at most once per
 * calendar day per site and keeping the raw rows in a static cache. A fresh fetch groups the rows
 * by Query into date-sorted lists, caches that grouping unfiltered, and passes it to
 * GetFilteredData, so one cached fetch serves any criteria on the same day.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using BrameVel.BL.WebmasterApi;

namespace BrameVel.BL.BWT {
    public static class PageStatsHelper {


        public static Dictionary<string, PageTrafficInfo> GetPageStatsList(string bingApiKey, ConfigObjects.ProxySettings proxySettings, SearchTrafficCriteria criteria) {

            string domain = criteria.SiteUrl;
            StatsHolder holder;
            // A hit counts only when FetchDate equals today's date, so data fetched yesterday at
            // 23:59 is fetched again on the first call today.
            if (cache.TryGetValue(domain, out holder)) {
                if (holder.FetchDate.Date == DateTime.Today) {
                    return GetFilteredData(criteria, holder.Dic);
                }
            }

            QueryStats[] response;
            // The caller's UI culture is saved so the finally block restores it even when client
            // creation or the call throws.
            var culture = CultureInfo.CurrentUICulture;
            try {
                try {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
                    var api = ApiHelper.GetApi(bingApiKey, proxySettings);
                    response = api.GetPageStats(criteria.SiteUrl);
                } finally {
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
            } catch(FaultException<ApiFault> fe) {
                throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + Environment.NewLine + fe.Message + Environment.NewLine + Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
            } catch(System.ServiceModel.ProtocolException fe) {
                throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + Environment.NewLine + fe.Message + Environment.NewLine + Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
            } catch (EndpointNotFoundException fe) {
                throw new ApplicationException(fe.InnerException != null ? fe.InnerException.Message : fe.Message);
            }

            // Keys are each row's Query value, and each maps to that query's rows ordered by Date.
            var dic = new Dictionary<string, SortedList<DateTime, QueryStats>>(StringComparer.InvariantCulture);
            foreach(var q in response) {
                string url = q.Query;
                SortedList<DateTime, QueryStats> list;
                if (!dic.TryGetValue(url, out list)) {
                    list = new SortedList<DateTime, QueryStats>();
                    dic[url] = list;
                }
                // SortedList.Add throws ArgumentException if two rows share both Query and Date.
                list.Add(q.Date, q);
            }

            var retVal = GetFilteredData(criteria, dic);

            // Replaces any older entry for the domain.
            holder = new StatsHolder() { FetchDate = DateTime.Today, Domain = domain, Dic = dic };
            cache[domain] = holder;

            return retVal;
        }



        /// <summary>
        /// Queries for which GetPageTrafficInfo returns null are left out, and an empty grouping
        /// gives an empty result.
        /// </summary>
        private static Dictionary<string, PageTrafficInfo> GetFilteredData(SearchTrafficCriteria criteria, Dictionary<string, SortedList<DateTime, QueryStats>> dic) {
            Dictionary<string, PageTrafficInfo> retVal = new Dictionary<string, PageTrafficInfo>(StringComparer.InvariantCulture);
            foreach (var url in dic.Keys) {
                var list = dic[url];
                var pti = PageTrafficInfo.GetPageTrafficInfo(list, criteria);
                if (pti != null) {
                    retVal[url] = pti;
                }
            }
            return retVal;
        }


        /// <summary>
        /// Domain keys ignore case, so "Example.com" and "example.com" share one entry.
        /// </summary>
        private static Dictionary<string, StatsHolder> cache = new Dictionary<string, StatsHolder>(StringComparer.InvariantCultureIgnoreCase);
    }

    public class StatsHolder {
        public DateTime FetchDate { get; set; }
        public string Domain { get; set; }

        public Dictionary<string, SortedList<DateTime, QueryStats>> Dic { get; set; }
    }
}
