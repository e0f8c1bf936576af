/*
 * Builds an hreflang audit summary for one crawled page. GetHRefLangDescriptors gathers
 * alternate-language links, first from the page's head link tags and then from the HTTP headers.
 * AddDescriptor files each entry into two indexes: one by language code and one by target URL.
 * MergeXmlDescriptors can later add sitemap entries through the same path. The same method also
 * stores the body text sample, the language detected from it, and the html and meta language
 * declarations. The query properties then read these indexes to report duplicates, missing generic
 * or x-default codes, unknown codes and disagreeing language signals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using BrameVel.BL.Filters;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.Utils;
using BrameVel.Spider;

namespace BrameVel.BL.Descriptors
{
	public class HRefLangHolder
	{

        /// <summary>
        /// Maps each language code, case-insensitively, to the distinct target URLs declared for
        /// it; a bucket is created only when a descriptor is added, so it is never empty.
        /// </summary>
        private Dictionary<string, HRefLangValue> lanDic = new Dictionary<string, HRefLangValue>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Maps each target URL to the distinct language codes that point at it; descriptors
        /// without a URL never enter this index.
        /// </summary>
        private Dictionary<Uri, UrlValue> urlDic = new Dictionary<Uri, UrlValue>();

        /// <summary>
        /// Holds each distinct (language, URL) pair once, in the order it was first seen; it stays
        /// null when the holder was built from a null document.
        /// </summary>
        public List<HRefLangDescriptor> List { get; private set; }

        public int Count { get { return lanDic.Count; } }

        public bool HasIssues { get; set; }

        /// <summary>
        /// HttpLanguage, DetectedLanguageTitle and DetectedLanguageDescription are never set by
        /// GetHRefLangDescriptors; callers assign them afterwards.
        /// </summary>
        public string HtmlLanguage { get; set; }
        public string MetaLanguage { get; set; }
        public string HttpLanguage { get; set; }

        public Uri PageUri { get; private set; }

        public string ContentSample { get; private set; }
        public string DetectedLanguageContent { get; set; }
        public string DetectedLanguageTitle { get; set; }
        public string DetectedLanguageDescription { get; set; }


        /// <summary>
        /// Fills the holder in a fixed order: link tags first, then HTTP headers, then the body
        /// text sample and the html and meta language. Because of this order, when the same pair
        /// appears in both markup and headers, the markup descriptor is the one kept, with its
        /// source position.
        /// </summary>
        public static HRefLangHolder GetHRefLangDescriptors(HtmlDocument dom, Uri pageUri, bool multiSubDomainExploration, string httpHeaders)
        {
            HRefLangHolder holder = new HRefLangHolder();
            holder.PageUri = pageUri;

            // A missing document yields a holder with only PageUri set, so List stays null and
            // HasHrefLang reports false.
            if ((dom == null) || (dom.DocumentNode == null))
            {
                return holder;
            }

            HtmlNode root = dom.DocumentNode;

            HtmlNode head = root.SelectSingleNode("/html[1]/head[1]");

            HtmlNode baseNode = PageData.SelectSingleNodeWithFallback(head, "base[1]", root);

            // Relative hrefs are resolved against the base element when there is one; otherwise
            // they are resolved against the page URL.
            Uri baseUri = pageUri;
            if (baseNode != null)
            {
                baseUri = PageData.GetBaseUri(pageUri, baseNode);
            }

            List<HRefLangDescriptor> list = new List<HRefLangDescriptor>();
            
            IEnumerable<HtmlNode> nodes = dom.DocumentNode.SelectNodes("//head/link[@rel='alternate']/@hreflang");
            if ((nodes != null) && (nodes.Count() > 0))
            {
                foreach (HtmlNode node in nodes)
                {
                    HRefLangDescriptor descriptor = HRefLangDescriptor.GetDescriptor(node, pageUri, multiSubDomainExploration, baseUri);
                    AddDescriptor(holder, list, descriptor);
                }
            }

            // Header entries go through AddDescriptor after the markup entries, so duplicates only
            // merge their IsHttp flag into the descriptors already kept.
            var httpDescriptors = GetHttpHeaderDescriptors(holder, httpHeaders, pageUri, multiSubDomainExploration);
            foreach (var descriptor in httpDescriptors)
            {
                AddDescriptor(holder, list, descriptor);
            }

            holder.List = list;

            var body = @"//body";
            HtmlNode bodyNode = root.SelectSingleNode(body);
            if (bodyNode != null)
            {
				HtmlToText htt = new HtmlToText();
				var textPiece = htt.ConvertNode(bodyNode, PageHolder.html2InnerTextFormatInfo, 20);

                var content = textPiece;
                if (content != null)
                    content = Regex.Replace(content.Trim().Replace("*", ""), @"\s{2,}", " ");

                holder.ContentSample = content;

                string detectedContentLanguage = LanguageDetector.GetIsoLanguage(content);
                holder.DetectedLanguageContent = detectedContentLanguage;
            }

            var htmlNode = root.SelectSingleNode("/html[1]");
            if (htmlNode != null)
            {
                // The xml:lang attribute takes precedence, and lang is read only when xml:lang is
                // absent.
                var htmlLang = htmlNode.GetAttributeValue("xml:lang", null);
                if (htmlLang == null)
                    htmlLang = htmlNode.GetAttributeValue("lang", null);
                holder.HtmlLanguage = htmlLang;
            }

            var metaLanguageNode = PageData.GetNodeByAttrCaseInsensitiveWithFallback(head, "meta", "http-equiv", "content-language", root);
            holder.MetaLanguage = (metaLanguageNode != null) ? PageData.MyGetAttributeValue(metaLanguageNode, "content") : null;

            return holder;
        }

        /// <summary>
        /// Used only by the fallback in the generic-language checks, which splits an unrecognised
        /// code such as "xx-yy" at its first hyphen.
        /// </summary>
        static char[] splitter = new char[] { '-' };

        /// <summary>
        /// Deduplicates a descriptor on both indexes and appends it to list only when its
        /// (language, URL) pair is new. For example, "en" pointing to /en from a link tag and again
        /// from a header leaves one descriptor with both IsMeta and IsHttp set.
        /// </summary>
        private static void AddDescriptor (HRefLangHolder holder, List<HRefLangDescriptor> list, HRefLangDescriptor descriptor)
        {
            HRefLangValue value;
            if (!holder.lanDic.TryGetValue(descriptor.HRefLang, out value))
            {
                value = new HRefLangValue(descriptor.HRefLang);
                holder.lanDic[descriptor.HRefLang] = value;
            }
            var descriptors = value.Descriptors;

            // URLs are compared with Uri equality, so the same language with another URL adds a
            // second entry to the bucket, which InconsistentHRefLang later reports.
            var langDesc = descriptors.Find(x => x.Url == descriptor.Url);
            if (langDesc == null)
            {
                descriptors.Add(descriptor);
            }
            else
            {
                // The first descriptor kept for a pair absorbs the source flags of later
                // duplicates; the later object is discarded.
                langDesc.IsXml |= descriptor.IsXml;
                langDesc.IsHttp |= descriptor.IsHttp;
                langDesc.IsMeta |= descriptor.IsMeta;
            }

            UrlValue urlValue = null;
            if ((descriptor.Url != null) && !holder.urlDic.TryGetValue(descriptor.Url, out urlValue))
            {
                urlValue = new UrlValue(descriptor.Url);
                holder.urlDic[descriptor.Url] = urlValue;
            }
            var urlDescriptors = (urlValue != null) ? urlValue.Descriptors : null;
            if (urlDescriptors != null)
            { 
                var urlDesc = urlDescriptors.Find(x => string.Compare(x.HRefLang, descriptor.HRefLang, StringComparison.InvariantCultureIgnoreCase) == 0);
                if (urlDesc == null)
                {
                    urlDescriptors.Add(descriptor);
                }
                else
                {
                    urlDesc.IsXml |= descriptor.IsXml;
                    urlDesc.IsHttp |= descriptor.IsHttp;
                    urlDesc.IsMeta |= descriptor.IsMeta;
                }
            }
            // Only a descriptor that was new to its language bucket reaches the public list.
            if (langDesc == null)
                list.Add(descriptor);
        }

        private static IEnumerable<HRefLangDescriptor> GetHttpHeaderDescriptors(HRefLangHolder holder, string httpHeaders, Uri pageUri, bool multiSubDomainExploration)
        {
            HeadersParser hp = new HeadersParser(httpHeaders, null, pageUri);
            foreach (var httpHreflang in hp.Hreflangs)
            {
                HRefLangDescriptor descriptor = HRefLangDescriptor.From(httpHreflang, multiSubDomainExploration, pageUri);
                yield return descriptor;
            }
        }


        /// <summary>
        /// Runs sitemap entries through the same deduplication and appends to List, so List must
        /// already be assigned.
        /// </summary>
        internal void MergeXmlDescriptors(IEnumerable<HRefLangDescriptor> xmlUriDescriptors)
        {
            var list = List;
            foreach (var descriptor in xmlUriDescriptors)
            {
                AddDescriptor(this, list, descriptor);
            }
        }

        public HRefLangDescriptor GetDescriptor (string hRefLang)
        {
            HRefLangValue value;
            if (!lanDic.TryGetValue(hRefLang, out value))
                return null;

            // Returns the first descriptor stored for the code; every descriptor in a bucket
            // shares the same code up to letter case.
            return value.Descriptors[0];
        }

        public bool HasHrefLang
        {
            get
            {
                return ((List != null) && (Count != 0));
            }
        }

         public bool HasOnlyOneHRefLang
        {
            get
            {
                return (lanDic.Count == 1);
            }
        }

        public bool HasHrefLangReferencing(Uri uri)
        {
            return urlDic.ContainsKey(uri);
        }

        public List<string> GetHrefLanguages()
        {
            return lanDic.Keys.ToList();
        }

        public bool InconsistentHRefLang
        {
            get
            {
                // True when some language points to more than one distinct URL, for example "en"
                // pointing to both /a and /b.
                var item = lanDic.Values.FirstOrDefault(x => x.Descriptors.Count != 1);
                return item != null;
            }
        }

        /// <summary>
        /// Checks that every region-specific code, such as "fr-ca", also has its bare language
        /// code, here "fr". The check ignores x-default and codes that are already neutral.
        /// </summary>
        public bool MissingSomeGenericHRefLang
        {
            get
            {
                if (Count == 0)
                    return false;
                foreach (var hrefLang in lanDic.Keys)
                {
                    if (string.Compare(hrefLang, "x-default", StringComparison.InvariantCultureIgnoreCase) == 0)
                        continue;
                    try
                    {
                        var subculture = CultureInfo.GetCultureInfo(hrefLang);
                        if (subculture.IsNeutralCulture)
                            continue;
                        if (subculture.Parent == null)
                            continue;
                        var two_letter_generic_lan = subculture.Parent.TwoLetterISOLanguageName;
                        if (!lanDic.ContainsKey(two_letter_generic_lan))
                            return true;
                    }
                    catch (Exception)
                    {
                        if (hrefLang.IndexOf("-", StringComparison.InvariantCultureIgnoreCase) == -1)
                            continue;
                        string two_letter_generic_lan = hrefLang.Split(splitter)[0];
                        if (!lanDic.ContainsKey(two_letter_generic_lan))
                            return true;
                    }

                }
                return false;
            }
        }

        /// <summary>
        /// Applies the same rule as MissingSomeGenericHRefLang but collects the missing generic
        /// codes without duplicates and sorts them. For example, the keys "de-at", "de-ch" and "en"
        /// yield ["de"].
        /// </summary>
        public List<string> GenericHRefLangMissing
        {
            get
            {
                if (Count == 0)
                    return new List<string>();
                Dictionary<string, string> generic_hrefLangs = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                foreach (var hrefLang in lanDic.Keys)
                {
                    if (string.Compare(hrefLang, "x-default", StringComparison.InvariantCultureIgnoreCase) == 0)
                        continue;
                    try
                    {
                        var subculture = CultureInfo.GetCultureInfo(hrefLang);
                        if (subculture.IsNeutralCulture)
                            continue;
                        if (subculture.Parent == null)
                            continue;
                        var two_letter_generic_lan = subculture.Parent.TwoLetterISOLanguageName;
                        if (!lanDic.ContainsKey(two_letter_generic_lan))
                        {
                            if (!generic_hrefLangs.ContainsKey(two_letter_generic_lan))
                                generic_hrefLangs[two_letter_generic_lan] = two_letter_generic_lan;
                        }
                    }
                    catch (Exception)
                    {
                        if (hrefLang.IndexOf("-", StringComparison.InvariantCultureIgnoreCase) == -1)
                            continue;
                        string two_letter_generic_lan = hrefLang.Split(splitter)[0];
                        if (!lanDic.ContainsKey(two_letter_generic_lan))
                        {
                            if (!generic_hrefLangs.ContainsKey(two_letter_generic_lan))
                                generic_hrefLangs[two_letter_generic_lan] = two_letter_generic_lan;
                        }
                    }

                }
                return generic_hrefLangs.Keys.ToList().OrderBy(x=> x).ToList();
            }
        }

        public bool MissingXDefaultHRefLang
        {
            get
            {
                if (Count == 0)
                    return false;
                // The key lookup ignores case, so "X-Default" also counts.
                return !lanDic.ContainsKey("x-default");
            }
        }

        /// <summary>
        /// This check and the two that follow test only the first descriptor per language, which is
        /// enough because the code itself is what gets parsed.
        /// </summary>
        public bool HasUnknownLanguageCodes
        {
            get
            {
                if (Count == 0)
                    return false;
                foreach (var hrefLang in lanDic.Keys)
                {
                    HRefLangDescriptor descriptor = GetDescriptor(hrefLang);
                    if (descriptor == null)
                        continue;
                    if (descriptor.HasUnknownLanguageCode)
                        return true;
                }
                return false;
            }
        }

        public bool HasUnknownCountryCodes
        {
            get
            {
                if (Count == 0)
                    return false;
                foreach (var hrefLang in lanDic.Keys)
                {
                    HRefLangDescriptor descriptor = GetDescriptor(hrefLang);
                    if (descriptor == null)
                        continue;
                    if (descriptor.HasUnknownCountryCode)
                        return true;
                }
                return false;
            }
        }

        public bool HasUnusualLanguageCountryPairs
        {
            get
            {
                if (Count == 0)
                    return false;
                foreach (var hrefLang in lanDic.Keys)
                {
                    HRefLangDescriptor descriptor = GetDescriptor(hrefLang);
                    if (descriptor == null)
                        continue;
                    if (descriptor.HasUnusualLanguageCountryPair)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when no hreflang entry targets the URL.
        /// </summary>
        public List<HRefLangDescriptor> GetDescriptors (Uri uri)
        {
            UrlValue value = null;
            urlDic.TryGetValue(uri, out value);

            if ((value != null) && (value.Descriptors != null) && (value.Descriptors.Count > 0))
            {
                return value.Descriptors;
            }

            return null;
        }

        /// <summary>
        /// Gives the code of the first hreflang entry that targets this page's own URL, skipping
        /// x-default. That comparison ignores case.
        /// </summary>
        public string SelfReferringLanguage
        {
            get
            {
                string value = null;
                var descriptors = GetDescriptors(PageUri);
                if (descriptors != null)
                {
                    var selfRef = descriptors.Find(x => string.Compare(x.HRefLang, "x-default", StringComparison.InvariantCultureIgnoreCase) != 0);
                    if (selfRef != null)
                        value = selfRef.HRefLang;
                }
                return value;
            }
        }

        /// <summary>
        /// Collects every language signal that is not null, in this order: self-referring hreflang,
        /// meta, html, HTTP, detected title, detected description, detected content. It reports a
        /// mismatch if any signal's two-letter code differs from the first one's. With fewer than
        /// two signals it returns false. For example, hreflang giving "en" and detected content
        /// giving "de" returns true.
        /// </summary>
        public bool HasNonMatchingLanguageDirectives
        {
            get
            {
                var hreflang = SelfReferringLanguage;

                List<HrefLangAttributeParser> languages = new List<HrefLangAttributeParser>();

                if (hreflang != null)
                    languages.Add(new HrefLangAttributeParser(hreflang));
                if (MetaLanguage != null)
                    languages.Add(new HrefLangAttributeParser(MetaLanguage));
                if (HtmlLanguage != null)
                    languages.Add(new HrefLangAttributeParser(HtmlLanguage));
                if (HttpLanguage != null)
                    languages.Add(new HrefLangAttributeParser(HttpLanguage));
                if (DetectedLanguageTitle != null)
                    languages.Add(new HrefLangAttributeParser(DetectedLanguageTitle));
                if (DetectedLanguageDescription != null)
                    languages.Add(new HrefLangAttributeParser(DetectedLanguageDescription));
                if (DetectedLanguageContent != null)
                    languages.Add(new HrefLangAttributeParser(DetectedLanguageContent));
                if (languages.Count < 2)
                    return false;

                string lan1 = languages[0].LanguageCode2Letters;
                
                for (int i = 1;i < languages.Count; i++)
                {
                    string lan2 = languages[i].LanguageCode2Letters;
                     if (string.Compare(lan1, lan2, StringComparison.InvariantCultureIgnoreCase) != 0)
                        return true;
                }

                return false;
            }
        }
    }
}
