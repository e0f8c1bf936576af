/*
 * Looks up an enum description in the Strings resources under the key LinksFilterEnum_ followed by
 * the member name, so a member X reads key LinksFilterEnum_X.
 */
using BrameVel.Spider.Helper;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public class LinksFilterEnumLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public LinksFilterEnumLocalizedDescriptionAttribute(LinksFilterEnum filter)
            : base("LinksFilterEnum_" + filter.ToString(), typeof(Strings))
        {}
    }
}
