/*
 * Enumerates the assertions an expression can make about a crawled page, from text tests through
 * robots, canonical, title, link-domain and HTTP-status checks. Every member has an explicit
 * number, 0 to 46, so reordering the lines never changes a stored value. Each member carries
 * ExpressionOperatorLocalizedDescription with the member itself as its argument, which ties
 * display text to the value rather than to its position.
 */
using BrameVel.Spider.Helper;

namespace BrameVel.Spider.DB.Entities
{
    /// <summary>
    /// Operator defining an assertion about a crawled page
    /// </summary>
    public enum ExpressionOperator
    {
        /// <summary>
        /// Inside its own enum a member name resolves to that member, so this attribute receives
        /// ExpressionOperator.Contains; new members should pass their own member the same way, not
        /// a string.
        /// </summary>
        [ExpressionOperatorLocalizedDescription(Contains)]

        Contains = 0,

        [ExpressionOperatorLocalizedDescription(DoesNotContain)]

        DoesNotContain = 1,

        [ExpressionOperatorLocalizedDescription(ExactlyMatches)]

        ExactlyMatches = 2,

        [ExpressionOperatorLocalizedDescription(ContainsMoreThanOnce)]

        ContainsMoreThanOnce = 3,

        [ExpressionOperatorLocalizedDescription(ContainsOnlyOnce)]

        ContainsOnlyOnce = 4,

        [ExpressionOperatorLocalizedDescription(ContainsAny)]

        ContainsAny = 5,

        /// <summary>
        /// Values 6 to 9 form positive and negative pairs (IsFollow and IsNofollow, IsIndex and
        /// IsNoindex), as do 10 to 13 for prefixes and suffixes and 14 to 15 for canonical.
        /// </summary>
        [ExpressionOperatorLocalizedDescription(IsFollow)]

        IsFollow = 6,

        [ExpressionOperatorLocalizedDescription(IsNofollow)]

        IsNofollow = 7,

        [ExpressionOperatorLocalizedDescription(IsIndex)]

        IsIndex = 8,

        [ExpressionOperatorLocalizedDescription(IsNoindex)]

        IsNoindex = 9,

        [ExpressionOperatorLocalizedDescription(StartsWith)]

        StartsWith = 10,

        [ExpressionOperatorLocalizedDescription(DoesNotStartWith)]

        DoesNotStartWith = 11,

        [ExpressionOperatorLocalizedDescription(EndsWith)]

        EndsWith = 12,

        [ExpressionOperatorLocalizedDescription(DoesNotEndWith)]

        DoesNotEndWith = 13,

        [ExpressionOperatorLocalizedDescription(IsCanonical)]

        IsCanonical = 14,

        [ExpressionOperatorLocalizedDescription(IsNotCanonical)]

        IsNotCanonical = 15,

        [ExpressionOperatorLocalizedDescription(GreaterThan)]

        GreaterThan = 16,

        [ExpressionOperatorLocalizedDescription(LowerThan)]

        LowerThan = 17,

        [ExpressionOperatorLocalizedDescription(EqualTo)]

        EqualTo = 18,

        [ExpressionOperatorLocalizedDescription(NotEqualTo)]
        NotEqualTo = 19,

        [ExpressionOperatorLocalizedDescription(IsPresent)]

        IsPresent = 20,

        [ExpressionOperatorLocalizedDescription(IsPresentMoreThanOnce)]

        IsPresentMoreThanOnce = 21,

        [ExpressionOperatorLocalizedDescription(IsNotPresent)]

        IsNotPresent = 22,

        [ExpressionOperatorLocalizedDescription(IsPartOfTitle)]

        IsPartOfTitle = 23,

        [ExpressionOperatorLocalizedDescription(IsNotPartOfTitle)]

        IsNotPartOfTitle = 24,

        [ExpressionOperatorLocalizedDescription(IsBeginningOfTitle)]

        IsBeginningOfTitle = 25,

        [ExpressionOperatorLocalizedDescription(IsEndOfTitle)]

        IsEndOfTitle = 26,

        /// <summary>
        /// Values 27 to 35 split link-domain checks by exact match and by follow or nofollow; the
        /// external-domain trio (33 to 35) has no exact variant.
        /// </summary>
        [ExpressionOperatorLocalizedDescription(LinksToDomain)]

        LinksToDomain = 27,

        [ExpressionOperatorLocalizedDescription(LinksToDomainExact)]

        LinksToDomainExact = 28,

        [ExpressionOperatorLocalizedDescription(LinksToDomainNoFollow)]

        LinksToDomainNoFollow = 29,

        [ExpressionOperatorLocalizedDescription(LinksToDomainNoFollowExact)]

        LinksToDomainNoFollowExact = 30,

        [ExpressionOperatorLocalizedDescription(LinksToDomainFollow)]

        LinksToDomainFollow = 31,

        [ExpressionOperatorLocalizedDescription(LinksToDomainFollowExact)]

        LinksToDomainFollowExact = 32,

        [ExpressionOperatorLocalizedDescription(LinksToExternalDomain)]

        LinksToExternalDomain = 33,

        [ExpressionOperatorLocalizedDescription(LinksToExternalDomainFollow)]

        LinksToExternalDomainFollow = 34,

        [ExpressionOperatorLocalizedDescription(LinksToExternalDomainNoFollow)]

        LinksToExternalDomainNoFollow = 35,

        [ExpressionOperatorLocalizedDescription(LinksToURL)]

        LinksToURL = 36,

        /// <summary>
        /// Is2xx to Is5xx (37 to 40) name status-code classes, while 41 to 45 name a specific value
        /// or outcome; there is no Is1xx member.
        /// </summary>
        [ExpressionOperatorLocalizedDescription(Is2xx)]

        Is2xx = 37,

        [ExpressionOperatorLocalizedDescription(Is3xx)]

        Is3xx = 38,

        [ExpressionOperatorLocalizedDescription(Is4xx)]

        Is4xx = 39,

        [ExpressionOperatorLocalizedDescription(Is5xx)]

        Is5xx = 40,

        [ExpressionOperatorLocalizedDescription(IsHttpStatusValue)]

        IsHttpStatusValue = 41,

        [ExpressionOperatorLocalizedDescription(IsOK)]

        IsOK = 42,

        [ExpressionOperatorLocalizedDescription(IsRedirect)]

        IsRedirect = 43,

        [ExpressionOperatorLocalizedDescription(IsNotFound)]

        IsNotFound = 44,

        [ExpressionOperatorLocalizedDescription(IsNotOK)]

        IsNotOK = 45,

        /// <summary>
        /// IsNullOrEmpty is the highest value, 46; a new member would take 47, and the trailing
        /// comma lets it be appended without editing this line.
        /// </summary>
        [ExpressionOperatorLocalizedDescription(IsNullOrEmpty)]

        IsNullOrEmpty = 46,
    }

}
