/*
 * Formatting helpers for durations and dates. A TimeSpan becomes total hours, minutes and seconds,
 * rounded up when more than half a second remains. A date becomes its long date and time strings,
 * built with a culture copy whose month and day names are abbreviated.
 */
using System;
using System.Globalization;

namespace BrameVel.WinFormGui.Helpers
{
    public static class FormatHelper
    {
        public static string FormatTimeSpan(TimeSpan ts)
        {
            // Exactly 500 ms is not rounded. For example, 4 days 2:58:14.996 gives TotalHours 98,
            // so the result is "98:58:15". At 59.6 s, seconds becomes 60, and the TimeSpan
            // constructor carries that into the next minute.
            if (ts.Milliseconds > 500)
            {
                // Gérer l'arrondi :
                // exemple : j'ai 4 jours, 2:58:14.996 = j'ai 4 jours, 2:58:15
                ts = new TimeSpan((int)ts.TotalHours, ts.Minutes, ts.Seconds + 1);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
        }

        public static DateTimeFormatInfo GetShortenedFullDateTimeFormatInfo()
        {
            // The current culture's format info is read-only, so a clone is edited instead.
            DateTimeFormatInfo dtfi = (DateTimeFormatInfo)DateTimeFormatInfo.CurrentInfo.Clone();

            dtfi.MonthNames = dtfi.AbbreviatedMonthNames;
            dtfi.DayNames = dtfi.AbbreviatedDayNames;
            dtfi.MonthGenitiveNames = dtfi.AbbreviatedMonthGenitiveNames;

            return dtfi;
        }

        public static string GetLongDateString(DateTime date, DateTimeFormatInfo dtfi)
        {
            // DateTime.MinValue is treated as "no date" and formats as an empty string.
            if (date == DateTime.MinValue)
                return string.Empty;
            else
                return date.ToString("D", dtfi) + " " + date.ToString("T", dtfi);
        }
    }
}
