/*
 * Fetches an XML sitemap over HTTP or takes it as a string, works out from the root element
 * whether it is a plain sitemap or an index, and turns each url or sitemap entry into a
 * SitemapUrl. The expected order is FetchFromUrl (which stores the decoded text in XmlContent and
 * sets up the reader settings) and then ParseUriList. SitemapParse does both steps for a string
 * that is already in memory. Parsing reads the text twice with forward-only readers: once to find
 * the root name and once to stream out the item elements, so the whole document never has to be
 * loaded as a tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using BrameVel.Spider.Helper;


namespace BrameVel.Spider
{
    /// <summary>
    /// Holds one sitemap's fetch metadata, raw and decoded content, detected type and parsed
    /// entries; an instance is filled by one fetch or parse and is not reset between calls.
    /// </summary>
    public class XmlSitemap
    {
        /// <summary>
        /// The fetch properties from here down are copied from the HttpFetcher in GetUrlContent and
        /// copied again into PageData; they keep their default values when the sitemap comes from
        /// SitemapParse.
        /// </summary>
        public System.Net.HttpStatusCode StatusCode { get; set; }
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

        /// <summary>
        /// Passed to the HttpFetcher factory in GetUrlContent; SitemapParse supplies an empty
        /// array.
        /// </summary>
        string[] paramsToSkip;

        CrawlingSessionParameters crawlParams;
        Exception exception;

        /// <summary>
        /// SitemapType becomes Unknown for empty content and NotASitemap when the root element has
        /// neither sitemap root name.
        /// </summary>
        public enum EnumSitemapType
        {
            Unknown = 0,
            Normal = 1,
            Index = 2,
            NotASitemap = 3,
            NotXml = 4,
        }

        #region Private Constants
        /// <summary>
        /// Compared with XmlReader.Name, which is the qualified name, so a root written with a
        /// prefix does not match these.
        /// </summary>
        const string rootNameNormal = "urlset";
        const string rootNameIndex = "sitemapindex";
        const string itemNameNormal = "url";
        const string itemNameIndex = "sitemap";
        #endregion


        /// <summary>
        /// Decoded sitemap text that ParseUriList reads; FetchFromUrl sets it whatever the HTTP
        /// status was.
        /// </summary>
        public string XmlContent { get; set; }
        /// <summary>
        /// Used only by the second, item-reading pass; SetReaderSettings assigns this and
        /// InputContext together.
        /// </summary>
        public System.Xml.XmlReaderSettings ReaderSettings { get; set; }
        public System.Xml.XmlParserContext InputContext { get; set; }

        public byte[] Content { get; set; }

        public EnumSitemapType SitemapType { get; private set; }

        /// <summary>
        /// Null until ParseUriList runs, and replaced on each call.
        /// </summary>
        public List<SitemapUrl> Urls { get; private set; }

        /// <summary>
        /// The lock and the cached reflection constructor are static, so the lookup is shared by
        /// every instance and done once per process.
        /// </summary>
        private static readonly object readFromWithLineInfoLocker = new object();
        private static System.Reflection.ConstructorInfo constructor;


        public XmlSitemap(CrawlingSessionParameters crawlParams, string[] paramsToSkip)
        {
            this.crawlParams = crawlParams;
            this.paramsToSkip = paramsToSkip;
        }
        /// <summary>
        /// Parses in-memory XML with a default crawl setup; the result is read from the returned
        /// object's Urls and SitemapType.
        /// </summary>
        public static XmlSitemap SitemapParse(string xml)
        {
            var crawlParams = new CrawlingSessionParameters() {  BotIdentifier = BotIdentifier.Pigafetta };
            var sitemap = new XmlSitemap(crawlParams, new string[0]);
            sitemap.XmlContent = xml;
            SetReaderSettings(sitemap);
            var urls = sitemap.ParseUriList();
            return sitemap;
        }
        /// <summary>
        /// The parser context pre-declares the xhtml, image and video prefixes, so item fragments
        /// that use these prefixes without declaring them can still be read in the AddLocs pass.
        /// </summary>
        static void SetReaderSettings(XmlSitemap sitemap)
        {
            var nt = new System.Xml.NameTable();
            var settings = new System.Xml.XmlReaderSettings()
            {
                NameTable = nt
            };

            var nsmgr = new System.Xml.XmlNamespaceManager(settings.NameTable);
            nsmgr.AddNamespace("xhtml", "http://www.w3.org/1999/xhtml");
            nsmgr.AddNamespace("image", "http://www.google.com/schemas/sitemap-image/1.1");
            nsmgr.AddNamespace("video", "http://www.google.com/schemas/sitemap-video/1.1");
            var inputContext = new System.Xml.XmlParserContext(null, nsmgr, "", System.Xml.XmlSpace.Default);

            sitemap.ReaderSettings = settings;
            sitemap.InputContext = inputContext;
        }
        /// <summary>
        /// Downloads the sitemap and records every fetch detail on the instance before it checks
        /// the status, so callers can inspect a failed response; the text is returned only for
        /// OK-like statuses, otherwise null.
        /// </summary>
        string GetUrlContent(Uri sitemapUri)
        {
            this.OnMessaged("Access xml sitemap URL: " + sitemapUri.ToString());
            HttpFetcher http = IocContainer.GetHttpFetcher(crawlParams.BotIdentifier, paramsToSkip);

            // http setup for xmlSitemaps
            http.MaxRedirects = 0;
            // MaxRedirects is zero, so a redirect is not followed: its status code and Location
            // are recorded instead.
            http.UseContentTypeFamily = HttpFetcher.ContentTypeFamily.Xml;
            http.UseCompression = true;
            // 51200 KB is 50 MB; larger bodies are reported through the Truncated flag.
            http.MaxKBSize = 51200;
            http.CredentialCache = crawlParams.CredentialCache;
            http.CrawlParams = crawlParams;
            var byteContent = http.GetUrlContent(sitemapUri);

            // check BOM
            var bomEncoding = BrameVel.Spider.DB.EncodingHelper.GetEncodingFromBom(byteContent);

            // get encoding from http fetcher
            var httpCharsetEncoding = http.Encoding;

            //    if no BOM, then encoding from http fetcher
            //    if BOM, apply BOM
            var encoding = bomEncoding ?? httpCharsetEncoding;
            // A byte order mark takes precedence over the HTTP charset. For example, UTF-8 bytes
            // with a BOM served as ISO-8859-1 are decoded as UTF-8, and CharacterSet becomes
            // "utf-8".
            var xmlTextOutput = BrameVel.Spider.DB.EncodingHelper.StringFromBytesBomSafe(byteContent, encoding);

            this.StatusCode = http.StatusCode;
            this.Location = http.Location;
            this.exception = http.Exception;
            this.ContentType = http.ContentType;

            this.FetchTime = http.FetchTime;
            this.FetchDate = http.FetchDate;
            this.TTFB = http.TTFB;
            this.ContentLength = http.ContentLength;
            this.Truncated = http.Truncated;

            this.CharacterSetBom = bomEncoding?.WebName;
            // Left null unless the charset really appeared in the Content-Type header, so a
            // fetcher default is not reported as the server's choice.
            this.CharacterSetHttp = http.CharsetInHeader ? http.CharacterSet : null;
            this.CharacterSet = bomEncoding?.WebName ?? http.CharacterSet;
            this.Headers = http.Headers;
            this.XmlContent = xmlTextOutput;
            this.Content = byteContent;

            if (HttpFetcher.IsOKLikeResponse(http.StatusCode))
                return xmlTextOutput;
            else
                return null;
        }
        public PageData PageData { get; set; }

        /// <summary>
        /// Fills the fetch fields, XmlContent and PageData, and prepares the reader settings, but
        /// does not parse; ParseUriList must be called afterwards to get the entries.
        /// </summary>
        public void FetchFromUrl(Uri sitemapUri)
        {
            var content = GetUrlContent(sitemapUri);

            var pageData = new PageData()
            {
                Url = sitemapUri,
                StatusCode = this.StatusCode,
                ContentType = this.ContentType,
                CharacterSet = this.CharacterSet,
                CharacterSetBom = this.CharacterSetBom,
                CharacterSetHttp = this.CharacterSetHttp,
                CharacterSetMeta = null, //not xml meta :(
                Headers = this.Headers,
                Location = this.Location,
                FetchDate = this.FetchDate,
                FetchTime = this.FetchTime,
                TTFB = this.TTFB,
                ContentLength = this.ContentLength,
                Truncated = this.Truncated,
                Content = this.Content,

                PageType = BrameVel.Spider.DB.Entities.EnumPageType.XmlSitemap,
                ExplorationReason = EnumExplorationReason.Sitemap
            };

            // Must run before ParseUriList, because AddLocs uses ReaderSettings and InputContext
            // from this instance.
            SetReaderSettings(this);

            this.PageData = pageData;
        }
        public List<SitemapUrl> ParseUriList()
        {
            var sitemapDocument = this.XmlContent;
            this.Urls = ParseContents(sitemapDocument);
            return this.Urls;
        }
        /// <summary>
        /// Returns an empty list and sets SitemapType to Unknown when there is no content. A root
        /// that is not a sitemap produces NotASitemap and no items.
        /// </summary>
        List<SitemapUrl> ParseContents(string fileContents)
        {

            var sitemapType = EnumSitemapType.Unknown;
            var sitemapUrls = new List<SitemapUrl>();

            if (string.IsNullOrEmpty(fileContents))
            {
                this.SitemapType = EnumSitemapType.Unknown;
                return sitemapUrls;
            }

            try
            {
                // First pass: no settings or context are given, because it only has to reach the
                // first element to read the root name.
                using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(fileContents)))
                {
                    if (reader != null)
                    {
                        if (reader.NodeType == XmlNodeType.None) // Ensure Reader was initialized
                            reader.Read(); // Position reader at beginning
                        // Skip moves past the XML declaration, comments and whitespace until the
                        // first element is reached or the input ends.
                        while ((reader.NodeType != XmlNodeType.Element) && !reader.EOF) // Skip declarations, comments, etc.
                            reader.Skip();

                        // Only a depth-0 element counts as the root; if none is found, the type
                        // stays Unknown.
                        if (reader.NodeType == XmlNodeType.Element && reader.Depth == 0) // Look for expecting elements (hopefully in first one) 
                            sitemapType = GetSitemapTypeFromRootNode(reader);
                    }
                }

                string itemName = null;
                if (sitemapType == EnumSitemapType.Index)
                    itemName = itemNameIndex;
                else if (sitemapType == EnumSitemapType.Normal)
                    itemName = itemNameNormal;

                // Second pass: re-reads the whole text and streams only the elements named for
                // this sitemap type.
                if (itemName != null)
                    AddLocs(sitemapUrls, fileContents, itemName, this.ReaderSettings, this.InputContext);
            }
            catch (XmlException) // invalid XML
            {
                if (sitemapType == EnumSitemapType.Unknown)
                    sitemapType = EnumSitemapType.NotXml;
            }

            // After an XmlException, the type found from the root is kept (NotXml when no root was
            // reached), and any entries AddLocs added before the malformed point stay in the list.
            this.SitemapType = sitemapType;
            return sitemapUrls;
        }
        /// <summary>
        /// The reader must already be positioned on the root element. Any name other than the two
        /// expected root names yields NotASitemap.
        /// </summary>
        public static EnumSitemapType GetSitemapTypeFromRootNode(XmlReader reader)
        {
            var rootName = reader.Name;
            if (rootName == rootNameIndex)
                return EnumSitemapType.Index;
            else if (rootName == rootNameNormal)
                return EnumSitemapType.Normal;
            else
                return EnumSitemapType.NotASitemap;
        }

        /// <summary>
        /// Drops entries whose loc is missing or could not be turned into an absolute Uri, so every
        /// item added here has a non-null Loc.
        /// </summary>
        private static void AddLocs(List<SitemapUrl> list, string xmlText, string itemName, System.Xml.XmlReaderSettings settings, System.Xml.XmlParserContext inputContext)
        {
            var query = from el in GetElementsByTagNameForwardOnly(xmlText, itemName, false, settings, inputContext) select SitemapUrl.CreateItem(el);
            foreach (var sitemapUrl in query)
            {
                if (sitemapUrl == null || sitemapUrl.Loc == null)
                    continue;
                list.Add(sitemapUrl);
            }
        }

        /// <summary>
        /// Lazily yields each element named matchName, anywhere in the document. XNode.ReadFrom
        /// consumes the whole element and leaves the reader on the next node, so an adjacent
        /// sibling is tested directly on the next loop. Otherwise ReadToFollowing jumps ahead, and
        /// it reaches EOF when no further match exists, which ends the loop.
        /// </summary>
        private static IEnumerable<XElement> GetElementsByTagNameForwardOnly(string xmlText, string matchName, bool loadLineInfo, System.Xml.XmlReaderSettings settings = null, System.Xml.XmlParserContext inputContext = null)
        {
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlText), settings, inputContext))
            {
                reader.MoveToContent();
                while (!reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == matchName)
                    {
                        // Line info is loaded only on request; elements read with plain
                        // XNode.ReadFrom have no line numbers, so LocLine and LocPosition stay
                        // null.
                        var el = loadLineInfo ? ReadFromWithLineInfo(reader) : XNode.ReadFrom(reader) as XElement;
                        if (el != null)
                            yield return el;
                    }
                    else
                        reader.ReadToFollowing(matchName);
                }
                reader.Close();
            }
        }
        /// <summary>
        /// Calls the non-public XElement constructor that takes an XmlReader and LoadOptions, so
        /// the element records line positions. The constructor is looked up once under the static
        /// lock, and the lookup is checked again inside the lock so concurrent first calls reflect
        /// only once.
        /// </summary>
        private static XElement ReadFromWithLineInfo(XmlReader reader)
        {
            if (constructor == null)
            {
                lock (readFromWithLineInfoLocker)
                {
                    if (constructor == null)
                        constructor = typeof(XElement)
                            .GetConstructor(
                                System.Reflection.BindingFlags.Instance
                                | System.Reflection.BindingFlags.NonPublic,
                                null,
                                new Type[] { typeof(XmlReader), typeof(LoadOptions) },
                                null);
                }
            }
            try
            {
                return (XElement)constructor.Invoke(new object[] { reader, LoadOptions.SetLineInfo });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // The inner exception is rethrown so callers see the parser's own exception, such
                // as an XmlException, rather than the reflection wrapper.
                throw ex.InnerException;
            }
        }


        public event EventHandler<MessageEventArgs> Messaged;
        /// <summary>
        /// Every message is raised at Normal alert level.
        /// </summary>
        protected virtual void OnMessaged(string txt)
        {
            var e = new MessageEventArgs(txt, MessageEventArgs.MessageAlertLevel.Normal);
            EventHandler<MessageEventArgs> handler = this.Messaged;
            if (handler != null)
                this.Messaged(this, e);

        }

        /// <summary>
        /// Requires the same scheme and authority, and then a path prefix match against the
        /// sitemap's directory. For example, with the sitemap at /blog/sitemap.xml, /blog/post.html
        /// is inside and /shop/item.html is not.
        /// </summary>
        public static bool IsWithinSitemapPath(Uri checkUrl, Uri sitemapUrl, StringComparison comparisonType)
        {
            if (!LinkHelper.HaveSameAuthAndSchema(checkUrl, sitemapUrl))
                return false;

            string sitemapDirectory = MyVirtualPathUtility.GetDirectory(sitemapUrl.AbsolutePath); // this trims filename                        
            return checkUrl.AbsolutePath.StartsWith(sitemapDirectory, comparisonType);
        }



        /// <summary>
        /// Unlike ParseUriList, it throws for any type other than Index or Normal, loads line info,
        /// passes no parser context and does not filter out entries with a null Loc; nothing is
        /// read until the result is enumerated.
        /// </summary>
        public static IEnumerable<SitemapUrl> IterateSitemapItems(string xmlText, EnumSitemapType sitemapType, System.Xml.XmlReaderSettings settings)
        {
            string itemName = null;
            if (sitemapType == EnumSitemapType.Index)
                itemName = itemNameIndex;
            else if (sitemapType == EnumSitemapType.Normal)
                itemName = itemNameNormal;
            else
                throw new ArgumentOutOfRangeException(nameof(sitemapType));

            return from el in GetElementsByTagNameForwardOnly(xmlText, itemName, true, settings) select SitemapUrl.CreateItem(el);
        }

    }
}
