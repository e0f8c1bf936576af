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
        /// the listed order. Many sets end with None, while the two image attribute sets end with
        /// Null. Some sets have the same members in the same order but are separate instances:
        /// ttfbOps and fetchTimeOps; bytesOps, crawlingDepthOps and headingsCountOps; titleOps and
        /// metaDescriptionOps; robotsOps and authOps; urlOps and pathOps; and the two image
        /// attribute sets. domDepthOps and domElementsOps hold the same members as bytesOps but
        /// list Equals before NotEqual.
        /// </summary>
        static ExpressionOperator[]
            pageLinksOps = new ExpressionOperator[] 
            {

            ExpressionOperator.IsPresent,
            ExpressionOperator.DoesNotAppear,
            ExpressionOperator.CountExceds,

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.OutsideDomain,
            ExpressionOperator.OutboundPath,
            ExpressionOperator.OnPath,

            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.None
            },
            ttfbOps = new ExpressionOperator[] 
            {

            ExpressionOperator.INRange,
            ExpressionOperator.OutRange

            },
            bytesOps = new ExpressionOperator[]
            {

            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,

            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LessThan

            },
            fetchTimeOps = new ExpressionOperator[] {

            ExpressionOperator.INRange,
            ExpressionOperator.OutRange

            },
            crawlingDepthOps = new ExpressionOperator[] 
            {

            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,

            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LessThan

            },
            parseErrorOps = new ExpressionOperator[] 
            {

            ExpressionOperator.AtRow,
            ExpressionOperator.ErrorCount

            },
            pageImagesOps = new ExpressionOperator[]
            {

            ExpressionOperator.NotLarger,
            ExpressionOperator.NotSmaller,

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.None

            },
            nestedTablesOps = new ExpressionOperator[]
            {

            ExpressionOperator.AtDepth,

            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch

            },
            domDepthOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LessThan
            
            },
            domElementsOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LessThan
            
            },
            scriptsOps = new ExpressionOperator[] 
            {

            ExpressionOperator.AtRow,
            
            ExpressionOperator.NotInRange,
            ExpressionOperator.NotBehindTheFold,
            ExpressionOperator.MustBeDeferred,
            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.None
            },
            blockingScriptsOps = new ExpressionOperator[]
            {

            ExpressionOperator.AtRow

            },
            duplicateScriptURLsOps = new ExpressionOperator[]
            {

            ExpressionOperator.AtRow

            },
            cSSStylesOps = new ExpressionOperator[] 
            {

            ExpressionOperator.AtRow,
            ExpressionOperator.NotInRange,
            ExpressionOperator.NotBehindTheFold,
            ExpressionOperator.MustBeAsync,
            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.None
            },
            blockingCSSStylesOps = new ExpressionOperator[] 
            {

            ExpressionOperator.AtRow

            },
            duplicateSiteURLsOps = new ExpressionOperator[]
            {

            ExpressionOperator.AtRow

            },
            titleOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,
            ExpressionOperator.NotInRange,
            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.None
            },
            linkAnchorTextOps = new ExpressionOperator[] {

            ExpressionOperator.Contains,

            ExpressionOperator.NotContains,

            ExpressionOperator.Equals,
            ExpressionOperator.NotEqual,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,

            ExpressionOperator.None

            },
            headingsOps = new ExpressionOperator[] 
            {

            ExpressionOperator.IsPresent,
            ExpressionOperator.DoesNotAppear,
            ExpressionOperator.CountExceds,

            ExpressionOperator.AtRow,

            ExpressionOperator.NotInRange,
            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,

            ExpressionOperator.None
            },
            headingsCountOps = new ExpressionOperator[] 
            {

            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,

            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.GreaterThan,
            ExpressionOperator.LessThan

            },
            pathOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.EndsWith,
            ExpressionOperator.EndsWithMatch,
            ExpressionOperator.NotEndsWith,
            ExpressionOperator.NotEndsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,

            ExpressionOperator.None

            },
            urlSpecialOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Duplicates,
            ExpressionOperator.Not200

            },
            urlOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.EndsWith,
            ExpressionOperator.EndsWithMatch,
            ExpressionOperator.NotEndsWith,
            ExpressionOperator.NotEndsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,

            ExpressionOperator.None

            },
            htmlOps = new ExpressionOperator[] 
            {

            ExpressionOperator.NoHTMLPresent

            },
            innerTextOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,

            ExpressionOperator.None

            },
            metaDescriptionOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,
            ExpressionOperator.NotInRange,
            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.None

            },
            robotsOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,

            ExpressionOperator.None

            },
            authOps = new ExpressionOperator[] 
            {

            ExpressionOperator.Contains,
            ExpressionOperator.ContainsMatch,
            ExpressionOperator.NotContains,
            ExpressionOperator.NotContainsMatch,

            ExpressionOperator.BeginsWith,
            ExpressionOperator.BeginsWithMatch,
            ExpressionOperator.NotBeginsWith,
            ExpressionOperator.NotBeginsWithMatch,

            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,

            ExpressionOperator.LongerThan,
            ExpressionOperator.ShorterThan,
            ExpressionOperator.NotLongerThan,
            ExpressionOperator.NotShorterThan,

            ExpressionOperator.None

            },
            httpStatusOps = new ExpressionOperator[] 
            {

            ExpressionOperator.NotEqual,
            ExpressionOperator.NotEqualMatch,
            ExpressionOperator.Equals,
            ExpressionOperator.EqualsMatch,
            ExpressionOperator.INRange,
            ExpressionOperator.OutRange,

            ExpressionOperator.None

            },
            imageAltAttributeOps = new ExpressionOperator[]
            {
                ExpressionOperator.NotEqual,
                ExpressionOperator.NotEqualMatch,
                ExpressionOperator.Equals,
                ExpressionOperator.EqualsMatch,
                ExpressionOperator.LongerThan,
                ExpressionOperator.ShorterThan,
                ExpressionOperator.NotLongerThan,
                ExpressionOperator.NotShorterThan,
                ExpressionOperator.INRange,
                ExpressionOperator.OutRange,
                ExpressionOperator.NotInRange,
                ExpressionOperator.Null
            },
            imageTitleAttributeOps = new ExpressionOperator[]
            {
                ExpressionOperator.NotEqual,
                ExpressionOperator.NotEqualMatch,
                ExpressionOperator.Equals,
                ExpressionOperator.EqualsMatch,
                ExpressionOperator.LongerThan,
                ExpressionOperator.ShorterThan,
                ExpressionOperator.NotLongerThan,
                ExpressionOperator.NotShorterThan,
                ExpressionOperator.INRange,
                ExpressionOperator.OutRange,
                ExpressionOperator.NotInRange,
                ExpressionOperator.Null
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

                // All six heading count properties share one numeric set. It holds equality and
                // inequality with their Match forms, INRange, OutRange, GreaterThan and LessThan,
                // and has no None entry.
                case QuerableProperty.H1Count:
                case QuerableProperty.H2Count:
                case QuerableProperty.H3Count:
                case QuerableProperty.H4Count:
                case QuerableProperty.H5Count:
                case QuerableProperty.H6Count:
                    // Counts are compared as numbers, so no text or length operators are offered
                    // here.
                    return ExpressionOperatorsManager.headingsCountOps;

                // The six single-level heading properties and Headings share the widest text set.
                // It adds IsPresent, DoesNotAppear, CountExceds and AtRow to the range, text and
                // length operators. These are the properties that Present.OccurrenceCount can
                // match: Headings matches every heading, and the others match by heading type
                // name.
                case QuerableProperty.H1:
                case QuerableProperty.H2:
                case QuerableProperty.H3:
                case QuerableProperty.H4:
                case QuerableProperty.H5:
                case QuerableProperty.H6:
                case QuerableProperty.Headings:
                    return ExpressionOperatorsManager.headingsOps;

                // Raw and gzipped byte sizes use the same numeric members as crawling depth and
                // heading counts.
                case QuerableProperty.Bytes:
                case QuerableProperty.BytesGZiped:
                    return ExpressionOperatorsManager.bytesOps;

                // Fetch time and TTFB allow only INRange and OutRange, served from two separate
                // arrays with identical content.
                case QuerableProperty.FetchTime:
                    return ExpressionOperatorsManager.fetchTimeOps;

                case QuerableProperty.TTFB:
                    return ExpressionOperatorsManager.ttfbOps;

                // Title allows the text comparisons, the four length comparisons, NotInRange,
                // INRange, OutRange and None, but no EndsWith operators.
                case QuerableProperty.Title:
                    return ExpressionOperatorsManager.titleOps;

                // URL and Path use sets with identical members, and they are the only sets that
                // include the EndsWith family.
                case QuerableProperty.URL:
                    return ExpressionOperatorsManager.urlOps;

                case QuerableProperty.Path:
                    return ExpressionOperatorsManager.pathOps;

                // Robots gets the text and length comparisons with None, but no range operators.
                case QuerableProperty.Robots:
                    return ExpressionOperatorsManager.robotsOps;

                // HTML admits a single operator, NoHTMLPresent.
                case QuerableProperty.HTML:
                    return ExpressionOperatorsManager.htmlOps;

                // InnerText offers only Contains and NotContains with their Match forms, the
                // length comparisons and None; prefix and equality tests are not offered for it.
                case QuerableProperty.InnerText:
                    return ExpressionOperatorsManager.innerTextOps;

                // MetaDescription gets its own array, with the same members in the same order as
                // Title.
                case QuerableProperty.MetaDescription:
                    return ExpressionOperatorsManager.metaDescriptionOps;

                // WWWAuth reads authOps, whose members match robotsOps.
                case QuerableProperty.WWWAuth:
                    return ExpressionOperatorsManager.authOps;

                // CrawlingDepth is numeric and gets the same members as Bytes.
                case QuerableProperty.CrawlingDepth:
                    return ExpressionOperatorsManager.crawlingDepthOps;

                // PageLinks gets the presence and count operators, the text comparisons without
                // EndsWith, OutsideDomain, OutboundPath, OnPath, the two range operators and None.
                case QuerableProperty.PageLinks:
                    return ExpressionOperatorsManager.pageLinksOps;

                // LinkAnchorText has no Match variants at all: only Contains, NotContains, Equals,
                // NotEqual, the four length comparisons and None.
                case QuerableProperty.LinkAnchorText:
                    return ExpressionOperatorsManager.linkAnchorTextOps;

                // ParseErrors allows AtRow and ErrorCount only.
                case QuerableProperty.ParseErrors:
                    return ExpressionOperatorsManager.parseErrorOps;

                // HttpStatus allows the equality tests, INRange, OutRange and None, but neither
                // GreaterThan nor LessThan.
                case Spider.DB.Entities.QuerableProperty.HttpStatus:
                    return ExpressionOperatorsManager.httpStatusOps;

                // PageImages pairs NotLarger and NotSmaller with the text comparisons and None.
                case Spider.DB.Entities.QuerableProperty.PageImages:
                    return ExpressionOperatorsManager.pageImagesOps;

                // NestedTables allows AtDepth plus the four equality operators.
                case Spider.DB.Entities.QuerableProperty.NestedTables:
                    return ExpressionOperatorsManager.nestedTablesOps;

                // DomDepth and DomElements use two separate arrays with identical members.
                case Spider.DB.Entities.QuerableProperty.DomDepth:
                    return ExpressionOperatorsManager.domDepthOps;

                case Spider.DB.Entities.QuerableProperty.DomElements:
                    return ExpressionOperatorsManager.domElementsOps;

                // Scripts adds AtRow, NotInRange, NotBehindTheFold and MustBeDeferred to the text
                // comparisons and None.
                case Spider.DB.Entities.QuerableProperty.Scripts:
                    return ExpressionOperatorsManager.scriptsOps;

                // BlockingScripts, DuplicateScriptURLs, BlockingCSSStyles and DuplicateStyleURLs
                // each get a one-entry array holding AtRow.
                case Spider.DB.Entities.QuerableProperty.BlockingScripts:
                    return ExpressionOperatorsManager.blockingScriptsOps;

                case Spider.DB.Entities.QuerableProperty.DuplicateScriptURLs:
                    return ExpressionOperatorsManager.duplicateScriptURLsOps;

                // CSSStyles has the same members as Scripts, except that MustBeAsync takes the
                // place of MustBeDeferred.
                case Spider.DB.Entities.QuerableProperty.CSSStyles:
                    return ExpressionOperatorsManager.cSSStylesOps;

                case Spider.DB.Entities.QuerableProperty.BlockingCSSStyles:
                    return ExpressionOperatorsManager.blockingCSSStylesOps;

                // DuplicateStyleURLs is served by the array named duplicateSiteURLsOps.
                case Spider.DB.Entities.QuerableProperty.DuplicateStyleURLs:
                    return ExpressionOperatorsManager.duplicateSiteURLsOps;

                // Image alt attributes get equality, length and range operators, with Null as the
                // last entry and no None.
                case Spider.DB.Entities.QuerableProperty.ImageAltAttribute:
                    return ExpressionOperatorsManager.imageAltAttributeOps;

                // The title attribute's array repeats the alt attribute's members in the same
                // order.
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
