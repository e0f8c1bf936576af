/*
 * Turns one crawled page into the text values a filter compares against, chosen by the requested
 * property. Each evaluator calls GetPropertyString with the row's property and the page holder. It
 * gets back a list of strings: one entry for scalar facts, one entry per item for headings, links
 * and images, or an empty list when the page has nothing of that kind. Numbers are turned into
 * invariant-culture text, so evaluators that compare quantities parse the same form on every
 * machine. An unhandled property yields null rather than an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.BL.Filters;
using BrameVel.BL.Descriptors;
using BrameVel.Spider;
using BrameVel.Spider.Links;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public static class IExpressionEvaluatorExtensions
    {
        /// <summary>
        /// The evaluator argument is only used so that evaluators can call this as
        /// this.GetPropertyString; the result depends on the page and the property alone.
        /// </summary>
        public static IEnumerable<string> GetPropertyString(this IExpressionEvaluator @this, PageHolder pageHolder, QuerableProperty property)
        {
            CrawledPage crawledPage = pageHolder.Page;
            switch (property)
            {
                case QuerableProperty.Authority:
                    return new List<string> { crawledPage.Authority };

                case QuerableProperty.Html:
                    // A page with no body bytes, or with a content type that is not HTML, gives an
                    // empty list. Text rules then see no values at all, rather than a single empty
                    // string.
                    if (crawledPage.Bytes == 0) return new List<string>();
                    if (!HttpFetcher.IsContentTypeHtml(crawledPage.ContentType)) return new List<string>();
                    return new List<string> { pageHolder.Html };

                case QuerableProperty.InnerText:
                    if (crawledPage.Bytes == 0) return new List<string>();
                    // Plain-text pages return their raw body. This check must come before the HTML
                    // check, or text pages would fall into the empty-list branch below. HTML pages
                    // return only their visible inner text.
                    if (HttpFetcher.IsContentTypeTxt(crawledPage.ContentType)) return new List<string> { pageHolder.Html };
                    if (!HttpFetcher.IsContentTypeHtml(crawledPage.ContentType)) return new List<string>();
                    return new List<string> { pageHolder.InnerText };

                case QuerableProperty.RobotsDirective:
                    return new List<string>();

                case QuerableProperty.URL:
                    // If the full URI cannot be built, the list still holds one element, which is
                    // null. Evaluators that skip null entries, such as Title, then find nothing to
                    // match.
                    Uri uri = crawledPage.GetPageFullUri();
                    return new List<string> { uri != null ? uri.ToString() : null };

                case QuerableProperty.Path:
                    return new List<string> { crawledPage.Path };

                case QuerableProperty.Title:
                    return new List<string> { crawledPage.Title };

                case QuerableProperty.MetaDescription:
                    return new List<string> { crawledPage.MetaDescription };

                case QuerableProperty.TTFB:
                    // Timing values are formatted with the invariant culture, so decimal marks and
                    // signs do not depend on the machine's regional settings.
                    return new List<string> { crawledPage.TTFBms.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.FetchTime:
                    return new List<string> { crawledPage.FetchTimeMS.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.Bytes:
                    return new List<string> { crawledPage.Bytes.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.ViewStateBytes:
                    ViewStateDescriptor viewStateDescriptor = pageHolder.ViewState;
                    return new List<string> { viewStateDescriptor.BytesNr.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.H1:
                case QuerableProperty.H2:
                case QuerableProperty.H3:
                case QuerableProperty.H4:
                case QuerableProperty.H5:
                case QuerableProperty.H6:
                case QuerableProperty.AnyHeading:
                    // The seven heading properties share one loop. H1 to H6 keep only headings of
                    // that level. AllHeadings keeps every heading. Contents are added in the order
                    // HeadingDescriptors holds them.
                    List<HeadingDescriptor> headings = pageHolder.HeadingDescriptors;
                    List<String> headingsContents = new List<String>();
                    foreach (var heading in headings)
                    {
                        // For example, with one h1 and two h2 headings, H2 yields two strings and
                        // AllHeadings yields three. A page without headings yields an empty list.
                        if ((property == QuerableProperty.H1 && heading.HeadingType == Heading.H1) ||
                                (property == QuerableProperty.H2 && heading.HeadingType == Heading.H2) ||
                                (property == QuerableProperty.H3 && heading.HeadingType == Heading.H3) ||
                                (property == QuerableProperty.H4 && heading.HeadingType == Heading.H4) ||
                                (property == QuerableProperty.H5 && heading.HeadingType == Heading.H5) ||
                                (property == QuerableProperty.H6 && heading.HeadingType == Heading.H6) ||
                                (property == QuerableProperty.AnyHeading))
                        {
                            headingsContents.Add(heading.Content);
                        }
                    }
                    return headingsContents;

                // The count properties always return exactly one element, even when the count is
                // zero. For example, a page with two h1 headings gives "2" and a page with none
                // gives "0".
                case QuerableProperty.H1Count:
                    int h1nr = 0;
                    foreach (var heading in pageHolder.HeadingDescriptors)
                    {
                        if (heading.HeadingType == Heading.H1)
                        {
                            h1nr++;
                        }
                    }
                    return new List<string> { h1nr.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.H2Count:
                    int h2nr = 0;
                    foreach (var heading in pageHolder.HeadingDescriptors)
                    {
                        if (heading.HeadingType == Heading.H2)
                        {
                            h2nr++;
                        }
                    }
                    return new List<string> { h2nr.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.H3Count:
                    int h3nr = 0;
                    foreach (var heading in pageHolder.HeadingDescriptors)
                    {
                        if (heading.HeadingType == Heading.H3)
                        {
                            h3nr++;
                        }
                    }
                    return new List<string> { h3nr.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.H4Count:
                    int h4nr = 0;
                    foreach (var heading in pageHolder.HeadingDescriptors)
                    {
                        if (heading.HeadingType == Heading.H4)
                        {
                            h4nr++;
                        }
                    }
                    return new List<string> { h4nr.ToString(CultureInfo.InvariantCulture) };
                case QuerableProperty.H5Count:
                    int h5nr = 0;
                    foreach (var heading in pageHolder.HeadingDescriptors)
                    {
                        if (heading.HeadingType == Heading.H5)
                        {
                            h5nr++;
                        }
                    }
                    return new List<string> { h5nr.ToString(CultureInfo.InvariantCulture) };
                case QuerableProperty.H6Count:
                    int h6nr = 0;
                    foreach (var heading in pageHolder.HeadingDescriptors)
                    {
                        if (heading.HeadingType == Heading.H6)
                        {
                            h6nr++;
                        }
                    }
                    return new List<string> { h6nr.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.PageDepth:
                    return new List<string> { crawledPage.CrawlingDepth.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.PageLinks:
                    // One entry per link in PageLinks order, duplicates kept, so a URL linked
                    // twice appears twice.
                    List<string> outLinks = new List<string>();
                    List<LinkDescriptor> outLinksDetails = pageHolder.PageLinks;
                    foreach (LinkDescriptor outLinkDetails in outLinksDetails)
                    {
                        outLinks.Add(outLinkDetails.Url.ToString());
                    }
                    return outLinks;
                // Anchor texts line up one-to-one with the links in PageLinks, in the same order
                // as OutlinkURL.
                case QuerableProperty.LinkAnchorText:
                    List<string> anchorTexts = new List<string>();
                    List<LinkDescriptor> anchorDetails = pageHolder.PageLinks;
                    foreach (LinkDescriptor anchorDetail in anchorDetails)
                    {
                        anchorTexts.Add(anchorDetail.AnchorText);
                    }
                    return anchorTexts;

                case QuerableProperty.ParseErrors:
                    return new List<string> { pageHolder.ValidationResults.ErrorsCount.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.HttpStatus:
                    // The int cast yields the numeric code, for example "404", so numeric
                    // comparisons work on the status.
                    return new List<string> { ((int)crawledPage.StatusCode).ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.PageImages:
                    return new List<string> { pageHolder.PageImages.Imgs.Count.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.NestedTables:
                    return new List<string> { pageHolder.NestedTables.Count.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.DomDepth:
                    return new List<string> { pageHolder.DomSummary.MaxDepth.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.DomElements:
                    return new List<string> { pageHolder.DomSummary.NrTags.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.Scripts:
                    return new List<string> { pageHolder.PageScripts.Scripts.Count.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.BlockingScripts:
                    return new List<string> { pageHolder.PageScripts.BlockingScripts.Count.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.DuplicateScriptURLs:
                    return new List<string>() { pageHolder.PageScripts.DuplicateSrcNr.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.CSSStyles:
                    return new List<string> { pageHolder.PageStyles.CssBlocks.Count.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.BlockingCSSStyles:
                    return new List<string> { pageHolder.PageStyles.BlockingStyles.Count.ToString(CultureInfo.InvariantCulture) };

                case QuerableProperty.DuplicateStyleURLs:
                    return new List<string>() { pageHolder.PageStyles.DuplicateHrefNr.ToString(CultureInfo.InvariantCulture) };

                // One entry per image, in the same order as Imgs, so a page with three images
                // always yields three alt values. ImageTitle below does the same with image
                // titles.
                case QuerableProperty.ImageAltAttribute:
                    List<string> imgAlts = new List<string>();
                    foreach (ImgDescriptor imgDescriptor in pageHolder.PageImages.Imgs)
                    {
                        imgAlts.Add(imgDescriptor.Alt);
                    }
                    return imgAlts;

                case QuerableProperty.ImageTitleAttribute:
                    List<string> imgTitles = new List<string>();
                    foreach (ImgDescriptor imgDescriptor in pageHolder.PageImages.Imgs)
                    {
                        imgTitles.Add(imgDescriptor.Title);
                    }
                    return imgTitles;

                // Callers must treat null as "no data". Title, for example, returns false for null
                // or empty results.
                default:
                    return null;
            }
        }
    }
}
