/*
 * Holds the inputs for a link search and an attribute that looks up a match type's localized
 * description in BLStrings under "LinkFinderEnumMatchType_" followed by the enum member name.
 */
using System;
using System.Resources;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Links
{
    /// <summary>
    /// A class that represents parameters to a link finder.
    /// </summary>
    public class LinkFinderParams
    {
        public Uri UrlToMatch { get; set; }
        public EnumMatchType MatchType { get; set; }
        public Uri DomainLinkedTo { get; set; }
    }
    public class LinkFinderEnumMatchTypeLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public LinkFinderEnumMatchTypeLocalizedDescriptionAttribute(EnumMatchType mt) : base("LinkFinderEnumMatchType_" + mt.ToString(), typeof(BLStrings))
        {
        }
    }
}
