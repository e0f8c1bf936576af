/*
 * Describes a VerifiedWith value with the BLStrings resource whose key is "ASVerifiedWith" plus
 * the member name, such as ASVerifiedWithGWT.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Sites
{
    public class VerifiedWithLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public VerifiedWithLocalizedDescriptionAttribute(VerifiedWith verifiedWith)
            : base(string.Concat("ASVerifiedWith", verifiedWith.ToString()), typeof(BLStrings)) 
        { }
    }
}
