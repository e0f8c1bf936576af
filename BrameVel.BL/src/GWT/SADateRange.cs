/*
 * Turns a preset date range into concrete start and end dates that end two days before the given
 * day. GetDateRange maps the preset to a day count and counts that many days back from the end.
 * The day presets use fixed counts, and the month and year presets use calendar subtraction.
 * GetPacificDayligthTime gives a "now" for it by shifting UTC back a fixed seven hours.
 */
using System;

namespace BrameVel.BL.GWT
{
    public class SADateRange
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        /// <summary>
        /// Compute Date based on Last28Days, Last6Months, etc.
        /// From the official web site, GWT Traffic Data has a delay.
        /// So we need to clip the obtained range by 2 days.
        /// </summary>
        /// <param name="pdtNow">Current PDT, not UTC.</param>
        public static SADateRange GetDateRange(SearchAnalyticsCriteria.EnumDateRange dateRange, DateTime pdtNow)
        {
            DateTime pdtNowDate = pdtNow.Date;

            int days;

            switch (dateRange)
            {
                case SearchAnalyticsCriteria.EnumDateRange.Last7Days:
                    days = 7;
                    break;

                case SearchAnalyticsCriteria.EnumDateRange.Last28Days:
                    days = 28;
                    break;

                case SearchAnalyticsCriteria.EnumDateRange.Last3Months:
                    // Counts the real calendar days back, so the length depends on which months
                    // are crossed: months of 31, 30 and 31 days give 92.
                    days = ((int)pdtNowDate.Subtract(pdtNowDate.AddMonths(-3)).TotalDays);
                    break;

                case SearchAnalyticsCriteria.EnumDateRange.Last6Months:
                    days = ((int)pdtNowDate.Subtract(pdtNowDate.AddMonths(-6)).TotalDays);
                    break;

                case SearchAnalyticsCriteria.EnumDateRange.Last12Months:
                    days = ((int)pdtNowDate.Subtract(pdtNowDate.AddYears(-1)).TotalDays);
                    break;

                case SearchAnalyticsCriteria.EnumDateRange.Last16Months:
                // Last16Months, Custom and any value not listed above all get the sixteen-month
                // span.
                default:
                    days = ((int)pdtNowDate.Subtract(pdtNowDate.AddMonths(-16)).TotalDays);
                    break;
            }

            SADateRange computedDate = new SADateRange();

            // End and Start keep midnight because pdtNowDate has its time part removed, and Start
            // lies exactly days before End: Last7Days with End on the 20th gives Start on the
            // 13th.
            DateTime pdtEnd = pdtNowDate.AddDays(-2);
            DateTime pdtStart = pdtEnd.AddDays(-days);

            computedDate.Start = pdtStart;
            computedDate.End = pdtEnd;

            return computedDate;
        }

        public static DateTime GetPacificDayligthTime()
        {
            // UTC -7
            return DateTime.UtcNow.AddHours(-7);
        }
    }
}
