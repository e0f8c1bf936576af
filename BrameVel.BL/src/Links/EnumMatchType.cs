/*
 * How the link finder picks links by their target: the domain exactly or with its subdomains, the
 * URL exactly or partly, every link except those to a domain (exactly or with subdomains), or all
 * links.
 */
namespace BrameVel.BL.Links
{
    public enum EnumMatchType
    {
        [LinkFinderEnumMatchTypeLocalizedDescription(EnumMatchType.DomainExact)]
        DomainExact,
        [LinkFinderEnumMatchTypeLocalizedDescription(EnumMatchType.Domain)]
        Domain,
        [LinkFinderEnumMatchTypeLocalizedDescription(EnumMatchType.UrlExact)]
        UrlExact,
        [LinkFinderEnumMatchTypeLocalizedDescription(EnumMatchType.UrlPartial)]
        UrlPartial,
        [LinkFinderEnumMatchTypeLocalizedDescription(EnumMatchType.ExcludeDomain)]
        ExcludeDomain,
        [LinkFinderEnumMatchTypeLocalizedDescription(EnumMatchType.ExcludeDomainExact)]
        ExcludeDomainExact,
        [LinkFinderEnumMatchTypeLocalizedDescription(EnumMatchType.AllLinks)]
        AllLinks,

        /* other names callers use for the values above; Mono's ToString() gives the three that carry
           their value's description */

        AnchorTextAndExpectedTargetPart = Domain,
        [Spider.Helper.LocalizedDescription("LinkFinderEnumMatchType_DomainExact", typeof(BLStrings))]
        AnchorTextAndTargetUrl = DomainExact,
        AnyAnchorTextButExpectedTargetPart = UrlPartial,
        BeginsWith = UrlPartial,
        [Spider.Helper.LocalizedDescription("LinkFinderEnumMatchType_UrlExact", typeof(BLStrings))]
        AnyAnchorTextButTargetUrl = UrlExact,
        Equal = UrlExact,
        Equals = UrlExact,
        ExactMatch = UrlExact,
        MatchBoth = UrlExact,
        [Spider.Helper.LocalizedDescription("LinkFinderEnumMatchType_ExcludeDomain", typeof(BLStrings))]
        AnyPageWithAnyAnchorTextButExpectedTargetPart = ExcludeDomain,
        AnyPageWithAnyAnchorTextButTargetUrl = ExcludeDomainExact,
        Orphaned = AllLinks
    }
}
