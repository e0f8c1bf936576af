/*
 * Writes crawled pages to a sitemap file in the sitemaps.org format, optionally with priorities
 * and image-extension entries. ExportPagesToXmlSitemap walks the pages in the given order and
 * builds each loc through GetPageEscapedUri and GetUriEncodedString. Image entries come from
 * dictionaries keyed by the page's full URI, shaped like those XmlSitemapData.Prepare fills. Pages
 * whose URL cannot be built are left out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Web;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using System.Globalization;
using BrameVel.BL.Descriptors;
using BrameVel.Spider.Links;


namespace BrameVel.BL.XmlSitemaps
{
    public static class XmlSitemapManager
    {
        /// <summary>
        /// The session must be already open
        /// </summary>
        public static void ExportPagesToXmlSitemap(List<CrawledPage> pages, XmlSitemapExportOptions expOpt, 
            Dictionary<Uri, List<ImgDescriptor>> imgTagsByPageUri, Dictionary<Uri, List<ImgDescriptor>> imgTagsByImageUri, 
            Dictionary<Uri, List<LinkDescriptor>> aTagsByPageUri, Dictionary<Uri, List<LinkDescriptor>> aTagsByImageUri)
        {

            // The file at FilePath is written in UTF-8. The using block disposes the writer, which
            // closes the file even if writing fails partway.
            using (XmlTextWriter writer = new XmlTextWriter(expOpt.FilePath, System.Text.Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteComment(expOpt.Comment);
                writer.WriteStartElement("urlset");
                writer.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xsi:schemaLocation", "http://www.sitemaps.org/schemas/sitemap/0.9 http://www.sitemaps.org/schemas/sitemap/0.9/sitemap.xsd");
                writer.WriteAttributeString("xmlns", "http://www.sitemaps.org/schemas/sitemap/0.9");
                // The image namespace is declared only when image entries may be written, matching
                // the image:image elements below.
                if (expOpt.AddImages)
                {
                    writer.WriteAttributeString("xmlns:image", "http://www.google.com/schemas/sitemap-image/1.1");
                }

                foreach (var page in pages)
                {
                    string pageEscUri = GetPageEscapedUri(page, expOpt.UseCanonical);
                    if (pageEscUri == null)
                        continue;

                    writer.WriteStartElement("url");
                    writer.WriteElementString("loc", pageEscUri);
                    // Priority is considered only for depths 0 to 2, and 0.5 is never written.
                    // "F1" prints one decimal with a dot: 0.8 gives "0.8" and 1 gives "1.0".
                    if (expOpt.AddPriority && page.CrawlingDepth <= 2)  //priority attribute is omitted if there is no difference between two urls
                    {
                        decimal priority = GetPagePriority(page, expOpt);
                        if (priority != 0.5M)
                            writer.WriteElementString("priority", priority.ToString("F1", CultureInfo.InvariantCulture));
                    }

                    // Image entries are written only when all four dictionaries are supplied. A
                    // page missing from a dictionary simply gets no entries from it.
                    if (expOpt.AddImages && imgTagsByPageUri != null && imgTagsByImageUri != null
                        && aTagsByPageUri != null && aTagsByImageUri != null)
                    {
                        var uri = page.GetPageFullUri();
                        if (uri != null)
                        {
                            List<ImgDescriptor> imgs;
                            if (imgTagsByPageUri.TryGetValue(uri, out imgs))
                            {
                                if (imgs != null)
                                {
                                    foreach (var im in imgs)
                                    {
                                        Uri im0 = im.Url;
                                        if (im0 == null)
                                            continue;

                                        // When SkipImagesWithNoAlt is set, an img without alt text
                                        // is dropped. Otherwise such an img is written without a
                                        // title.
                                        if (expOpt.SkipImagesWithNoAlt && string.IsNullOrEmpty(im.Alt))
                                            continue;

                                        List<ImgDescriptor> imgUses;
                                        // With SkipNonRelevantImages, an image used by more img
                                        // tags site-wide than RelevantImageMaxReferences is left
                                        // out. With a limit of 3, a logo found on 50 pages is
                                        // skipped while one found on 2 pages is kept.
                                        if (expOpt.SkipNonRelevantImages && imgTagsByImageUri.TryGetValue(im0, out imgUses))
                                        {
                                            if (imgUses != null && imgUses.Count > expOpt.RelevantImageMaxReferences)
                                                continue;
                                        }

                                        writer.WriteStartElement("image:image");
                                        writer.WriteElementString("image:loc", GetUriEncodedString(im0));
                                        if (!string.IsNullOrEmpty(im.Alt))
                                        {
                                            writer.WriteElementString("image:title", im.Alt);
                                        }
                                        writer.WriteEndElement();
                                    }
                                }
                            }

                            List<LinkDescriptor> links;
                            if (aTagsByPageUri.TryGetValue(uri, out links))
                            {
                                if (links != null)
                                {
                                    foreach (var lk in links)
                                    {
                                        Uri lk0 = lk.Url;
                                        if (lk0 == null)
                                            continue;

                                        List<LinkDescriptor> lkUses;
                                        // Anchors that point at images go through the same
                                        // reference-count test against their own dictionary, but
                                        // not the alt check. The anchor's title, when present,
                                        // becomes the image title. An image that a page both shows
                                        // and links is written once for each.
                                        if (expOpt.SkipNonRelevantImages && aTagsByImageUri.TryGetValue(lk0, out lkUses))
                                        {
                                            if (lkUses != null && lkUses.Count > expOpt.RelevantImageMaxReferences)
                                                continue;
                                        }

                                        writer.WriteStartElement("image:image");
                                        writer.WriteElementString("image:loc", GetUriEncodedString(lk0));
                                        if (!string.IsNullOrEmpty(lk.Title))
                                        {
                                            writer.WriteElementString("image:title", lk.Title);
                                        }
                                        writer.WriteEndElement();
                                    }
                                }
                            }
                        }
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Maps crawl depths 0, 1 and 2 to the configured priorities and anything deeper to 0.0.
        /// The export calls it only for depth 2 or less.
        /// </summary>
        private static decimal GetPagePriority(CrawledPage page, XmlSitemapExportOptions expOpt)
        {
            if (page.CrawlingDepth == 0)
                return expOpt.PriorityHomePage;
            else if (page.CrawlingDepth == 1)
                return expOpt.PriorityLevel1st;
            else if (page.CrawlingDepth == 2)
                return expOpt.PriorityLevel2nd;
            else
                return 0.0M;
        }

        /// <summary>
        /// Uses the canonical path only when asked and when it is non-empty and different from
        /// Path. The path is resolved against the page's UriLeftPart, and a null result from
        /// AbsoluteLinkBuilder makes the export skip the page.
        /// </summary>
        public static string GetPageEscapedUri(CrawledPage page, bool useCanonical)
        {
            Uri root = new Uri(page.UriLeftPart);
            string path = page.CanonicalPath;
            if (!useCanonical || string.IsNullOrEmpty(page.CanonicalPath) || page.Path == page.CanonicalPath)
                path = page.Path;
            
            Uri complete = BrameVel.Spider.AbsoluteLinkBuilder.GetAbsoluteUri(root, path);
            if (complete == null)
                return null;

            return GetUriEncodedString(complete);
        }

        private static string GetUriEncodedString(Uri uri)
        {
            /*
             * Microsoft Bing reconizes '+' sign, NOT '%20' if not encoded
             * 
             * host name to be converted with punycode for non-latin characters: http://www.w3.org/International/articles/idn-and-iri/
            */
            string format = "{0}://{1}{2}{3}{4}";
            string port;
            if ((uri.Scheme == "http" && uri.Port == 80) || (uri.Scheme == "https" && uri.Port == 443))
                port = string.Empty;
            else
                port = ":" + uri.Port.ToString();
            string fragment = string.Empty;
            if (uri.Fragment != null && uri.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
                fragment = uri.Fragment;
            string res = string.Format(CultureInfo.InvariantCulture, format, uri.Scheme, uri.DnsSafeHost, port, 
                uri.PathAndQuery, fragment);
            return res;
        }
    }
}
