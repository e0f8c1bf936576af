/*
 * Attribute that resolves a search type's display text from BLStrings, using the key
 * "EnumSearchType" followed by the enum value's name.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.BL.GWT
{
    public class EnumSearchTypeLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public EnumSearchTypeLocalizedDescriptionAttribute(SearchAnalyticsCriteria.EnumSearchType searchType) :
            base("EnumSearchType" + searchType, typeof(BLStrings))
        {
        }
    }
}
