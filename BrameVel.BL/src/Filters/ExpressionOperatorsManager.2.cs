/*
 * Decides which filter operators may be paired with each queryable page property. GetValidOps
 * switches on the property and returns one of the static arrays below, and any property without a
 * case gets every ExpressionOperator value. Many fields are plain aliases of another field, so one
 * array instance is handed out for several properties; callers must treat the returned arrays as
 * read-only, because writing into one would change the operator list of every property that shares
 * it. Static initializers run in declaration order, which the alias fields and urlOps depend on.
 */
using System;
using System.Linq;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public static class ExpressionOperatorsManager
    {
        /// <summary>
        /// Returns the operators a filter row may use for the given property. The result is a
        /// shared static array for every listed property and a fresh array only for the default
        /// case.
        /// </summary>
        public static ExpressionOperator[] GetValidOps(QuerableProperty property)
        {
            switch (property)
            {
                // AnyHeading1 through AnyHeading6 get the four ordering operators of
                // headingsCountOps. H1 to H6 and AnyHeading below get the text, presence and title
                // operators of headingsOps instead.
                case QuerableProperty.AnyHeading1:
                case QuerableProperty.AnyHeading2:
                case QuerableProperty.AnyHeading3:
                case QuerableProperty.AnyHeading4:
                case QuerableProperty.AnyHeading5:
                case QuerableProperty.AnyHeading6:
                    return headingsCountOps;

                case QuerableProperty.H1:
                case QuerableProperty.H2:
                case QuerableProperty.H3:
                case QuerableProperty.H4:
                case QuerableProperty.H5:
                case QuerableProperty.H6:
                case QuerableProperty.AnyHeading:
                    return headingsOps;


                // Both byte properties, and the fetch time, depth, error and count properties
                // further down, end up with the same ttfbOps instance through their alias fields.
                case QuerableProperty.FetchedBytesAll:
                case QuerableProperty.FetchedBytesAfterDecompression:
                    return bytesOps;

                case QuerableProperty.TimeToSpendFetchingResources:
                    return fetchTimeOps;

                case QuerableProperty.TimeTillFirstByte:
                    return ttfbOps;

                case QuerableProperty.Title:
                    return titleOps;

                case QuerableProperty.Url:
                    return urlOps;

                case QuerableProperty.Path:
                    return pathOps;

                case QuerableProperty.Robots:
                    return robotsOps;

                case QuerableProperty.Html:
                    return htmlOps;

                case QuerableProperty.InnerText:
                    return innerTextOps;

                case QuerableProperty.MetaDescription:
                    return metaDescriptionOps;

                case QuerableProperty.Auth:
                    return authOps;

                case QuerableProperty.CrawlingDepth:
                    return crawlingDepthOps;

                case QuerableProperty.PageLinks:
                    return pageLinksOps;

                case QuerableProperty.LinkAnchorText:
                    return linkAnchorTextOps;

                case QuerableProperty.ParseError:

                    return parseErrorOps;

                case QuerableProperty.HttpStatusCode:

                    return httpStatusOps;

                case QuerableProperty.PageImages:
                    return pageImagesOps;

                case QuerableProperty.NestedTables:
                    return nestedTablesOps;

                case QuerableProperty.DOMDepth:
                    return domDepthOps;

                case QuerableProperty.DOMElements:
                    return domElementsOps;

                case QuerableProperty.Scripts:
                    return scriptsOps;

                case QuerableProperty.BlockingScripts:
                    return blockingScriptsOps;

                case QuerableProperty.DuplicateScriptURLs:
                    return duplicateScriptURLsOps;

                case QuerableProperty.CSSStyles:
                    return cSSStylesOps;

                case QuerableProperty.BlockingCSSStyles:
                    return blockingCSSStylesOps;

                case QuerableProperty.DuplicateSiteURLs:
                    return duplicateSiteURLsOps;

                case QuerableProperty.ImageAltAttribute:
                    return imageAltAttributeOps;

                case QuerableProperty.ImageTitleAttribute:
                    return imageTitleAttributeOps;


                // Enum.GetValues builds a new array holding every ExpressionOperator member,
                // including the robots and status-code operators. The cast succeeds because the
                // runtime array is already an ExpressionOperator[].
                default:
                    return (ExpressionOperator[])Enum.GetValues(typeof(ExpressionOperator));
            }
        }



        /// <summary>
        /// Link relationship operators. IsExternallyLinkedBy, IsInternallyLinkedBy and
        /// LinksExternallyTo each come in plain, follow and nofollow forms, and LinksInternallyTo
        /// appears alone, for ten entries in all.
        /// </summary>
        static ExpressionOperator[] pageLinksOps = new ExpressionOperator[] { ExpressionOperator.IsExternallyLinkedBy, ExpressionOperator.IsExternallyLinkedByWithFollowRel, ExpressionOperator.IsExternallyLinkedByWithNoFollowRel, ExpressionOperator.IsInternallyLinkedBy, ExpressionOperator.IsInternallyLinkedByWithFollowRel, ExpressionOperator.IsInternallyLinkedByWithNoFollowRel, ExpressionOperator.LinksExternallyTo, ExpressionOperator.LinksExternallyToWithFollowRel, ExpressionOperator.LinksExternallyToWithNoFollowRel, ExpressionOperator.LinksInternallyTo };

        /// <summary>
        /// The four ordering comparisons used by every numeric property. The fields from bytesOps
        /// through duplicateSiteURLsOps all point to this same instance.
        /// </summary>
        static ExpressionOperator[] ttfbOps = new ExpressionOperator[] { ExpressionOperator.Greater, ExpressionOperator.GreaterEqual, ExpressionOperator.Less, ExpressionOperator.LessEqual };

        /// <summary>
        /// This alias copies the reference held by ttfbOps when the class initializes. It relies on
        /// ttfbOps being declared above it; moved above that declaration, it would read null and
        /// GetValidOps would return null for the byte properties.
        /// </summary>
        static ExpressionOperator[] bytesOps = ttfbOps;

        static ExpressionOperator[] fetchTimeOps = ttfbOps;

        static ExpressionOperator[] crawlingDepthOps = ttfbOps;

        static ExpressionOperator[] parseErrorOps = ttfbOps;

        static ExpressionOperator[] pageImagesOps = ttfbOps;

        static ExpressionOperator[] nestedTablesOps = ttfbOps;

        static ExpressionOperator[] domDepthOps = ttfbOps;

        static ExpressionOperator[] domElementsOps = ttfbOps;

        static ExpressionOperator[] scriptsOps = ttfbOps;

        static ExpressionOperator[] blockingScriptsOps = ttfbOps;

        static ExpressionOperator[] duplicateScriptURLsOps = ttfbOps;

        static ExpressionOperator[] cSSStylesOps = ttfbOps;

        static ExpressionOperator[] blockingCSSStylesOps = ttfbOps;

        static ExpressionOperator[] duplicateSiteURLsOps = ttfbOps;

        /// <summary>
        /// String comparisons for the page title: equality with and without case, emptiness,
        /// prefix, suffix and substring. linkAnchorTextOps reuses this same instance.
        /// </summary>
        static ExpressionOperator[] titleOps = new ExpressionOperator[] { ExpressionOperator.NotEqual, ExpressionOperator.Equal, ExpressionOperator.IsEmpty, ExpressionOperator.EqualCaseSensitive, ExpressionOperator.NotEqualCaseSensitive, ExpressionOperator.StartsWith, ExpressionOperator.EndsWith, ExpressionOperator.Contains };

        static ExpressionOperator[] linkAnchorTextOps = titleOps;

      

        /// <summary>
        /// Heading text operators. This is the only list that holds PRESENT, NOT_PRESENT,
        /// PRESENT_MORE_THAN_ONCE and the four title-relation operators.
        /// </summary>
        static ExpressionOperator[] headingsOps = new ExpressionOperator[] { ExpressionOperator.NotEqual, ExpressionOperator.Equal, ExpressionOperator.IsEmpty, ExpressionOperator.Contains, ExpressionOperator.PRESENT, ExpressionOperator.NOT_PRESENT, ExpressionOperator.PRESENT_MORE_THAN_ONCE, ExpressionOperator.EqualCaseSensitive, ExpressionOperator.NotEqualCaseSensitive, ExpressionOperator.StartsWith, ExpressionOperator.EndsWith, ExpressionOperator.IS_PART_OF_TITLE, ExpressionOperator.IS_NOT_PART_OF_TITLE, ExpressionOperator.IS_BEGINNING_OF_TITLE, ExpressionOperator.IS_END_OF_TITLE };

        /// <summary>
        /// Holds the same four operators as ttfbOps but is a separate array instance, so the two
        /// can change independently.
        /// </summary>
        static ExpressionOperator[] headingsCountOps = new ExpressionOperator[] { ExpressionOperator.Greater, ExpressionOperator.GreaterEqual, ExpressionOperator.Less, ExpressionOperator.LessEqual };

        /// <summary>
        /// The eight string operators for paths. urlOps starts from these.
        /// </summary>
        static ExpressionOperator[] pathOps = new ExpressionOperator[] { ExpressionOperator.NotEqual, ExpressionOperator.Equal, ExpressionOperator.IsEmpty, ExpressionOperator.Contains, ExpressionOperator.EqualCaseSensitive, ExpressionOperator.NotEqualCaseSensitive, ExpressionOperator.StartsWith, ExpressionOperator.EndsWith };

        static ExpressionOperator[] urlSpecialOps = new ExpressionOperator[] {  ExpressionOperator.EqualToFullDuplicate, ExpressionOperator.EqualToPartialDuplicate };

        /// <summary>
        /// Concat builds a new ten-entry array once, at class initialization: the eight pathOps
        /// entries followed by the two duplicate operators. Both source fields must be declared
        /// above this one, or the initializer would read null and throw.
        /// </summary>
        static ExpressionOperator[] urlOps = pathOps.Concat(urlSpecialOps).ToArray();

        /// <summary>
        /// The only list with NotContains and ContainsCaseSensitive. It has no IsEmpty, StartsWith
        /// or EndsWith. innerTextOps and metaDescriptionOps share this instance.
        /// </summary>
        static ExpressionOperator[] htmlOps = new ExpressionOperator[] { ExpressionOperator.NotEqual, ExpressionOperator.Equal, ExpressionOperator.NotContains, ExpressionOperator.ContainsCaseSensitive, ExpressionOperator.Contains };

        static ExpressionOperator[] innerTextOps = htmlOps;
        static ExpressionOperator[] metaDescriptionOps = htmlOps;


        /// <summary>
        /// Robots directives use dedicated operators and no string comparison.
        /// </summary>
        static ExpressionOperator[] robotsOps = new ExpressionOperator[] { ExpressionOperator.Index, ExpressionOperator.NoIndex, ExpressionOperator.Follow, ExpressionOperator.NoFollow };

        /// <summary>
        /// Whole-value equality only, with or without case. There are no emptiness or substring
        /// checks.
        /// </summary>
        static ExpressionOperator[] authOps = new ExpressionOperator[] { ExpressionOperator.NotEqual, ExpressionOperator.Equal, ExpressionOperator.EqualCaseSensitive, ExpressionOperator.NotEqualCaseSensitive };

        /// <summary>
        /// Status-code class operators. Both the class-wide checks and the XX-style variants are
        /// offered, plus IsAnyError.
        /// </summary>
        static ExpressionOperator[] httpStatusOps = new ExpressionOperator[] { 
            ExpressionOperator.IsInformationalStatusCode, 
            ExpressionOperator.IsSuccessStatusCode,
            ExpressionOperator.IsRedirectionStatusCode,
            ExpressionOperator.IsClientErrorStatusCode,
            ExpressionOperator.IsServerErrorStatusCode,
            ExpressionOperator.IsRedirectXXStatusCode,
            ExpressionOperator.Is4XXErrorStatusCode,
            ExpressionOperator.Is5XXErrorStatusCode,
            ExpressionOperator.IsAnyError
        };

        /// <summary>
        /// The eight titleOps operators in the same order, plus IsMissing. It is a separate array,
        /// so IsMissing does not reach title or anchor-text filters.
        /// </summary>
        static ExpressionOperator[] imageAltAttributeOps = new ExpressionOperator[] { 
             ExpressionOperator.NotEqual, 
             ExpressionOperator.Equal, 
             ExpressionOperator.IsEmpty, 
             ExpressionOperator.EqualCaseSensitive,
             ExpressionOperator.NotEqualCaseSensitive,
             ExpressionOperator.StartsWith,
             ExpressionOperator.EndsWith,
             ExpressionOperator.Contains,
             ExpressionOperator.IsMissing
        };

        /// <summary>
        /// Alias of the alt-attribute list, so both image attribute properties share one instance.
        /// </summary>
        static ExpressionOperator[] imageTitleAttributeOps = imageAltAttributeOps;       


       
    }
}
