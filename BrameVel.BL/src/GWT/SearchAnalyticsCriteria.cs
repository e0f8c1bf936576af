/*
 * Describes one search analytics query. It holds the property, a date window given as a preset or
 * as explicit Start and End, the search type, the device, the country, text filters on dimensions,
 * and a start row and row limit. Most nested enums carry attributes that resolve localized display
 * text from BLStrings. Several enums also add second names that map onto existing values, so
 * either spelling yields the same member. A new instance starts with the last 28 days, a 5000-row
 * limit and an empty filter list.
 */
using System;
using System.Collections.Generic;

using BrameVel.Spider.Helper;

namespace BrameVel.BL.GWT
{
    public class SearchAnalyticsCriteria
    {
        #region Enums

        public enum EnumDateRange
        {
            [SAEnumDateRangeLocalizedDescription(EnumDateRange.Last7Days)]
            Last7Days,
            [SAEnumDateRangeLocalizedDescription(EnumDateRange.Last28Days)]
            Last28Days,
            [SAEnumDateRangeLocalizedDescription(EnumDateRange.Last3Months)]
            Last3Months,
            [SAEnumDateRangeLocalizedDescription(EnumDateRange.Last6Months)]
            Last6Months,
            [SAEnumDateRangeLocalizedDescription(EnumDateRange.Last12Months)]
            Last12Months,
            [SAEnumDateRangeLocalizedDescription(EnumDateRange.Last16Months)]
            Last16Months,
            [SAEnumDateRangeLocalizedDescription(EnumDateRange.Custom)]
            Custom,

            /* other names callers use for the values above */

            LAST_28_DAYS = Last28Days,
            /// <summary>
            /// An alias is the same number as the member it names, so comparisons and switch
            /// statements cannot tell the two apart.
            /// </summary>
            LAST_90_DAYS = Last3Months,
            CUSTOM = Custom
        }

        public enum EnumSearchType
        {
            [EnumSearchTypeLocalizedDescription(EnumSearchType.Web)]
            Web,
            [EnumSearchTypeLocalizedDescription(EnumSearchType.Image)]
            Image,
            [EnumSearchTypeLocalizedDescription(EnumSearchType.Video)]
            Video,
            /// <summary>
            /// web and Web are one value, so code that checks for Web also matches web.
            /// </summary>
            web = Web
        }

        public enum EnumDevice
        {
            [EnumDeviceLocalizedDescription(EnumDevice.AllDevices)]
            AllDevices,
            [EnumDeviceLocalizedDescription(EnumDevice.Desktop)]
            Desktop,
            [EnumDeviceLocalizedDescription(EnumDevice.Mobile)]
            Mobile,
            [EnumDeviceLocalizedDescription(EnumDevice.Tablet)]
            Tablet,
            /// <summary>
            /// DESKTOP and Desktop are one value.
            /// </summary>
            DESKTOP = Desktop
        }

        public enum EnumDimension
        {
            Country,
            Device,
            Page,
            Query,
            /// <summary>
            /// Unlike the other enums, the dimensions carry no localized-description attribute.
            /// </summary>
            query = Query
        }

        public enum EnumOperator
        {
            [SAEnumOperatorLocalizedDescription(EnumOperator.contains)]
            contains,
            [SAEnumOperatorLocalizedDescription(EnumOperator.equals)]
            equals,
            [SAEnumOperatorLocalizedDescription(EnumOperator.notContains)]
            notContains,
            [SAEnumOperatorLocalizedDescription(EnumOperator.notEquals)]
            notEquals,

            /// <summary>
            /// What an operator cell left empty stands for: contains, the operator new rows get.
            /// </summary>
            undefined = contains
        }

        #endregion

        /// <summary>
        /// One filter row pairs a dimension and an operator with the expression text it applies to.
        /// </summary>
        public class Filter
        {
            public EnumDimension Dimension { get; set; }
            public EnumOperator Operator { get; set; }
            public string Expression { get; set; }
            public bool IsNewRow { get; set; }

            /// <summary>
            /// Copies all four properties into a new Filter, so changes to the copy leave the
            /// source row as it was. A null argument throws NullReferenceException.
            /// </summary>
            public static Filter Clone(Filter toClone)
            {
                return new Filter
                {
                    Dimension = toClone.Dimension,
                    Operator = toClone.Operator,
                    Expression = toClone.Expression,
                    IsNewRow = toClone.IsNewRow
                };
            }
        }

        /// <summary>
        /// SearchType and Device start at their first members, Web and AllDevices, because those
        /// are zero. StartRow starts at zero, Country stays null, and Start and End stay
        /// DateTime.MinValue until they are set.
        /// </summary>
        public SearchAnalyticsCriteria()
        {
            this.DateRange = EnumDateRange.Last28Days;
            this.RowLimit = 5000;
            this.QueryFilters = new List<Filter>();
        }

        public string Property
        {
            get;
            set;
        }

        public EnumDateRange DateRange { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }


        public EnumSearchType SearchType { get; set; }
        public EnumDevice Device { get; set; }
        public ISO3166CountryDescriptor Country { get; set; }

        /// <summary>
        /// Any ICollection may be assigned here, including null, and it replaces the empty list the
        /// constructor creates.
        /// </summary>
        public ICollection<Filter> QueryFilters { get; set; }

        public int RowLimit { get; set; }

        public int StartRow { get; set; }
    }
}
