/*
 * Enumerates the page properties an expression can query. Each member is tagged with
 * QuerablePropertyLocalizedDescription, which receives the member itself and a
 * QuerablePropertyGroup, so a display name and a group such as Content or Performances go with
 * every value. Only Title to Html carry explicit numbers (0 to 4); the rest count on from there,
 * so their numbers depend on member order.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.Spider.DB.Entities
{
    public enum QuerableProperty
    {
        [QuerablePropertyLocalizedDescription(Title, QuerablePropertyGroup.MetaData)]
        Title = 0,

        [QuerablePropertyLocalizedDescription(URL, QuerablePropertyGroup.Http)]
        URL = 1,

        [QuerablePropertyLocalizedDescription(Path, QuerablePropertyGroup.Http)]
        Path = 2,

        [QuerablePropertyLocalizedDescription(RobotsDirective, QuerablePropertyGroup.MetaData)]
        RobotsDirective = 3,

        [QuerablePropertyLocalizedDescription(Html, QuerablePropertyGroup.Content)]
        Html = 4,

        /// <summary>
        /// Numbering turns implicit here: InnerText is 5, MetaDescription 6, and so on up to
        /// ImageTitleAttribute at 41, so inserting a member above any of these renumbers every
        /// member after it.
        /// </summary>
        [QuerablePropertyLocalizedDescription(InnerText, QuerablePropertyGroup.Content)]
        InnerText,

        [QuerablePropertyLocalizedDescription(MetaDescription, QuerablePropertyGroup.MetaData)]
        MetaDescription,

        /// <summary>
        /// Authority is grouped under Others, not Http with URL and Path, so any group-based list
        /// shows it apart from them.
        /// </summary>
        [QuerablePropertyLocalizedDescription(Authority, QuerablePropertyGroup.Others)]
        Authority,

        [QuerablePropertyLocalizedDescription(TTFB, QuerablePropertyGroup.Performances)]
        TTFB,

        [QuerablePropertyLocalizedDescription(FetchTime, QuerablePropertyGroup.Performances)]
        FetchTime,

        [QuerablePropertyLocalizedDescription(Bytes, QuerablePropertyGroup.Performances)]
        Bytes,

        [QuerablePropertyLocalizedDescription(ViewStateBytes, QuerablePropertyGroup.Performances)]
        ViewStateBytes,

        [QuerablePropertyLocalizedDescription(H1, QuerablePropertyGroup.Content)]
        H1,

        [QuerablePropertyLocalizedDescription(H2, QuerablePropertyGroup.Content)]
        H2,

        [QuerablePropertyLocalizedDescription(H3, QuerablePropertyGroup.Content)]
        H3,

        [QuerablePropertyLocalizedDescription(H4, QuerablePropertyGroup.Content)]
        H4,

        [QuerablePropertyLocalizedDescription(H5, QuerablePropertyGroup.Content)]
        H5,

        [QuerablePropertyLocalizedDescription(H6, QuerablePropertyGroup.Content)]
        H6,

        /// <summary>
        /// AnyHeading (18) sits after H6 (17) and before the per-level counts H1Count to H6Count
        /// (19 to 24).
        /// </summary>
        [QuerablePropertyLocalizedDescription(AnyHeading, QuerablePropertyGroup.Content)]
        AnyHeading,

        [QuerablePropertyLocalizedDescription(H1Count, QuerablePropertyGroup.Content)]
        H1Count,

        [QuerablePropertyLocalizedDescription(H2Count, QuerablePropertyGroup.Content)]
        H2Count,

        [QuerablePropertyLocalizedDescription(H3Count, QuerablePropertyGroup.Content)]
        H3Count,

        [QuerablePropertyLocalizedDescription(H4Count, QuerablePropertyGroup.Content)]
        H4Count,

        [QuerablePropertyLocalizedDescription(H5Count, QuerablePropertyGroup.Content)]
        H5Count,

        [QuerablePropertyLocalizedDescription(H6Count, QuerablePropertyGroup.Content)]
        H6Count,

        [QuerablePropertyLocalizedDescription(PageDepth, QuerablePropertyGroup.Others)]
        PageDepth,

        /// <summary>
        /// PageLinks and LinkAnchorText are the only members in the Links group.
        /// </summary>
        [QuerablePropertyLocalizedDescription(PageLinks, QuerablePropertyGroup.Links)]
        PageLinks,

        [QuerablePropertyLocalizedDescription(LinkAnchorText, QuerablePropertyGroup.Links)]
        LinkAnchorText,

        [QuerablePropertyLocalizedDescription(ParseErrors, QuerablePropertyGroup.Others)]
        ParseErrors,

        /// <summary>
        /// HttpStatus also falls in Others, not Http; the Http group holds only URL and Path.
        /// </summary>
        [QuerablePropertyLocalizedDescription(HttpStatus, QuerablePropertyGroup.Others)]
        HttpStatus,

        [QuerablePropertyLocalizedDescription(PageImages, QuerablePropertyGroup.Images)]
        PageImages,

        /// <summary>
        /// From NestedTables (31) to DuplicateStyleURLs (39) every member is in Performances, which
        /// also holds TTFB, FetchTime, Bytes and ViewStateBytes.
        /// </summary>
        [QuerablePropertyLocalizedDescription(NestedTables, QuerablePropertyGroup.Performances)]
        NestedTables,

        [QuerablePropertyLocalizedDescription(DomDepth, QuerablePropertyGroup.Performances)]
        DomDepth,

        [QuerablePropertyLocalizedDescription(DomElements, QuerablePropertyGroup.Performances)]
        DomElements,

        [QuerablePropertyLocalizedDescription(Scripts, QuerablePropertyGroup.Performances)]
        Scripts,

        [QuerablePropertyLocalizedDescription(BlockingScripts, QuerablePropertyGroup.Performances)]
        BlockingScripts,

        [QuerablePropertyLocalizedDescription(DuplicateScriptURLs, QuerablePropertyGroup.Performances)]
        DuplicateScriptURLs,

        [QuerablePropertyLocalizedDescription(CSSStyles, QuerablePropertyGroup.Performances)]
        CSSStyles,

        [QuerablePropertyLocalizedDescription(BlockingCSSStyles, QuerablePropertyGroup.Performances)]
        BlockingCSSStyles,

        [QuerablePropertyLocalizedDescription(DuplicateStyleURLs, QuerablePropertyGroup.Performances)]
        DuplicateStyleURLs,

        /// <summary>
        /// The image attribute members (40 and 41) join PageImages in Images; no member here uses
        /// QuerablePropertyGroup.None.
        /// </summary>
        [QuerablePropertyLocalizedDescription(ImageAltAttribute, QuerablePropertyGroup.Images)]
        ImageAltAttribute,

        [QuerablePropertyLocalizedDescription(ImageTitleAttribute, QuerablePropertyGroup.Images)]
        ImageTitleAttribute,
    }
}
