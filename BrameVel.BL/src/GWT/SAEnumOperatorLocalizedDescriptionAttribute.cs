/*
 * Attribute that resolves a filter operator's display text from BLStrings, using the key
 * "SAEnumOperator_" followed by the value's name.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.BL.GWT
{
    public class SAEnumOperatorLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public SAEnumOperatorLocalizedDescriptionAttribute(SearchAnalyticsCriteria.EnumOperator op) :
            base("SAEnumOperator_" + op, typeof(BLStrings))
        {
        }
    }
}
