/*
 * Fetches or accepts the text of an XML sitemap, decides whether it is a urlset, a sitemap index
 * or something else, and extracts its entries as SitemapUrl objects. For a crawl, a caller
 * constructs it with crawl parameters and calls FetchFromUrl, which downloads through HttpFetcher,
 * records the response metadata, builds PageData and prepares reader settings; ParseUriList is
 * then called to parse. SitemapParse does the same for a string already in hand. Parsing reads the
 * text twice: one reader looks only at the root element, and a second forward-only reader streams
 * each item element into an XElement. IterateSitemapItems offers that streaming pass directly,
 * with line numbers, to callers that already know the type.
 */
using System;
using System.Net;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
using System.Collections;
using System.Linq;
using System.Text;
using BrameVel.Spider.Helper;

namespace BrameVel.Spider
{
    public class XmlSitemap
    {
        private const string rootNameNormal = "urlset";
        private const string rootNameIndex = "sitemapindex";

        private const string itemNameNormal = "url";
        private const string itemNameIndex = "sitemap";

        /// <summary>
        /// Size cap handed to the fetcher in kilobytes: 10240 KB is 10 MB.
        /// </summary>
        private const int xmlSitemapMaxKilobytes = 10240;

        /// <summary>
        /// Passed with the bot identifier to the fetcher factory; SitemapParse passes an empty
        /// array.
        /// </summary>
        string[] paramsToSkip;

        CrawlingSessionParameters crawlParams;

        /// <summary>
        /// Unknown is used for empty content and for a body whose first element cannot be read or
        /// sits below depth 0. NotASitemap means a root element other than urlset or sitemapindex.
        /// NotXml means content that is not well-formed XML before any root element.
        /// </summary>
        public enum EnumSitemapType
        {
            Unknown = 0,
            Normal = 1,
            Index = 2,
            NotASitemap = 3,
            NotXml = 4
        }

        public HttpStatusCode StatusCode { get; set; }

        public string Location { get; internal set; }

        public string ContentType { get; internal set; }
        public string CharacterSetBom { get; internal set; }
        public string CharacterSetHttp { get; internal set; }
        public string CharacterSet { get; internal set; }
        public string Headers { get; internal set; }

        public TimeSpan FetchTime { get; internal set; }
        public DateTime FetchDate { get; internal set; }
        public TimeSpan TTFB { get; internal set; }

        public bool Truncated { get; internal set; }

        public long ContentLength { get; internal set; }

        System.Exception exception;

        /// <summary>
        /// Filled by GetUrlContent, or by the caller before ParseUriList; null or empty text parses
        /// to Unknown with no URLs.
        /// </summary>
        public String XmlContent { get; set; }

        /// <summary>
        /// Set by SetReaderSettings and used for the item pass, but not for the root check in
        /// ParseContents.
        /// </summary>
        public XmlReaderSettings ReaderSettings { get; set; }
        public XmlParserContext InputContext { get; set; }

        public byte[] Content { get; set; }

        /// <summary>
        /// Overwritten by each ParseContents run.
        /// </summary>
        public EnumSitemapType SitemapType { get; private set; }

        /// <summary>
        /// Null until ParseUriList has run.
        /// </summary>
        public List<SitemapUrl> Urls { get; private set; }

        public XmlSitemap(CrawlingSessionParameters crawlParams, string[] paramsToSkip)
        {
            this.crawlParams = crawlParams;
            this.paramsToSkip = paramsToSkip;
        }

        /// <param name="xml">xml as a string</param>
        public static XmlSitemap SitemapParse(string xml)
        {
            // The bot identifier and the skipped parameters are used only when fetching, which
            // this path never does.
            var crawlParams = new CrawlingSessionParameters
            {
                BotIdentifier = BotIdentifier.Pigafetta
            };

            var sitemap = new XmlSitemap(crawlParams, new string[0]);

            sitemap.XmlContent = xml;

            SetReaderSettings(sitemap);

            sitemap.ParseUriList();

            return sitemap;
        }

        /// <summary>
        /// The namespace manager predeclares the xhtml, image and video prefixes, so item markup
        /// that uses them without declaring them still parses in the item pass. The settings and
        /// the manager share one new NameTable.
        /// </summary>
        private static void SetReaderSettings(XmlSitemap sitemap)
        {
            XmlReaderSettings rs = new XmlReaderSettings();
            rs.NameTable = new NameTable();
            XmlNamespaceManager ns = new XmlNamespaceManager(rs.NameTable);
            ns.AddNamespace("xhtml", "http://www.w3.org/1999/xhtml");
            ns.AddNamespace("image", "http://www.google.com/schemas/sitemap-image/1.1");
            ns.AddNamespace("video", "http://www.google.com/schemas/sitemap-video/1.1");
            XmlParserContext ctx = new XmlParserContext(null, ns, "", XmlSpace.Default);

            sitemap.ReaderSettings = rs;
            sitemap.InputContext = ctx;
        }

        /// <summary>
        /// Returns the decoded body only for an OK-like status and null otherwise. XmlContent,
        /// Content and the metadata properties are set in both cases, so a later ParseUriList
        /// parses whatever body came back.
        /// </summary>
        private String GetUrlContent(Uri sitemapUri)
        {

            OnMessaged($"Access xml sitemap URL: {sitemapUri.ToString()}");

            HttpFetcher fetcher = IocContainer.GetHttpFetcher(crawlParams.BotIdentifier, paramsToSkip);
            // No redirect is followed, so a moved sitemap ends with a 3xx status and Location
            // holding the target.
            fetcher.MaxRedirects = 0;
            fetcher.UseContentTypeFamily = HttpFetcher.ContentTypeFamily.Xml;
            fetcher.UseCompression = true;
            fetcher.MaxKBSize = xmlSitemapMaxKilobytes;
            fetcher.CrawlParams = this.crawlParams;

            byte[] bytes = fetcher.GetUrlContent(sitemapUri);

            Encoding bomEnc = BrameVel.Spider.DB.EncodingHelper.GetEncodingFromBom(bytes);
            // When GetEncodingFromBom finds an encoding it takes precedence over fetcher.Encoding,
            // whatever the header said.
            Encoding encToUse = bomEnc != null ? bomEnc : fetcher.Encoding;

            // Then we have HTTP-level charset information to help with choosing an encoding. 
            // Using the encoding that the HTTP server detects ensures that we always re-interpret 
            // the raw bytes in the same way that the HTTP server saw them. Note, however, that 
            // this info could end up being wrong, since a file stored on an HTTP server with, for 
            // example, a Japanese encoding, might be served as text/plain;charset=us-ascii.
            string readedContent = BrameVel.Spider.DB.EncodingHelper.StringFromBytesBomSafe(bytes, encToUse);

            this.StatusCode = fetcher.StatusCode;
            Location = fetcher.Location;
            exception = fetcher.Exception;
            ContentType = fetcher.ContentType;

            FetchTime = fetcher.FetchTime;
            FetchDate = fetcher.FetchDate;
            TTFB = fetcher.TTFB;
            ContentLength = fetcher.ContentLength;
            Truncated = fetcher.Truncated;

            // CharacterSetHttp is filled only when the charset came from the response header;
            // CharacterSet names the encoding actually used for decoding.
            CharacterSetBom = (bomEnc != null ? bomEnc.WebName : null);
            CharacterSetHttp = (fetcher.CharsetInHeader ? fetcher.CharacterSet : null);
            CharacterSet = (bomEnc != null ? bomEnc.WebName : fetcher.CharacterSet);

            Headers = fetcher.Headers;
            XmlContent = readedContent;
            Content = bytes;

            if (HttpFetcher.IsOKLikeResponse(fetcher.StatusCode))
            {
                return readedContent;
            }

            return null;

        }

        /// <summary>
        /// Set by FetchFromUrl. CharacterSetMeta stays null there because XML has no meta charset.
        /// </summary>
        public PageData PageData { get; set; }

        /// <summary>
        /// Does not parse; ParseUriList has to be called afterwards. The fetch result is ignored,
        /// and the body is kept whatever the status.
        /// </summary>
        public void FetchFromUrl(Uri sitemapUri)
        {
            this.GetUrlContent(sitemapUri);

            var pageData = new PageData()
            {
                Url = sitemapUri,
                StatusCode = this.StatusCode,
                ContentType = this.ContentType,

                CharacterSet = this.CharacterSet,
                CharacterSetBom = this.CharacterSetBom,
                CharacterSetHttp = this.CharacterSetHttp,
                CharacterSetMeta = null,

                Headers = this.Headers,
                Location = this.Location,
                FetchDate = this.FetchDate,
                FetchTime = this.FetchTime,
                TTFB = this.TTFB,
                ContentLength = this.ContentLength,
                Truncated = this.Truncated,
                Content = this.Content,

                PageType = DB.Entities.EnumPageType.XmlSitemap,
                ExplorationReason = EnumExplorationReason.Sitemap
            };

            // Sets the reader settings here so that the later item pass has the prefix-aware
            // parser context.
            SetReaderSettings(this);

            PageData = pageData;
        }

        public List<SitemapUrl> ParseUriList()
        {
            string contents = this.XmlContent;
            List<SitemapUrl> links = this.ParseContents(contents);
            Urls = links;
            return links;
        }

        #region Parser

        /// <summary>
        /// Only XmlException is caught; any other exception propagates to the caller.
        /// </summary>
        private List<SitemapUrl> ParseContents(string fileContents)
        {
            string contents = fileContents;

            EnumSitemapType type = EnumSitemapType.Unknown;

            List<SitemapUrl> list = new List<SitemapUrl>();

            if (string.IsNullOrEmpty(contents))
            {
                this.SitemapType = EnumSitemapType.Unknown;
                return list;
            }

            try
            {
                using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(contents)))
                {
                    if (reader != null)
                    {
                        // A newly created reader sits on None, and Read moves it to the first
                        // node, often the XML declaration.
                        if (reader.NodeType == XmlNodeType.None)
                            reader.Read();

                        // Skip passes over the declaration, comments and whitespace until the
                        // root. On a body with no element it ends at EOF and the type stays
                        // Unknown.
                        while (reader.NodeType != XmlNodeType.Element && !reader.EOF)
                            reader.Skip();

                        if (reader.NodeType == XmlNodeType.Element && reader.Depth == 0)
                        {
                            type = GetSitemapTypeFromRootNode(reader);
                        }
                    }
                }

                string itemName = null;

                if (type == EnumSitemapType.Index)
                {
                    itemName = XmlSitemap.itemNameIndex;
                }
                else if (type == EnumSitemapType.Normal)
                {
                    itemName = XmlSitemap.itemNameNormal;
                }

                if (itemName != null)
                {
                    // Items are added to list as they stream. If a later item is malformed, the
                    // XmlException below keeps the type as Normal or Index, and the list holds the
                    // items read before the error.
                    AddLocs(list, contents, itemName, this.ReaderSettings, this.InputContext);

                }
            }
            catch (XmlException)
            {
                // A parse error is reported as NotXml only when it happened before the root was
                // classified.
                if (type == EnumSitemapType.Unknown)
                    type = EnumSitemapType.NotXml;
            }

            this.SitemapType = type;

            return list;
        }



        /// <summary>
        /// Compares the qualified name and ignores the namespace: "urlset" under any default
        /// namespace is Normal, but a prefixed "sm:urlset" is NotASitemap.
        /// </summary>
        public static EnumSitemapType GetSitemapTypeFromRootNode(XmlReader reader)
        {
            string name = reader.Name;

            if (name == XmlSitemap.rootNameIndex)
                return EnumSitemapType.Index;

            if (name == XmlSitemap.rootNameNormal)
                return EnumSitemapType.Normal;

            return EnumSitemapType.NotASitemap;
        }

        /// <summary>
        /// Items whose Loc is null, such as those with relative loc values, are not added.
        /// </summary>
        private static void AddLocs(List<SitemapUrl> list, string xmlText, string itemName, XmlReaderSettings settings, XmlParserContext inputContext)
        {
            var items = from el in GetElementsByTagNameForwardOnly(xmlText, itemName, loadLineInfo: false, settings, inputContext)
                        select SitemapUrl.CreateItem(el);

            foreach (var item in items)
            {
                if (item != null && item.Loc != null)
                    list.Add(item);
            }
        }

        /// <summary>
        /// Runs lazily: the reader is created on the first MoveNext and closed when enumeration
        /// ends or the enumerator is disposed. Names are matched as qualified names, so prefixed
        /// item elements are not found.
        /// </summary>
        private static IEnumerable<XElement> GetElementsByTagNameForwardOnly(string xmlText, string matchName, bool loadLineInfo, XmlReaderSettings settings = null, XmlParserContext inputContext = null)
        {
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlText), settings, inputContext))
            {
                reader.MoveToContent();

                while (!reader.EOF)
                {
                    // ReadFrom consumes the whole element and leaves the reader on the node after
                    // it, which is what moves the loop forward. An element of the same name nested
                    // inside a matched one is read as part of it.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == matchName)
                    {
                        var el = loadLineInfo ? ReadFromWithLineInfo(reader) : XNode.ReadFrom(reader) as XElement;
                        if (el == null)
                            continue;

                        yield return el;
                        continue;
                    }
                    else
                    {
                        // Jumps to the next element with this name anywhere later in the document,
                        // or to EOF, which ends the loop.
                        reader.ReadToFollowing(matchName);
                        continue;
                    }
                }

                reader.Close();
            }
        }

        private static ConstructorInfo constructor;
        private static readonly object readFromWithLineInfoLocker = new object();

        /// <summary>
        /// Calls XElement's non-public constructor that takes a reader and LoadOptions, through
        /// reflection, so the loaded element carries line numbers. The ConstructorInfo is looked up
        /// once, under a double-checked lock.
        /// </summary>
        static System.Xml.Linq.XElement ReadFromWithLineInfo(XmlReader reader)
        {
            if (constructor == null)
            {
                lock (readFromWithLineInfoLocker)
                {
                    if (constructor == null)
                        constructor = typeof(System.Xml.Linq.XElement).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null,
                            new[] { typeof(System.Xml.XmlReader), typeof(System.Xml.Linq.LoadOptions) }, null);
                }
            }

            try
            {
                var el = (XElement)constructor.Invoke(new object[] { reader, LoadOptions.SetLineInfo });
                return el;
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets callers catch the XmlException from the
                // constructor instead of the reflection wrapper.
                throw ex.InnerException;
            }
        }

        #endregion

        #region Events

        public event EventHandler<MessageEventArgs> Messaged;

        /// <summary>
        /// Raised at Normal alert level; when nothing is subscribed, the message is dropped.
        /// </summary>
        protected virtual void OnMessaged(string txt)
        {
            MessageEventArgs args = new MessageEventArgs(txt, MessageEventArgs.MessageAlertLevel.Normal);
            if (Messaged != null)
                Messaged(this, args);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns false when LinkHelper.HaveSameAuthAndSchema rejects the pair. Otherwise it
        /// returns true only when checkUrl's absolute path starts with the string that GetDirectory
        /// returns for the sitemap's path, compared with comparisonType.
        /// </summary>
        public static bool IsWithinSitemapPath(Uri checkUrl, Uri sitemapUrl, System.StringComparison comparisonType)
        {
            var uri4 = checkUrl;

            if (!LinkHelper.HaveSameAuthAndSchema(uri4, sitemapUrl))
                return false;

            string sitemapPath = BrameVel.Spider.Helper.MyVirtualPathUtility.GetDirectory(sitemapUrl.AbsolutePath);
            bool dirOk = checkUrl.AbsolutePath.StartsWith(sitemapPath, comparisonType);

            return dirOk;
        }
        #endregion

        /// <summary>
        /// This method is not an iterator, so an unsupported type throws NotImplementedException at
        /// the call itself, while the item pass runs lazily as results are enumerated. Items are
        /// loaded with line info, so LocLine and LocPosition are filled. Unlike AddLocs, items with
        /// a null Loc are kept. No parser context is passed, so only the given settings apply.
        /// </summary>
        public static IEnumerable<SitemapUrl> IterateSitemapItems(string xmlText, EnumSitemapType sitemapType, XmlReaderSettings settings)
        {
            string itemName = null;

            if (sitemapType == EnumSitemapType.Index)
            {
                itemName = XmlSitemap.itemNameIndex;
            }
            else if (sitemapType == EnumSitemapType.Normal)
            {
                itemName = XmlSitemap.itemNameNormal;
            }
            else
            {
                throw new NotImplementedException();
            }

            var items = from el in GetElementsByTagNameForwardOnly(xmlText, itemName, loadLineInfo: true, settings)
                        select SitemapUrl.CreateItem(el);

            return items;
        }

    }
}
