/*
 * Writes a sitemap XML file from an ordered page list, with one url element per page whose
 * absolute URI can be built. Each url gets an optional priority for the first three crawl depths
 * and optional image entries. Image entries come from the per-page and per-image dictionaries
 * built by XmlSitemapData.Prepare, and the per-image lists serve as reference counts for dropping
 * widely reused images. Page and image addresses go through GetUriEncodedString, which rebuilds
 * the URI text keeping only non-default ports and #! fragments.
 */
using BrameVel.BL.Descriptors;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using System;
using System.Collections.Generic;
using System.Text;

namespace BrameVel.BL.XmlSitemaps
{
    public static class XmlSitemapManager
    {
        public static void ExportPagesToXmlSitemap(List<CrawledPage> pages, XmlSitemapExportOptions expOpt,
            Dictionary<Uri, List<ImgDescriptor>> imgTagsByPageUri,
            Dictionary<Uri, List<ImgDescriptor>> imgTagsByImageUri,
            Dictionary<Uri, List<LinkDescriptor>> aTagsByPageUri,
            Dictionary<Uri, List<LinkDescriptor>> aTagsByImageUri)
        {
            // The writer creates or overwrites the file at FilePath in UTF-8 and is disposed,
            // flushing its output, when the block ends.
            using (System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(expOpt.FilePath, Encoding.UTF8))
            {
                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteComment(expOpt.Comment);
                xmlWriter.WriteStartElement("urlset");
                // Namespace declarations are written as plain attributes on the root urlset
                // element.
                xmlWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                xmlWriter.WriteAttributeString("xsi:schemaLocation", "http://www.sitemaps.org/schemas/sitemap/0.9 http://www.sitemaps.org/schemas/sitemap/0.9/sitemap.xsd");
                xmlWriter.WriteAttributeString("xmlns", "http://www.sitemaps.org/schemas/sitemap/0.9");
                if (expOpt.AddImages)
                {
                    // Declared only when images are exported, matching the image: prefixed
                    // elements written below.
                    xmlWriter.WriteAttributeString("xmlns:image", "http://www.google.com/schemas/sitemap-image/1.1");
                }

                foreach (var page in pages)
                {
                    //sometime Uri escaping may fail and GetAbsoluteUri will return null;
                    string escapedUri = GetPageEscapedUri(page, expOpt.UseCanonical);
                    // A page whose URI cannot be built is dropped without any url element.
                    if (escapedUri != null)
                    {
                        xmlWriter.WriteStartElement("url");
                        xmlWriter.WriteElementString("loc", escapedUri);
                        if (expOpt.AddPriority)
                        {
                            // Pages deeper than level 2 get no priority element.
                            if (page.CrawlingDepth <= 2)
                            {
                                decimal priorityToUse = GetPagePriority(page, expOpt);
                                // 0.5 is the sitemap protocol's default priority, so writing it
                                // adds nothing; a configured 0.50 equals 0.5M and is omitted too.
                                if (priorityToUse != 0.5M)
                                {// a 0.5 no es necesario ponerla                        
                                    // F1 with the invariant culture gives one decimal and a dot
                                    // separator on any machine, so 1 becomes 1.0.
                                    xmlWriter.WriteElementString("priority", priorityToUse.ToString("F1", System.Globalization.CultureInfo.InvariantCulture));
                                }
                            }
                        }                        

                        // If any dictionary is null, as when Prepare ran without AddImages, the
                        // url is written without image entries.
                        if (expOpt.AddImages && imgTagsByPageUri!=null && imgTagsByImageUri != null && aTagsByPageUri != null && aTagsByImageUri != null)
                        {
                            Uri pageUri = page.GetPageFullUri();
                            if (pageUri != null)
                            {
                                if (imgTagsByPageUri.TryGetValue(pageUri, out List<ImgDescriptor> imgs))
                                {
                                    if (imgs != null)
                                    {
                                        foreach (var img in imgs)
                                        {// rellenamos las de IMG
                                            var imgUrl = img.Url;
                                            if (imgUrl == null)
                                            {
                                                continue;
                                            }
                                            if (expOpt.SkipImagesWithNoAlt)
                                            {
                                                if (string.IsNullOrEmpty(img.Alt))
                                                {
                                                    continue;
                                                }
                                            }
                                            // The reference count covers all scanned pages: with
                                            // RelevantImageMaxReferences 3, an image found 4 times
                                            // is skipped, and an image absent from the per-image
                                            // dictionary is kept.
                                            if (expOpt.SkipNonRelevantImages && imgTagsByImageUri.TryGetValue(imgUrl, out List<ImgDescriptor> imgs2))
                                            {
                                                if (imgs2 != null && imgs2.Count > expOpt.RelevantImageMaxReferences)
                                                {
                                                    continue;
                                                }
                                            }

                                            xmlWriter.WriteStartElement("image:image");
                                            xmlWriter.WriteElementString("image:loc", GetUriEncodedString(imgUrl));
                                            if (!string.IsNullOrEmpty(img.Alt))
                                            {
                                                // The img alt text doubles as the image title; with
                                                // SkipImagesWithNoAlt off, an image without alt is
                                                // written with only its location.
                                                xmlWriter.WriteElementString("image:title", img.Alt);
                                            }
                                            xmlWriter.WriteEndElement();
                                        }
                                    }                                    
                                }
                                // Links to image resources are written as images too; the alt
                                // filter does not apply to them, and their title comes from the
                                // link's Title.
                                if (aTagsByPageUri.TryGetValue(pageUri , out List<LinkDescriptor> aTags))
                                {
                                    if (aTags != null)
                                    {
                                        foreach (var link in aTags)
                                        {// rellenamos las de A
                                            var linkUrl = link.Url;
                                            if (linkUrl == null)
                                            {
                                                continue;
                                            }
                                            // Same reference-count test as for img tags, but
                                            // counted only among links.
                                            if (expOpt.SkipNonRelevantImages && aTagsByImageUri.TryGetValue(linkUrl, out List<LinkDescriptor> imgs2))
                                            {
                                                if (imgs2 != null && imgs2.Count > expOpt.RelevantImageMaxReferences)
                                                {
                                                    continue;
                                                }
                                            }
                                            xmlWriter.WriteStartElement("image:image");
                                            xmlWriter.WriteElementString("image:loc", GetUriEncodedString(linkUrl));
                                            if (!string.IsNullOrEmpty(link.Title))
                                            {
                                                xmlWriter.WriteElementString("image:title", link.Title);
                                            }
                                            xmlWriter.WriteEndElement();
                                        }
                                    }
                                }
                            }
                        }
                        xmlWriter.WriteEndElement();
                    }
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
            }
        }

        /// <summary>
        /// Maps crawl depth 0, 1 and 2 to the configured home, first-level and second-level
        /// priorities; any other depth yields 0.0.
        /// </summary>
        private static decimal GetPagePriority(CrawledPage page, XmlSitemapExportOptions expOpt)
        {
            if (page.CrawlingDepth == 0)
            {
                return expOpt.PriorityHomePage;
            }
            else if (page.CrawlingDepth == 1)
            {
                return expOpt.PriorityLevel1st;
            }
            else if (page.CrawlingDepth == 2)
            {
                return expOpt.PriorityLevel2nd;
            }
            return 0.0M;
        }

        /// <summary>
        /// Builds the page's absolute, re-encoded address. The canonical path is used only when
        /// asked for, present and different from Path, otherwise Path is used. Either one is
        /// resolved against UriLeftPart, and null comes back when resolution fails so the caller
        /// can skip the page. A UriLeftPart that is not a valid absolute URI makes the Uri
        /// constructor throw.
        /// </summary>
        public static string GetPageEscapedUri(CrawledPage page, bool useCanonical)
        {
            Uri baseUri = new Uri(page.UriLeftPart);
            string considerechLink = page.CanonicalPath;
            if (!useCanonical || string.IsNullOrEmpty(page.CanonicalPath) || page.Path == page.CanonicalPath)
            {
                // en el caso que hay canonical esto es para convertir a Url absoluta si esteviera como relativa el BaseUrl.., 
                // en el caso de que no haya canónica esto es para convertir a Url absoluta si estuviera como relativa el BaseUrl,... 
                // no es lo mismo la Url escapada que la "secureUrl"..
                considerechLink = page.Path;
            }
            Uri uri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, considerechLink);
            if (uri == null)
            {
                return null; // po sometimes fails to UriEscape and therefore fails to GetAbsoluteUri
            }
            return GetUriEncodedString(uri);
        }


        /// <summary>
        /// Rebuilds the URI text from its parts rather than using its default string form, joining
        /// scheme, host, port, path with query, and an ajax fragment.
        /// </summary>
        static string GetUriEncodedString(Uri uri)
        {
            string pattern = "{0}://{1}{2}{3}{4}";
            string port;
            // Default ports are dropped: an https URI on port 443 loses its port, while an http
            // URI on port 8080 keeps :8080.
            if ((uri.Scheme == "http" && uri.Port == 80) || (uri.Scheme == "https" && uri.Port == 443))
            {
                port = string.Empty;
            }
            else
            {
                port = ":" + uri.Port.ToString();
            }
            string fragment = string.Empty;
            // A #top fragment is dropped and a #!state fragment is kept; Uri.Fragment includes the
            // leading #, so it is appended as is.
            if (uri.Fragment != null && uri.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
            {// ajax crawling
                fragment = uri.Fragment;
            }
            string finalUri = string.Format(System.Globalization.CultureInfo.InvariantCulture, pattern, uri.Scheme, uri.DnsSafeHost, port, uri.PathAndQuery, fragment);
            // el DnsSafeHost elimina el Punny code
            //las secciones de puerto por dadefecto y fragment han sido añadidas, pues el
            // unpackaged el Uri las eliminar..
            return finalUri;
        }
        

    }
}
