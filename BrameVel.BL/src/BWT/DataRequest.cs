/*
 * Describes a search-traffic request for one site and turns a named date range into concrete start
 * and end dates. GetDateRange counts back from three days before the given day, so the most recent
 * days are left out. PageStatsHelper later filters cached rows by the Start and End that a
 * SearchTrafficCriteria carries. The date-range enum members carry an attribute whose resource key
 * is built from the member name.
 */
using System;
using BrameVel.Spider.Helper;


namespace BrameVel.BL.BWT
{
    /**************** FIRST LEVEL ***********************************************************/

    /// <summary>CRUD for a search traffic study for one site</summary>
    public class SearchTrafficCriteria
    {
        public string SiteUrl { get; set; }

        public EnumDateRange DateRange { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public enum EnumDateRange
        {
            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Last7Days)]
            Last7Days,

            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Last30Days)]
            Last30Days,

            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Last3Months)]
            Last3Months,

            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Last6Months)]
            Last6Months,

            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Custom)]
            Custom,
        };
    }


    /**************** SECOND LEVEL ***********************************************************/


    /// <summary>Date range. Used with search traffic and keyword traffic.</summary>
    public class BwtDateRange
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        /// <summary>
        /// Only the date part of pdtNow is used. Example: for Last7Days, End is today minus 3 days
        /// and Start is 6 days before End, so the range covers 7 days counting both ends.
        /// </summary>
        public static BwtDateRange GetDateRange(SearchTrafficCriteria.EnumDateRange dateRange, DateTime pdtNow)
        {
            DateTime startDate, endDate; 
            DateTime d = pdtNow.Date;
            int dayOffset;
            switch (dateRange)
            {
                case SearchTrafficCriteria.EnumDateRange.Last7Days:
                    dayOffset = 6;
                    break;
                case SearchTrafficCriteria.EnumDateRange.Last30Days:
                    dayOffset = 29;
                    break;
                case SearchTrafficCriteria.EnumDateRange.Last3Months:
                    // The offset is the day count between today and the same day three months
                    // earlier, so it varies with month lengths, for example 92 when the months
                    // spanned have 31, 30 and 31 days.
                    dayOffset = (int)(d.Subtract(d.AddMonths(-3))).TotalDays;
                    break;
                case SearchTrafficCriteria.EnumDateRange.Last6Months:
                    dayOffset = (int)(d.Subtract(d.AddMonths(-6))).TotalDays;
                    break;
                // Custom falls through to the 30-day default here; this method does not use a
                // Start and End of its own.
                default:
                    dayOffset = 29;
                    break;
            }
            // Las SEO reports said that It was heuristically found that last 3 days value of page stats is not complete, in fact
            // only median of them is complete.
            //
            // This case has not been verified with BrameVel: 
            // BWT sends the HISTORIC search traffic (with dates ranging from the past to 3 days before now). 
            // Although the data shown on the graphs never exceed the truncated date of 3 days before now.
            endDate = d.AddDays(-3);
            startDate = endDate.AddDays(-dayOffset);
            return new BwtDateRange()
            {
                Start = startDate,
                End = endDate
            };
        }


        /// <summary>Get the current UTC time.</summary>
        public static DateTime GetBwtTime()
        {
            // Returns UTC, so a caller passing this to GetDateRange gets dates on the UTC calendar
            // day, which can differ from the local day.
            return DateTime.UtcNow;
        }
    }


    public class BwtEnumDateRangeLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        /// <summary>
        /// The resource key is BwtEnumDateRange_ followed by the member name and is looked up in
        /// BLStrings, so renaming a member needs a matching resource entry.
        /// </summary>
        public BwtEnumDateRangeLocalizedDescriptionAttribute(SearchTrafficCriteria.EnumDateRange dateRange) : base("BwtEnumDateRange_" + dateRange, typeof(BLStrings)) {}
    }
}
