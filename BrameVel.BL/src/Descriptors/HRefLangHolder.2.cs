/*
 * Gathers a page's hreflang alternates from head link elements and from HTTP response headers,
 * merges repeats and indexes them twice: by hreflang code, compared case-insensitively, and by
 * target URI. GetHRefLangDescriptors also records other language signals: the root element's
 * language, the meta content-language, a short body text sample and the language detected in it.
 * MergeXmlDescriptors later feeds more descriptors through the same AddDescriptor path, so both
 * indexes and List stay in step. The read-only properties derive issue flags, such as a missing
 * x-default or missing generic codes, from those indexes and signals.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BrameVel.BL.Filters;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.Utils;
using BrameVel.Spider;

namespace BrameVel.BL.Descriptors
{
    public class HRefLangHolder
    {

        /// <summary>
        /// Flat list of distinct descriptors; a descriptor is added only when its hreflang does not
        /// already map to the same URL, so a repeated pair appears once.
        /// </summary>
        public List<HRefLangDescriptor> List { get; private set; }
        /// <summary>
        /// Per hreflang code, one descriptor for each distinct URL given for that code; the number
        /// of keys is the number of distinct codes, exposed as Count.
        /// </summary>
        private Dictionary<string, HRefLangValue> lanDic = new Dictionary<string, HRefLangValue>(StringComparer.InvariantCultureIgnoreCase);
        public int Count { get { return lanDic.Count; } }

        /// <summary>
        /// Per target URI, one descriptor for each distinct hreflang code pointing at it; keys use
        /// Uri equality.
        /// </summary>
        private Dictionary<Uri, UrlValue> urlDic = new Dictionary<Uri, UrlValue>();

        public bool HasIssues { get; set; }


        public string HtmlLanguage { get; set; }
        public string MetaLanguage { get; set; }
        /// <summary>
        /// GetHRefLangDescriptors does not fill HttpLanguage, DetectedLanguageTitle or
        /// DetectedLanguageDescription; they stay null unless assigned from outside, and
        /// HasNonMatchingLanguageDirectives skips null values.
        /// </summary>
        public string HttpLanguage { get; set; }
        public Uri PageUri { get; private set; }
        public string ContentSample { get; private set; }
        public string DetectedLanguageContent { get; set; }
        public string DetectedLanguageTitle { get; set; }
        public string DetectedLanguageDescription { get; set; }

        public static HRefLangHolder GetHRefLangDescriptors(HtmlDocument dom, Uri pageUri, bool multiSubDomainExploration,
            string httpHeaders)
        {
            var retVal = new HRefLangHolder();
            retVal.PageUri = pageUri;
            // With a missing document only PageUri is set and List stays null, so HasHrefLang is
            // false.
            if (dom == null || dom.DocumentNode == null)
            {
                return retVal;
            }

            var documentNode = dom.DocumentNode;

            var head = documentNode.SelectSingleNode("/html[1]/head[1]");

            // The base element is searched in the head first, then in the whole document; without
            // one, relative hrefs resolve against the page address.
            var baseNode = PageData.SelectSingleNodeWithFallback(head, "base[1]", documentNode);

            var baseUri = pageUri;

            if (baseNode != null)
            {
                baseUri = PageData.GetBaseUri(pageUri, baseNode);
            }

            var descriptors = new List<HRefLangDescriptor>();

            /* /html/head/link[@rel='alternate']/@hreflang */
            var nodes = dom
            .DocumentNode.SelectNodes("//head/link[@rel='alternate']/@hreflang");
            // The query selects hreflang attribute nodes of link elements under a head whose rel
            // is exactly "alternate"; here rel is compared case-sensitively.
            if (nodes != null && nodes.Count() > 0)
            {
                HRefLangDescriptor descriptor;
                foreach (var node in nodes)
                {
                    descriptor = HRefLangDescriptor.GetDescriptor(node, pageUri, multiSubDomainExploration, baseUri);
                    AddDescriptor(retVal, descriptors, descriptor);
                }
            }
            // Header alternates go through AddDescriptor after the markup ones, so a pair already
            // seen in markup only gets its source flags merged.
            var xtraDescriptors = GetHttpHeaderDescriptors(retVal, httpHeaders, pageUri, multiSubDomainExploration);
            foreach (var xtraDescriptor in xtraDescriptors)
            {
                AddDescriptor(retVal, descriptors, xtraDescriptor);
            }

            retVal.List = descriptors;

            // Language of the body content
            string bodyxPath = "//body";
            var bodyNode = documentNode.SelectSingleNode(bodyxPath);

            if (bodyNode != null)
            {
                var converter = new HtmlToText();
                // The body is converted with the shared inner-text format and sampleLength 20; the
                // next steps trim it, drop asterisks and collapse each run of two or more
                // whitespace characters into one space before the sample is stored and passed to
                // language detection.
                string content = converter.ConvertNode(bodyNode, PageHolder.html2InnerTextFormatInfo, sampleLength: 20);

                if (content != null)
                {
                    content = content.Trim().Replace("*", "");
                    content = Regex.Replace(content, @"\s{2,}", " ");
                }
                retVal.ContentSample = content;

                string isoLanguage = LanguageDetector.GetIsoLanguage(content);
                retVal.DetectedLanguageContent = isoLanguage;
            }


            var htmlNode = documentNode.SelectSingleNode("/html[1]");
            if (htmlNode != null)
            {
                // xml:lang takes precedence over lang when the root element carries both.
                string lang = htmlNode.GetAttributeValue("xml:lang", null);
                if (lang == null)
                {
                    lang = htmlNode.GetAttributeValue("lang", null);
                }
                retVal.HtmlLanguage = lang;
            }

            // To find the meta node, first, look at the head
            // "http-equiv"
            var metaHttpEquivWithContentLanguage =
            PageData.GetNodeByAttrCaseInsensitiveWithFallback(head, "meta",
            "http-equiv", "content-language",
            documentNode);

            // Meta content-language
            retVal.MetaLanguage = metaHttpEquivWithContentLanguage != null ?
                PageData.MyGetAttributeValue(metaHttpEquivWithContentLanguage, "content") : null;

            return retVal;
        }

        /// <summary>
        /// Merges one descriptor into both indexes and the flat list. Within the list for its
        /// hreflang, a descriptor with an equal Url is reused and receives the incoming IsXml,
        /// IsHttp and IsMeta flags by OR. The same merge happens in the URL index, matching
        /// hreflang case-insensitively. Example: en pointing to /a from a link element and again
        /// from a header leaves one descriptor whose flags combine both sources.
        /// </summary>
        private static void AddDescriptor(HRefLangHolder holder, List<HRefLangDescriptor> list,
            HRefLangDescriptor descriptor)
        {


            HRefLangValue lanValue = null;
            // A language key is created on first sight and its first descriptor is added right
            // away, so every HRefLangValue holds at least one descriptor.
            if (!holder.lanDic.TryGetValue(descriptor.HRefLang, out lanValue))
            {
                lanValue = new HRefLangValue(descriptor.HRefLang);
                holder.lanDic[descriptor.HRefLang] = lanValue;
            }
            var subList = lanValue.Descriptors;

            var found = subList.Find(x => x.Url == descriptor.Url);
            if (found == null)
            {
                subList.Add(descriptor);
            }
            else
            {
                found.IsXml |= descriptor.IsXml;
                found.IsHttp |= descriptor.IsHttp;
                found.IsMeta |= descriptor.IsMeta;
            }

            /////////////////////////
            // A URL may appear multiple times in a hreflang link. Only handle it once.
            /////////////////////////
            UrlValue urlValue = null;
            if (descriptor.Url != null) // a var may potentially have an alternate url without hreflang, (EXCEPTION) so we must not make the mistake by asserting url != null.
            {
                if (!holder.urlDic.TryGetValue(descriptor.Url, out urlValue))
                {
                    urlValue = new UrlValue(descriptor.Url);
                    holder.urlDic[descriptor.Url] = urlValue;
                }
            }

            // Descriptors without a URL are kept under their language but never enter the URL
            // index.
            if (urlValue != null)
            {
                var urlSubList = urlValue.Descriptors;
                var urlSubDescriptor = urlSubList.Find(x => string.Compare(x.HRefLang, descriptor.HRefLang, 
                    StringComparison.InvariantCultureIgnoreCase)==0);

                if (urlSubDescriptor == null)
                {
                    urlSubList.Add(descriptor);
                }
                else
                {
                    urlSubDescriptor.IsXml |= descriptor.IsXml;
                    urlSubDescriptor.IsHttp |= descriptor.IsHttp;
                    urlSubDescriptor.IsMeta |= descriptor.IsMeta;
                }
            }

            // must be last to ensure that there are no duplicates descriptors with same url.
            if (found == null) list.Add(descriptor);
        }

        /// <summary>
        /// Lazy iterator: the headers are parsed only when the foreach in GetHRefLangDescriptors
        /// enumerates the result, and each parsed hreflang becomes one descriptor for the page.
        /// </summary>
        private static IEnumerable<HRefLangDescriptor> GetHttpHeaderDescriptors(HRefLangHolder holder,
          string httpHeaders, Uri pageUri,
          bool multiSubDomainExploration)
        {
            var headersParser = new HeadersParser(httpHeaders, botIdentifier: null, pageUrl: pageUri);
            foreach (var httpHreflang in headersParser.Hreflangs)
            {
                var descriptor = HRefLangDescriptor.From(httpHreflang, multiSubDomainExploration, pageUri);
                yield return descriptor;
            }
        }

        /// <summary>
        /// Runs AddDescriptor for each incoming descriptor against the existing List, which
        /// GetHRefLangDescriptors sets only when it received a document.
        /// </summary>
        internal void MergeXmlDescriptors(IEnumerable<HRefLangDescriptor> xmlUriDescriptors)
        {
            var list = List;
            foreach (var descriptor in xmlUriDescriptors)
            {
                AddDescriptor(this, list, descriptor);
            }
        }


        /// <summary>
        /// Returns the first descriptor stored for the code, looked up case-insensitively, or null
        /// when the code was never seen.
        /// </summary>
        public HRefLangDescriptor GetDescriptor(string hRefLang)
        {
            HRefLangValue value;
            if (!lanDic.TryGetValue(hRefLang, out value))
            {
                return null;
            }
            return value.Descriptors[0];
        }



        /// <summary>
        /// Separator for the fallback that takes the part of a code before its first hyphen.
        /// </summary>
        private static char[] splitter = new char[] { '-' };

        ///////////////////////////
        // Issues
        ///////////////////////////

        public bool HasHrefLang
        {
            // True only after a non-empty parse: List must exist and at least one distinct code
            // must have been recorded.
            get { return List != null && Count != 0; }
        }

        public bool HasOnlyOneHRefLang
        {
            get { return lanDic.Count == 1; }
        }



        /// <summary>
        /// Uses Uri equality against the target URLs seen in any hreflang source.
        /// </summary>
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
                // True when some code points at more than one distinct URL, for example en to /a
                // and en to /b.
                return lanDic.Values
                    .FirstOrDefault(x => x.Descriptors.Count != 1) != null;
            }
        }

        /// <summary>
        /// True as soon as one regional code lacks its generic code, with x-default excluded. The
        /// parent culture's two-letter name gives the generic code, so fr-CA requires fr. Codes
        /// that CultureInfo rejects fall into the catch, where a hyphenated code such as xx-YY
        /// requires its first segment xx and a code without a hyphen is skipped.
        /// </summary>
        public bool MissingSomeGenericHRefLang
        {
            get
            {
                if (Count == 0) return false;

                foreach (var hrefLang in lanDic.Keys)
                {
                    if (string.Compare(hrefLang, "x-default", StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        try
                        {
                            var cultureInfo = CultureInfo.GetCultureInfo(hrefLang);

                            // Avoid NeutralCultures such as English (en)
                            // The parent of fr-ca is fr
                            if (cultureInfo.IsNeutralCulture) continue;

                            // Su-Cyrl  (Soviet Union Cyrillic script) 	Crashes with this error:
                            // System.Globalization.CultureNotFoundException: 'Only fully supported culture can be returned as parent culture, for neutral cultures please use CreateSpecificCulture         //
                            if (cultureInfo.Parent == null) continue;


                            var generic = cultureInfo.Parent.TwoLetterISOLanguageName;
                            // The lookup ignores case, so a key FR satisfies fr.
                            if (!lanDic.ContainsKey(generic))
                            {
                                return true;
                            }
                        }
                        catch (Exception)
                        {
                            if (hrefLang.IndexOf("-", StringComparison.InvariantCultureIgnoreCase) == -1) continue;
                            var generic = hrefLang.Split(splitter)[0];
                            if (!lanDic.ContainsKey(generic))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Same test as MissingSomeGenericHRefLang, but instead of stopping at the first gap it
        /// gathers each missing generic code once, ignoring case, and returns them sorted; fr-CA
        /// and fr-BE without fr yield the single entry fr.
        /// </summary>
        public List<string> GenericHRefLangMissing
        {
            get
            {
                if (Count == 0) return new List<string>();

                var holder = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
               
                foreach (var hrefLang in lanDic.Keys)
                {
                    if (string.Compare(hrefLang, "x-default", StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        try
                        {

                            var cultureInfo = CultureInfo.GetCultureInfo(hrefLang);

                            // Avoid NeutralCultures such as English (en)
                            // The parent of fr-ca is fr
                            if (cultureInfo.IsNeutralCulture) continue;

                            // Su-Cyrl  (Soviet Union Cyrillic script) 	Crashes with this error:
                            // System.Globalization.CultureNotFoundException: 'Only fully supported culture can be returned as parent culture, for neutral cultures please use CreateSpecificCulture         //
                            if (cultureInfo.Parent == null) continue;
                           
                            string generic = cultureInfo.Parent.TwoLetterISOLanguageName;
                            if (!lanDic.ContainsKey(generic) && !holder.ContainsKey(generic))
                            {
                                holder[generic] = generic;
                            }
                        }
                        catch (Exception)
                        {
                            if (hrefLang.IndexOf("-", StringComparison.InvariantCultureIgnoreCase) == -1) continue;
                            var generic = hrefLang.Split(splitter)[0];
                            if (!lanDic.ContainsKey(generic) && !holder.ContainsKey(generic))
                            {
                                holder[generic] = generic;
                            }
                        }
                    }
                }
                return holder.Keys.ToList().OrderBy(x => x).ToList();
            }
        }

        public bool MissingXDefaultHRefLang
        {
            get
            {
                if (Count == 0) return false;
                // The x-default check ignores case through the dictionary's comparer.
                return !lanDic.ContainsKey("x-default");
            }
        }

        public bool HasUnknownLanguageCodes
        {
            get
            {
                if (Count == 0) return false;

                foreach (var lanCode in lanDic.Keys)
                {
                    // Only the first descriptor of each code is checked through GetDescriptor;
                    // further URLs for the same code are not examined.
                    var lanDescriptor = GetDescriptor(lanCode);
                    if (lanDescriptor != null && lanDescriptor.HasUnknownLanguageCode)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool HasUnknownCountryCodes
        {
            get
            {
                if (Count == 0) return false;

                foreach (var lanCode in lanDic.Keys)
                {
                    // Same first-descriptor check as HasUnknownLanguageCodes, applied to the
                    // country code.
                    var lanDescriptor = GetDescriptor(lanCode);
                    if (lanDescriptor != null && lanDescriptor.HasUnknownCountryCode)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool HasUnusualLanguageCountryPairs
        {
            get
            {
                if (Count == 0) return false;

                foreach (var lanCode in lanDic.Keys)
                {
                    // Same first-descriptor check, applied to the language and country pairing.
                    var lanDescriptor = GetDescriptor(lanCode);
                    if (lanDescriptor != null && lanDescriptor.HasUnusualLanguageCountryPair)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the URI has no hreflang entries.
        /// </summary>
        public List<HRefLangDescriptor> GetDescriptors(Uri uri)
        {
            UrlValue urlValue = null;
            urlDic.TryGetValue(uri, out urlValue);
            if (urlValue != null && urlValue.Descriptors != null && urlValue.Descriptors.Count != 0)
            {
                return urlValue.Descriptors;
            }
            return null;
        }

        public string SelfReferringLanguage
        {
            get
            {
                // Takes the hreflang of the first non-x-default descriptor whose URL equals
                // PageUri, or null when the page does not point to itself.
                string preferred = null;
                var list = GetDescriptors(PageUri);
                if (list != null)
                {
                    // This comparison ignores case, like the other x-default checks, so
                    // "X-Default" is never chosen here.
                    var descriptor = list.Find(x => string.Compare(x.HRefLang, "x-default", StringComparison.InvariantCultureIgnoreCase) != 0);
                    if (descriptor != null)
                    {
                        preferred = descriptor.HRefLang;
                    }
                }
                return preferred;
            }
        }

        public bool HasNonMatchingLanguageDirectives
        {
            get
            {
                string preferred = SelfReferringLanguage;

                // Sources are added in a fixed order: self-referring hreflang, meta, root lang,
                // HTTP, then the detected title, description and content languages; null sources
                // are skipped.
                var parsers = new List<HrefLangAttributeParser>();
                if (preferred != null)
                {
                    parsers.Add(new HrefLangAttributeParser(preferred));
                }

                if (MetaLanguage != null)
                {
                    parsers.Add(new HrefLangAttributeParser(MetaLanguage));
                }

                if (HtmlLanguage != null)
                {
                    parsers.Add(new HrefLangAttributeParser(HtmlLanguage));
                }

                if (HttpLanguage != null)
                {
                    parsers.Add(new HrefLangAttributeParser(HttpLanguage));
                }

                if (DetectedLanguageTitle != null)
                {
                    parsers.Add(new HrefLangAttributeParser(DetectedLanguageTitle));
                }

                if (DetectedLanguageDescription != null)
                {
                    parsers.Add(new HrefLangAttributeParser(DetectedLanguageDescription));
                }

                if (DetectedLanguageContent != null)
                {
                    parsers.Add(new HrefLangAttributeParser(DetectedLanguageContent));
                }

                // With fewer than two sources there is nothing to compare.
                if (parsers.Count < 2) return false;

                // Each two-letter code is compared with the first, ignoring case, so the result is
                // true exactly when the sources do not all agree, whatever their order; en, en, fr
                // gives true.
                string first = parsers[0].LanguageCode2Letters;
                for (int i = 1; i < parsers.Count; i++)
                {
                    string second = parsers[i].LanguageCode2Letters;
                    if (string.Compare(first, second, StringComparison.InvariantCultureIgnoreCase) != 0)
                        return true;
                }
                return false;
            }
        }
    }
}
