/*
 * Maps each queryable page property to the comparison operators a filter rule may use with it. The
 * operator sets are static arrays built once, when the class is first used. GetValidOps picks one
 * set per property in a switch, and several properties share a set. Properties not named in the
 * switch get every ExpressionOperator value. For the named sets the caller receives the stored
 * array itself, so the same instance comes back on every call.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    /// <summary>
    /// The class's only state is the operator arrays, and nothing in it writes to them after
    /// initialization.
    /// </summary>
    public static class ExpressionOperatorsManager
    {
        /// <summary>
        /// One declaration initializes every operator array, and each array keeps its entries in
        /// the listed order. Each set holds operators of ExpressionOperator, which the evaluators
        /// of ExpressionRowMixin test: the text comparisons for text properties, EqualTo,
        /// NotEqualTo, GreaterThan and LowerThan for numbers, and the robots, status, canonical,
        /// title and link operators for the properties they test.
        /// </summary>
        static ExpressionOperator[]
            pageLinksOps = new ExpressionOperator[] 
            {

            ExpressionOperator.IsPresent,
            ExpressionOperator.IsNotPresent,
            ExpressionOperator.IsPresentMoreThanOnce,

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            ExpressionOperator.LinksToExternalDomain,

            ExpressionOperator.LinksToDomain,
            ExpressionOperator.LinksToDomainExact,
            ExpressionOperator.LinksToDomainNoFollow,
            ExpressionOperator.LinksToDomainNoFollowExact,
            ExpressionOperator.LinksToDomainFollow,
            ExpressionOperator.LinksToDomainFollowExact,
            ExpressionOperator.LinksToExternalDomainFollow,
            ExpressionOperator.LinksToExternalDomainNoFollow,
            ExpressionOperator.LinksToURL,

            },
            ttfbOps = new ExpressionOperator[] 
            {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            bytesOps = new ExpressionOperator[]
            {

            ExpressionOperator.NotEqualTo,

            ExpressionOperator.EqualTo,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            fetchTimeOps = new ExpressionOperator[] {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            crawlingDepthOps = new ExpressionOperator[] 
            {

            ExpressionOperator.NotEqualTo,

            ExpressionOperator.EqualTo,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            parseErrorOps = new ExpressionOperator[] 
            {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            pageImagesOps = new ExpressionOperator[]
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            nestedTablesOps = new ExpressionOperator[]
            {

            ExpressionOperator.NotEqualTo,

            ExpressionOperator.EqualTo,

            },
            domDepthOps = new ExpressionOperator[] 
            {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,
            
            },
            domElementsOps = new ExpressionOperator[] 
            {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,
            
            },
            scriptsOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            blockingScriptsOps = new ExpressionOperator[]
            {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            duplicateScriptURLsOps = new ExpressionOperator[]
            {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            cSSStylesOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            blockingCSSStylesOps = new ExpressionOperator[] 
            {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            duplicateSiteURLsOps = new ExpressionOperator[]
            {

            ExpressionOperator.EqualTo,
            ExpressionOperator.NotEqualTo,
            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            titleOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            },
            linkAnchorTextOps = new ExpressionOperator[] {

            ExpressionOperator.Contains,

            ExpressionOperator.DoesNotContain,

            ExpressionOperator.ExactlyMatches,

            },
            headingsOps = new ExpressionOperator[] 
            {

            ExpressionOperator.IsPresent,
            ExpressionOperator.IsNotPresent,
            ExpressionOperator.IsPresentMoreThanOnce,

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            ExpressionOperator.IsPartOfTitle,
            ExpressionOperator.IsNotPartOfTitle,
            ExpressionOperator.IsBeginningOfTitle,
            ExpressionOperator.IsEndOfTitle,

            },
            headingsCountOps = new ExpressionOperator[] 
            {

            ExpressionOperator.NotEqualTo,

            ExpressionOperator.EqualTo,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LowerThan,

            },
            pathOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.EndsWith,
            ExpressionOperator.DoesNotEndWith,

            ExpressionOperator.ExactlyMatches,

            },
            urlSpecialOps = new ExpressionOperator[] 
            {

            ExpressionOperator.IsNotOK,

            },
            urlOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.EndsWith,
            ExpressionOperator.DoesNotEndWith,

            ExpressionOperator.ExactlyMatches,

            ExpressionOperator.IsCanonical,
            ExpressionOperator.IsNotCanonical,

            },
            htmlOps = new ExpressionOperator[] 
            {

            ExpressionOperator.IsNullOrEmpty,

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,
            ExpressionOperator.ContainsMoreThanOnce,
            ExpressionOperator.ContainsOnlyOnce,

            },
            innerTextOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            },
            metaDescriptionOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            },
            robotsOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            ExpressionOperator.IsFollow,
            ExpressionOperator.IsNofollow,
            ExpressionOperator.IsIndex,
            ExpressionOperator.IsNoindex,

            },
            authOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,

            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith,

            ExpressionOperator.ExactlyMatches,

            },
            httpStatusOps = new ExpressionOperator[] 
            {

            ExpressionOperator.NotEqualTo,
            ExpressionOperator.EqualTo,

            ExpressionOperator.Is2xx,
            ExpressionOperator.Is3xx,
            ExpressionOperator.Is4xx,
            ExpressionOperator.Is5xx,
            ExpressionOperator.IsOK,
            ExpressionOperator.IsRedirect,
            ExpressionOperator.IsNotFound,
            ExpressionOperator.IsNotOK,
            ExpressionOperator.IsHttpStatusValue,

            },
            imageAltAttributeOps = new ExpressionOperator[]
            {
                ExpressionOperator.ExactlyMatches,
                ExpressionOperator.IsNullOrEmpty,
            },
            imageTitleAttributeOps = new ExpressionOperator[]
            {
                ExpressionOperator.ExactlyMatches,
                ExpressionOperator.IsNullOrEmpty,
            };

        /// <summary>
        /// Returns the operator set for a property and never returns null. The named sets are
        /// shared arrays, so callers must treat the result as read-only. Changing an element would
        /// change it for every later lookup of each property mapped to that array.
        /// </summary>
        public static Spider.DB.Entities.ExpressionOperator[] GetValidOps(
            Spider.DB.Entities.QuerableProperty property
        )
        {
            // Each group of stacked case labels returns directly, so no group falls through into
            // the next.
            switch (property)
            {

                // The six count properties share one array, so each Hn count gets the same four
                // operators, listed with NotEqualTo ahead of EqualTo. Code that picks an operator
                // by its position in the result sees a different order here than for TTFB or
                // FetchTime, whose arrays start with EqualTo.
                case QuerableProperty.H1Count:
                case QuerableProperty.H2Count:
                case QuerableProperty.H3Count:
                case QuerableProperty.H4Count:
                case QuerableProperty.H5Count:
                // IsPresent and its variants are not in this set. Presence is offered only through
                // H1 to H6 or AnyHeading below, not through a count property.
                case QuerableProperty.H6Count:
                    // Counts are compared as numbers, so no text or length operators are offered
                    // here.
                    return ExpressionOperatorsManager.headingsCountOps;

                // These seven cases share headingsOps, whose presence operators are evaluated by
                // Present. Present counts a heading when its HeadingType text equals the property
                // name, ignoring case, and counts every non-null heading for AnyHeading. Example:
                // a page with headings typed H1, H2, H2 gives 2 for H2, so IsPresent and
                // IsPresentMoreThanOnce hold. It gives 0 for H3, so of the three presence tests
                // only IsNotPresent holds there, and AnyHeading counts 3.
                case QuerableProperty.H1:
                case QuerableProperty.H2:
                case QuerableProperty.H3:
                case QuerableProperty.H4:
                case QuerableProperty.H5:
                case QuerableProperty.H6:
                // AnyHeading is stacked with the level cases, so it receives the same twelve
                // operators, including the title-relation ones such as IsBeginningOfTitle.
                case QuerableProperty.AnyHeading:
                    return ExpressionOperatorsManager.headingsOps;

                // Bytes, like PageDepth and the heading count properties, gets the four numeric
                // comparisons in the NotEqualTo-first order.
                case QuerableProperty.Bytes:
                    return ExpressionOperatorsManager.bytesOps;

                // fetchTimeOps and ttfbOps hold the same four operators in the same order but are
                // separate arrays. The results for FetchTime and TTFB are therefore equal element
                // by element yet are never the same reference.
                case QuerableProperty.FetchTime:
                    return ExpressionOperatorsManager.fetchTimeOps;

                case QuerableProperty.TTFB:
                    return ExpressionOperatorsManager.ttfbOps;

                // Title gets five text operators. Unlike URL and Path it has no EndsWith or
                // DoesNotEndWith, so this set cannot express an end-of-title rule.
                case QuerableProperty.Title:
                    return ExpressionOperatorsManager.titleOps;

                // URL is the only property in this switch whose set contains IsCanonical and
                // IsNotCanonical, on top of the seven text operators it shares with Path.
                case QuerableProperty.URL:
                    return ExpressionOperatorsManager.urlOps;

                // Path has the same seven text operators as URL, including the EndsWith pair, but
                // no canonical tests.
                case QuerableProperty.Path:
                    return ExpressionOperatorsManager.pathOps;

                // RobotsDirective combines the five basic text operators with four directive
                // tests, IsFollow, IsNofollow, IsIndex and IsNoindex, nine in all.
                case QuerableProperty.RobotsDirective:
                    return ExpressionOperatorsManager.robotsOps;

                // Html has no StartsWith or ExactlyMatches. Besides Contains and DoesNotContain it
                // offers IsNullOrEmpty and the two count-sensitive tests ContainsMoreThanOnce and
                // ContainsOnlyOnce.
                case QuerableProperty.Html:
                    return ExpressionOperatorsManager.htmlOps;

                // InnerText is the narrowest text set here, holding only Contains and
                // DoesNotContain.
                case QuerableProperty.InnerText:
                    return ExpressionOperatorsManager.innerTextOps;

                // MetaDescription and Authority each hold the same five operators as Title, each
                // in its own array.
                case QuerableProperty.MetaDescription:
                    return ExpressionOperatorsManager.metaDescriptionOps;

                case QuerableProperty.Authority:
                    return ExpressionOperatorsManager.authOps;

                // PageDepth maps to crawlingDepthOps, which holds the four numeric comparisons
                // with NotEqualTo listed first.
                case QuerableProperty.PageDepth:
                    return ExpressionOperatorsManager.crawlingDepthOps;

                // PageLinks has the largest named set, eighteen operators: the three presence
                // tests, the five basic text operators, and ten link-target tests such as
                // LinksToDomainNoFollowExact and LinksToURL. It has no GreaterThan or LowerThan,
                // so no numeric comparison is offered for links.
                case QuerableProperty.PageLinks:
                    return ExpressionOperatorsManager.pageLinksOps;

                // LinkAnchorText offers three operators, Contains, DoesNotContain and
                // ExactlyMatches, with no StartsWith pair.
                case QuerableProperty.LinkAnchorText:
                    return ExpressionOperatorsManager.linkAnchorTextOps;

                // ParseErrors gets the four numeric comparisons, starting with EqualTo.
                case QuerableProperty.ParseErrors:
                    return ExpressionOperatorsManager.parseErrorOps;

                // HttpStatus offers EqualTo and NotEqualTo but no GreaterThan or LowerThan. Status
                // ranges are expressed instead through the class tests Is2xx to Is5xx and named
                // tests such as IsRedirect and IsNotFound, eleven operators in all.
                case Spider.DB.Entities.QuerableProperty.HttpStatus:
                    return ExpressionOperatorsManager.httpStatusOps;

                // PageImages, Scripts and CSSStyles each get nine operators. These mix the five
                // basic text operators with the four numeric comparisons, so one property admits
                // both kinds of rule.
                case Spider.DB.Entities.QuerableProperty.PageImages:
                    return ExpressionOperatorsManager.pageImagesOps;

                // NestedTables is limited to NotEqualTo and EqualTo, because GreaterThan and
                // LowerThan are not in its set.
                case Spider.DB.Entities.QuerableProperty.NestedTables:
                    return ExpressionOperatorsManager.nestedTablesOps;

                // DomDepth and DomElements use two separate arrays with the same four numeric
                // operators, EqualTo first.
                case Spider.DB.Entities.QuerableProperty.DomDepth:
                    return ExpressionOperatorsManager.domDepthOps;

                case Spider.DB.Entities.QuerableProperty.DomElements:
                    return ExpressionOperatorsManager.domElementsOps;

                // Scripts gets the same nine-operator mix as PageImages, in its own array.
                case Spider.DB.Entities.QuerableProperty.Scripts:
                    return ExpressionOperatorsManager.scriptsOps;

                // BlockingScripts, DuplicateScriptURLs, BlockingCSSStyles and DuplicateStyleURLs
                // all receive the four numeric comparisons, each from a separate array.
                case Spider.DB.Entities.QuerableProperty.BlockingScripts:
                    return ExpressionOperatorsManager.blockingScriptsOps;

                case Spider.DB.Entities.QuerableProperty.DuplicateScriptURLs:
                    return ExpressionOperatorsManager.duplicateScriptURLsOps;

                case Spider.DB.Entities.QuerableProperty.CSSStyles:
                    return ExpressionOperatorsManager.cSSStylesOps;

                case Spider.DB.Entities.QuerableProperty.BlockingCSSStyles:
                    return ExpressionOperatorsManager.blockingCSSStylesOps;

                // DuplicateStyleURLs is served by the array named duplicateSiteURLsOps.
                case Spider.DB.Entities.QuerableProperty.DuplicateStyleURLs:
                    // duplicateSiteURLsOps holds the same four numeric comparisons as
                    // duplicateScriptURLsOps, so the script and style duplicate counts are offered
                    // identical operators.
                    return ExpressionOperatorsManager.duplicateSiteURLsOps;

                // The two image attribute properties get only ExactlyMatches and IsNullOrEmpty. A
                // rule can test for a missing or empty value or for an exact text, but not for a
                // substring.
                case Spider.DB.Entities.QuerableProperty.ImageAltAttribute:
                    return ExpressionOperatorsManager.imageAltAttributeOps;

                // ImageTitleAttribute has its own array with the same two operators as
                // ImageAltAttribute, in the same order.
                case Spider.DB.Entities.QuerableProperty.ImageTitleAttribute:
                    return ExpressionOperatorsManager.imageTitleAttributeOps;

                // Any property without its own case gets every operator rather than an empty set.
                default:

                    // Enum.GetValues builds a new array on each call, ordered by underlying value.
                    // Unlike the named sets, this result is therefore not shared between callers.
                    return (ExpressionOperator[]) Enum.GetValues(typeof(ExpressionOperator));


            }
        }
    }
}
