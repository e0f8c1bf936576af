/*
 * Gives LinksFilterEnum values localized descriptions by handing the base attribute a resource key
 * and the Strings resource type.
 */
using BrameVel.Spider.Helper;
using BrameVel.WinFormGui.Resources;
using BrameVel.BL.Links;

namespace BrameVel.WinFormGui.Forms
{
    public class LinksFilterEnumLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        /// <summary>
        /// The key is the enum member's name prefixed with LinksFilterEnum_.
        /// </summary>
        public LinksFilterEnumLocalizedDescriptionAttribute(LinksFilterEnum filter)
            : base("LinksFilterEnum_" + filter.ToString(), typeof (Strings))
        {
        }
    }
}
