/*
 * Attribute that resolves a date range preset's display text from BLStrings, using the key
 * "SAEnumDateRange_" followed by the value's name.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.BL.GWT
{
    public class SAEnumDateRangeLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public SAEnumDateRangeLocalizedDescriptionAttribute(SearchAnalyticsCriteria.EnumDateRange dateRange) :
            base("SAEnumDateRange_" + dateRange, typeof(BLStrings))
        {
        }
    }
}
