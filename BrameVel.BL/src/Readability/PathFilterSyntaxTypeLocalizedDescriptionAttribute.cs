/*
 * Gives each PathFilterSyntaxType value a localized description whose resource key is
 * "PathFilterSyntaxType" followed by the enum member's name, passed to the base attribute with the
 * BLStrings resource type.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Readability
{
    public class PathFilterSyntaxTypeLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public PathFilterSyntaxTypeLocalizedDescriptionAttribute(PathFilterSyntaxType syntaxType) : base("PathFilterSyntaxType" + syntaxType.ToString(), typeof(BLStrings))
        {
        }
    }
}
