/*
 * Holds the inputs of a traffic search: the site URL, a preset date range, and explicit start and
 * end dates.
 */
using System;

namespace BrameVel.BL.BWT
{
    public class SearchTrafficCriteria
    {
        public string SiteUrl { get; set; }
        public EnumDateRange DateRange { get; set; }

        /// <summary>
        /// Depende del valor <see cref="DateRange"/>
        /// </summary>
        public DateTime Start { get; set; }

        /// <summary>
        /// Depende del valor <see cref="DateRange"/>
        /// </summary>
        public DateTime End { get; set; }

        /// <summary>
        /// Values 0 to 4 each carry a localized description. The last three members are aliases
        /// that share those values, so they compare equal to their counterparts and have no
        /// attribute of their own.
        /// </summary>
        public enum EnumDateRange
        {
            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Last7Days)]
            Last7Days = 0,
            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Last30Days)]
            Last30Days = 1,
            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Last3Months)]
            Last3Months = 2,
            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Last6Months)]
            Last6Months = 3,
            [BwtEnumDateRangeLocalizedDescription(EnumDateRange.Custom)]
            Custom = 4,

            /* other names callers use for the values above */

            Last7days = Last7Days,
            /// <summary>
            /// Last90days is Last3Months, so its length follows calendar months rather than exactly
            /// ninety days.
            /// </summary>
            Last90days = Last3Months,
            /// <summary>
            /// CustomRange equals Custom, so BwtDateRange.GetDateRange gives it the default
            /// thirty-day span.
            /// </summary>
            CustomRange = Custom
        }
    }
}
