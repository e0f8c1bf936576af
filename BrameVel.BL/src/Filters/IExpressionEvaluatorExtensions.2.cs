/*
 * Turns a page property into the list of strings that filter evaluators compare against.
 * GetPropertyString reads from the PageHolder and its Page. Scalar properties give a one-entry
 * list. Collection properties (headings, outbound links, anchors, image attributes) give one entry
 * per item. Counts, sizes and timings are formatted with the invariant culture, so the digits look
 * the same on every machine. An empty list means there is nothing to test, and null comes back for
 * any property the switch does not handle.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider;
using System.Globalization;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Filters
{
	public static class IExpressionEvaluatorExtensions
	{
		public static IEnumerable<string> GetPropertyString(this IExpressionEvaluator @this, PageHolder pageHolder, QuerableProperty property)
		{
			var page = pageHolder.Page;
			switch (property)
			{
				case QuerableProperty.Authority:
					return new List<string>() { page.Authority };
				case QuerableProperty.Content:
					// A zero-byte page yields an empty list, so evaluators see no values instead
					// of the Html of an empty body.
					if (page.Bytes == 0) return new List<string>();

					// Content that is not HTML also yields an empty list for Content.
					if (!HttpFetcher.IsContentTypeHtml(page.ContentType)) return new List<string>();

					return new List<string>() { pageHolder.Html };
				case QuerableProperty.Text:
					if (page.Bytes == 0) return new List<string>();
					// For plain-text pages the raw body held in Html is returned as the text. This
					// check comes before the HTML check below, which would otherwise return an
					// empty list for them.
					if (HttpFetcher.IsContentTypeTxt(page.ContentType)) return new List<string>() { pageHolder.Html };
					if (!HttpFetcher.IsContentTypeHtml(page.ContentType)) return new List<string>();

					// For HTML pages, Text is the extracted InnerText, not the markup.
					return new List<string>() { pageHolder.InnerText };
				case QuerableProperty.Domain:
					return new List<string>() { };
				case QuerableProperty.FullUrl:
					// The page's full URI rendered as a string, rather than the separate Authority
					// and Path parts above.
					return new List<string>() { page.GetPageFullUri().ToString() };
				case QuerableProperty.Path:
					return new List<string>() { page.Path };
				case QuerableProperty.Title:
					return new List<string>() { page.Title };
				case QuerableProperty.MetaDescription:
					return new List<string>() { page.MetaDescription };
				case QuerableProperty.TTFB:
					var ttfbList = new List<string>() { };
					// Numbers are formatted with InvariantCulture so a numeric evaluator parses
					// the same digits whatever the current culture is.
					ttfbList.Add(page.TTFBms.ToString(CultureInfo.InvariantCulture));
					return ttfbList;
				case QuerableProperty.FetchTimeMS:
					var fetchTimeList = new List<string>() { };
					fetchTimeList.Add(page.FetchTimeMS.ToString(CultureInfo.InvariantCulture));
					return fetchTimeList;
				case QuerableProperty.PageSize:
					var pageSizeList = new List<string>() { };
					pageSizeList.Add(page.Bytes.ToString(CultureInfo.InvariantCulture));
					return pageSizeList;
				case QuerableProperty.ViewState:
					var viewState = pageHolder.ViewState;
					var viewStateList = new List<string>() { };
					// ViewState contributes only its size in bytes, not its content.
					viewStateList.Add(viewState.BytesNr.ToString(CultureInfo.InvariantCulture));
					return viewStateList;
				case QuerableProperty.HTag:
				case QuerableProperty.H1Tag:
				case QuerableProperty.H2Tag:
				case QuerableProperty.H3Tag:
				case QuerableProperty.H4Tag:
				case QuerableProperty.H5Tag:
				case QuerableProperty.H6Tag:
					// HTag collects headings of every level, while H1Tag to H6Tag keep only their
					// own level. For a page with an H1 "A" and an H2 "B", H2Tag gives ["B"] and
					// HTag gives ["A", "B"].
					var headingDescriptors = pageHolder.HeadingDescriptors;
					var headingTags = new List<string>();
					
					foreach (var headingDescriptor in headingDescriptors)
					{
						if ((property == QuerableProperty.H1Tag && headingDescriptor.HeadingType == BL.Descriptors.Heading.H1) ||
							(property == QuerableProperty.H2Tag && headingDescriptor.HeadingType == BL.Descriptors.Heading.H2) ||
							(property == QuerableProperty.H3Tag && headingDescriptor.HeadingType == BL.Descriptors.Heading.H3) ||
							(property == QuerableProperty.H4Tag && headingDescriptor.HeadingType == BL.Descriptors.Heading.H4) ||
							(property == QuerableProperty.H5Tag && headingDescriptor.HeadingType == BL.Descriptors.Heading.H5) ||
							(property == QuerableProperty.H6Tag && headingDescriptor.HeadingType == BL.Descriptors.Heading.H6) ||
							(property == QuerableProperty.HTag)
							)
						{
							// Headings are added in the order HeadingDescriptors lists them, and
							// repeated texts are kept.
							headingTags.Add(headingDescriptor.Content);
						}
					}

					return headingTags;
				// The count cases always return one entry, including "0". A page with two H1
				// headings gives ["2"].
				case QuerableProperty.H1TagsNr:
					int noh1 = 0;
					foreach (var headingDescriptor in pageHolder.HeadingDescriptors)
					{
						if (headingDescriptor.HeadingType == BL.Descriptors.Heading.H1)
						{
							noh1++;
						}
					}
					return new List<string>() { noh1.ToString(CultureInfo.InvariantCulture) };
				case QuerableProperty.H2TagsNr:
					int noh2 = 0;
					foreach (var headingDescriptor in pageHolder.HeadingDescriptors)
					{
						if (headingDescriptor.HeadingType == BL.Descriptors.Heading.H2)
						{
							noh2++;
						}
					}
					return new List<string>() { noh2.ToString(CultureInfo.InvariantCulture) };
				case QuerableProperty.H3TagsNr:
					int noh3 = 0;
					foreach (var headingDescriptor in pageHolder.HeadingDescriptors)
					{
						if (headingDescriptor.HeadingType == BL.Descriptors.Heading.H3)
						{
							noh3++;
						}
					}
					return new List<string>() { noh3.ToString(CultureInfo.InvariantCulture) };
				case QuerableProperty.H4TagsNr:
					int noh4 = 0;
					foreach (var headingDescriptor in pageHolder.HeadingDescriptors)
					{
						if (headingDescriptor.HeadingType == BL.Descriptors.Heading.H4)
						{
							noh4++;
						}
					}
					return new List<string>() { noh4.ToString(CultureInfo.InvariantCulture) };
				case QuerableProperty.H5TagsNr:
					int noh5 = 0;
					foreach (var headingDescriptor in pageHolder.HeadingDescriptors)
					{
						if (headingDescriptor.HeadingType == BL.Descriptors.Heading.H5)
						{
							noh5++;
						}
					}
					return new List<string>() { noh5.ToString(CultureInfo.InvariantCulture) };
				case QuerableProperty.H6TagsNr:
					int noh6 = 0;
					foreach (var headingDescriptor in pageHolder.HeadingDescriptors)
					{
						if (headingDescriptor.HeadingType == BL.Descriptors.Heading.H6)
						{
							noh6++;
						}
					}
					return new List<string>() { noh6.ToString(CultureInfo.InvariantCulture) };
				case QuerableProperty.Depth:
					var depthList = new List<string>() { };					
					// The crawl depth becomes a single numeric string.
					depthList.Add(page.CrawlingDepth.ToString(CultureInfo.InvariantCulture));
					return depthList;
				case QuerableProperty.OutboundLinks:
					var outboundList = new List<string>() { };
					var pageLinks = pageHolder.PageLinks;
					foreach (var pageLink in pageLinks)
					{
						// One entry per page link, so repeated links appear more than once.
						outboundList.Add(pageLink.Url.ToString());
					}
					return outboundList;
				case QuerableProperty.AnchorsText:
					var anchorsList = new List<string>() { };
					foreach (var pageLink in pageHolder.PageLinks)
					{
						// Anchor texts are added as stored, one per link, in the same order as
						// OutboundLinks.
						anchorsList.Add(pageLink.AnchorText);
					}
					return anchorsList;

				case QuerableProperty.ValidationResults:
					var valResList = new List<string>() { };
					// Only the error count is exposed, not the individual validation messages.
					valResList.Add(pageHolder.ValidationResults.ErrorsCount.ToString(CultureInfo.InvariantCulture));
					return valResList;
				case QuerableProperty.StatusCode:
					var statusCodeList = new List<string>() { };
					// Cast to int so the list holds the numeric status code.
					statusCodeList.Add(((int)page.StatusCode).ToString(CultureInfo.InvariantCulture));
					return statusCodeList;
				case QuerableProperty.ImagesNumber:
					var imgNrList = new List<string>() { };
					// The number of image descriptors, which matches the length of the
					// ImageAltAttribute and ImageTitleAttribute lists.
					imgNrList.Add(pageHolder.PageImages.Imgs.Count.ToString(CultureInfo.InvariantCulture));
					return imgNrList;
				case QuerableProperty.NestedTables:
					var nrNestedTables = new List<string>() { };
					nrNestedTables.Add(pageHolder.NestedTables.Count.ToString(CultureInfo.InvariantCulture));
					return nrNestedTables;
				case QuerableProperty.DomDepth:
					var domDepth = new List<string>() { };
					domDepth.Add(pageHolder.DomSummary.MaxDepth.ToString(CultureInfo.InvariantCulture));
					return domDepth;
				case QuerableProperty.DomTagsNumber:
					var domTags = new List<string>() { };
					domTags.Add(pageHolder.DomSummary.NrTags.ToString(CultureInfo.InvariantCulture));
					return domTags;
				case QuerableProperty.ScriptsNumber:
					var scriptsNr = new List<string>() { };
					scriptsNr.Add(pageHolder.PageScripts.Scripts.Count.ToString(CultureInfo.InvariantCulture));
					return scriptsNr;
				case QuerableProperty.SyncScriptsNr:
					var syncScriptsNr = new List<string>() { };
					// Counts only the scripts listed as blocking, a subset of the scripts counted
					// for ScriptsNumber.
					syncScriptsNr.Add(pageHolder.PageScripts.BlockingScripts.Count.ToString(CultureInfo.InvariantCulture));
					return syncScriptsNr;
				case QuerableProperty.DuplicateScriptsNr:
					var duplicateSrcNr = new List<string>() { };
					duplicateSrcNr.Add(pageHolder.PageScripts.DuplicateSrcNr.ToString(CultureInfo.InvariantCulture));
					return duplicateSrcNr;
				case QuerableProperty.StylesNumber:
					var stylesNr = new List<string>() { };
					stylesNr.Add(pageHolder.PageStyles.CssBlocks.Count.ToString(CultureInfo.InvariantCulture));
					return stylesNr;
				case QuerableProperty.SyncStylesNr:
					var syncStylesNr = new List<string>() { };
					// Counts only the styles listed as blocking, out of the CSS blocks counted for
					// StylesNumber.
					syncStylesNr.Add(pageHolder.PageStyles.BlockingStyles.Count.ToString(CultureInfo.InvariantCulture));
					return syncStylesNr;
				case QuerableProperty.DuplicateStylesNr:
					var duplicateHrefNr = new List<string>() { };
					duplicateHrefNr.Add(pageHolder.PageStyles.DuplicateHrefNr.ToString(CultureInfo.InvariantCulture));
					return duplicateHrefNr;
				case QuerableProperty.ImageAltAttribute:
					var imgAlts = new List<string>() { };
					foreach (var imgDescr in pageHolder.PageImages.Imgs)
					{
						// One entry per image, with Alt added as stored.
						imgAlts.Add(imgDescr.Alt);
					}
					return imgAlts;
				case QuerableProperty.ImageTitleAttribute:
					var imgTitles = new List<string>() { };
					foreach (var imgDescr in pageHolder.PageImages.Imgs)
					{
						imgTitles.Add(imgDescr.Title);
					}
					return imgTitles;
				// Returns null rather than an empty list, so enumerating the result without a null
				// check throws NullReferenceException.
				default:
					return null;
			}
		}
	}
}
