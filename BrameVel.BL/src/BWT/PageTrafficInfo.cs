/*
 * Sums per-day query statistics that fall in a criteria window into one traffic summary with
 * clicks, impressions, click-through rate and average positions. The factory returns null when no
 * day matches. The filtered sequence is a lazy query, so each Count and Sum re-runs the filter
 * over the sorted list.
 */
using BrameVel.BL.WebmasterApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.BL.BWT
{
    public class PageTrafficInfo
    {
        public static PageTrafficInfo GetPageTrafficInfo(SortedList<DateTime, QueryStats> list, SearchTrafficCriteria criteria)
        {
            // Both bounds are inclusive, and the test uses each value's own Date, not the list
            // key.
            var traffic = list
                .Where(x => x.Value.Date >= criteria.Start && x.Value.Date <= criteria.End);

            var count = traffic.Count();
            if (count == 0)
            {
                return null;
            }

            PageTrafficInfo pageTrafficInfo = new BL.BWT.PageTrafficInfo
            {
                Clicks = traffic.Sum(x => x.Value.Clicks),
                Impressions = traffic.Sum(x => x.Value.Impressions),
            };

            // Impressions can be zero, in which case CTR is reported as zero.
            pageTrafficInfo.CTR = pageTrafficInfo.Impressions == 0 ? 0 : (double)pageTrafficInfo.Clicks / (double)pageTrafficInfo.Impressions;

            if (pageTrafficInfo.Clicks != 0)
            {
                var trafficForAvgClick = traffic.Where(x => x.Value.Clicks != 0);
                var countForAvgClick = trafficForAvgClick.Count();
                // Only days with clicks count here, and the stored positions are divided by ten:
                // two days at 25 and 35 give (25+35)/(2*10) = 3.0. With no clicks at all,
                // AvgClickPosition stays null.
                pageTrafficInfo.AvgClickPosition = ((double)trafficForAvgClick.Sum(x => x.Value.AvgClickPosition)) / ((double)(countForAvgClick * 10));
            }

            pageTrafficInfo.AvgImpressionPosition = ((double)traffic.Sum(x => x.Value.AvgImpressionPosition)) / ((double)(count * 10));
            return pageTrafficInfo;
        }

        public long Clicks { get; set; }
        public long Impressions { get; set; }
        public double CTR { get; set; }
        public double? AvgClickPosition { get; set; }
        public double AvgImpressionPosition { get; set; }
    }
}
