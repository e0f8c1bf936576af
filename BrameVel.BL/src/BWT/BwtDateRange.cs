/*
 * Turns a preset date-range choice into concrete start and end dates, both at midnight. The end is
 * three days before the given day. The start counts back from the end by a fixed or month-based
 * number of days, and both end days fall inside the span.
 */
using System;

namespace BrameVel.BL.BWT
{
    public class BwtDateRange
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        public static BwtDateRange GetDateRange(SearchTrafficCriteria.EnumDateRange dateRange, DateTime pdtNow)
        {
            DateTime dtNow = pdtNow.Date; // En primer lugar, tomamos los datos de hoy 

            int numberOfDays;
            switch (dateRange)
            {
                case SearchTrafficCriteria.EnumDateRange.Last7Days:
                    // Six days back from the end gives seven days, because the end day itself
                    // counts; 29 likewise gives thirty.
                    numberOfDays = 6;
                    break;
                case SearchTrafficCriteria.EnumDateRange.Last30Days:
                    numberOfDays = 29;
                    break;
                case SearchTrafficCriteria.EnumDateRange.Last3Months:
                    // Counts the real days in the last three calendar months, so the span changes
                    // with month lengths and with the day it is run on.
                    TimeSpan ts = dtNow.Subtract(dtNow.AddMonths(-3));
                    numberOfDays = (int)ts.TotalDays;
                    break;
                case SearchTrafficCriteria.EnumDateRange.Last6Months:
                    numberOfDays = (int)dtNow.Subtract(dtNow.AddMonths(-6)).TotalDays;
                    break;
                // Custom, and any value without its own case, gets the thirty-day span.
                default:
                    numberOfDays = 29; // Last30Days
                    break;
            }

            // The end is held three days before today.
            DateTime dtEnd = dtNow.AddDays(-3);
            DateTime dtStart = dtEnd.AddDays(-numberOfDays);

            return new BwtDateRange()
            {
                Start = dtStart,
                End = dtEnd
            };
        }

        public static DateTime GetBwtTime()
        {
            return DateTime.UtcNow; // Hora actual en UTC
        }
    }
}
