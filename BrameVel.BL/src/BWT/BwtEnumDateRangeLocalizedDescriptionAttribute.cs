/*
 * Gives a date-range value a localized description by building the key "BwtEnumDateRange_" plus
 * the value's name and looking it up in BLStrings.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.BL.BWT
{
    public class BwtEnumDateRangeLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public BwtEnumDateRangeLocalizedDescriptionAttribute(SearchTrafficCriteria.EnumDateRange dateRange) : base("BwtEnumDateRange_" + dateRange.ToString(), typeof(BLStrings))
        { }
    }
}
