using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrameVel.BL.Images;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.Spider.Links;
using System.Net;
using System.Web;

namespace BrameVel.BL.Descriptors
{
    /// <summary>
    /// An img descriptor arises from an &lt;img&gt; tag to some image of the current page.
    /// This is needed for all img-urls image-related filters and reports
    /// </summary>
    public class ImgDescriptor : ISourceCoordItem
    {
        public string Src { get; set; }

        public string Alt { get; set; }

        public string Title { get; set; }

        public int? Width { get; set; }

        public int? Height { get; set; }


        public Uri Url { get; set; }

        public bool Internal { get; set; }
        public bool Embedded { get; set; }

        /// <summary>
        /// The Url (absolute) as string if it exists
        /// </summary>
        public string AbsoluteUrl
        {
            get
            {
                return this.Url == null ? null : this.Url.ToString();
            }
        }

        /// <summary>
        /// The Url (absolute) path string if it exists and is <see cref="Internal"/>, null otherwise
        /// </summary>
        public string InternalPath
        {
            get
            {
                if (this.Url == null || !this.Internal)
                    return null;

                return HttpUtility.UrlDecode(LinkHelper.GetUriPathAndQueryAndHashbangFragment(this.Url));
            }
        }


        public Uri SourceUrl { get; set; }
        public CrawledPage SourcePage { get; set; }


        public int ImgNr { get; set; }

        /// <summary>
        /// Line nr of the img start-tag in the html
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// Line position of the img start-tag in the html
        /// </summary>
        public int LinePosition { get; set; }

        /// <summary>
        /// The code String part for the html type name of the referenced element
        /// </summary>
        public string TagName
        {
            get { return "img"; }
        }


        public ImageResource ImgResource { get; set; }

        public int? ImgWidth
        {
            get
            {
                if (this.ImgResource == null)
                    return null;

                return this.ImgResource.Width;
            }
        }
        public int? ImgHeight
        {
            get
            {
                if (this.ImgResource == null)
                    return null;

                return this.ImgResource.Height;
            }
        }
        public int? ImgBytes
        {
            get
            {
                if (this.ImgResource == null)
                    return null;

                return this.ImgResource.ImgBytes;
            }
        }

        public int? ImageStatusCodeInt
        {
            get
            {
                if (this.ImgResource == null)
                    return null;

                return this.ImgResource.StatusCodeInt;
            }
        }

        public string ImageStatusCodeText
        {
            get
            {
                if (this.ImgResource == null)
                    return null;

                return this.ImgResource.StatusCodeText;
            }
        }

        public HttpStatusCode? ImageStatusCode
        {
            get
            {
                if (this.ImgResource == null)
                    return null;

                return this.ImgResource.StatusCode;
            }
        }

        /// <summary>
        /// Parses an &lt;img&gt; element and returns a description of it.
        /// </summary>
        /// <param name="node">A &lt;img&gt; wrapping <see cref="HtmlAgilityPack.HtmlNode"/></param>
        /// <param name="page">The visited page instance</param>
        /// <param name="pageUri">Absolute Uri of the current visited page</param>
        /// <param name="multiSubDomainExploration">bool param</param>
        /// <param name="baseUri">Absolute Uri of the base element of the visited page</param>
        /// <returns>Returns a <see cref="ImgDescriptor"/> object</returns>
        public static ImgDescriptor GetImgDescriptor(HtmlNode node, CrawledPage page, Uri pageUri, bool multiSubDomainExploration, Uri baseUri)
        {
            if (node == null)
                throw new ArgumentNullException();

            string src = node.GetAttributeValue("src", null);
            if (src != null)
                src = HtmlDecoder.HtmlTextToUnicode(src.Trim());

            bool embedded = false;
            Uri uri = null;
            // Data URIs carry the image inline, so no Uri is built and the image is marked
            // embedded.
            if (src != null && src.StartsWith("data:", StringComparison.InvariantCultureIgnoreCase))
            {
                uri = null;
                embedded = true;
            }
            else if (!string.IsNullOrWhiteSpace(src))
            {
                uri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, src);
            }

            // A null Uri counts as internal, which covers missing or blank src as well as embedded
            // data.
            bool @internal = uri == null ? true : LinkHelper.LinkedUriIsInternal(multiSubDomainExploration, pageUri, uri, true);
            // Embedded images are forced internal, even though the null Uri already yields true
            // here.
            if (embedded)
                @internal = true;

            string alt = node.GetAttributeValue("alt", null);
            if (alt != null)
                alt = HtmlDecoder.HtmlTextToUnicode(alt.Trim());

            string title = node.GetAttributeValue("title", null);
            if (title != null)
                title = HtmlDecoder.HtmlTextToUnicode(title.Trim());

            // Values like "100px" or "50%" fail integer parsing and give null, not an error.
            int? width = GetIntAttributeValue(node, "width");
            int? height = GetIntAttributeValue(node, "height");

            return new ImgDescriptor
            {
                Src = src,
                Url = uri,
                Internal = @internal,
                Embedded = embedded,
                Alt = alt,
                Title = title,
                Width = width,
                Height = height,
                SourceUrl = pageUri,
                SourcePage = page,
                LineNumber = node.Line,
                LinePosition = node.LinePosition
            };
        }

        /// <summary>
        /// Returns null when the attribute is missing or is not a plain invariant-culture integer.
        /// </summary>
        private static int? GetIntAttributeValue(HtmlNode node, string name)
        {
            string attrValue = node.GetAttributeValue(name, null);
            if (attrValue == null)
                return null;

            int result;
            // NumberStyles.Integer allows surrounding whitespace and a sign, so " -3 " parses to
            // -3.
            if (!int.TryParse(attrValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return null;

            return result;
        }
    }


    public class PageImgsHolder
    {
        public List<ImgDescriptor> Imgs { get; private set; }

        /// <summary>
        /// Counts distinct absolute URLs; embedded and src-less images are not included.
        /// </summary>
        public int UniqueSrcNr { get; private set; }

        /// <summary>
        /// Parses one or more &lt;img&gt; elements in the body and returns the list of descriptions (<see cref="ImgDescriptor"/>).
        /// </summary>
        /// <param name="dom">The HtmlDocument</param>
        /// <param name="page">The CrawledPage db entity</param>
        /// <param name="pageUri">The Uri of the page</param>
        /// <param name="multiSubDomainExploration">bool param</param>
        public static PageImgsHolder GetPageImgDescriptors(HtmlDocument dom, CrawledPage page, Uri pageUri, bool multiSubDomainExploration)
        {
            PageImgsHolder holder = new PageImgsHolder();

            if (dom == null || dom.DocumentNode == null)
            {
                holder.Imgs = new List<ImgDescriptor>();
                return holder;
            }

            HtmlNode content = dom.DocumentNode;

            HtmlNode headNode = content.SelectSingleNode("/html[1]/head[1]");
            // The base element is looked up under head first, with a fallback to the whole
            // document; its href then resolves relative src values.
            HtmlNode baseNode = PageData.SelectSingleNodeWithFallback(headNode, "base[1]", content);
            Uri baseUri = pageUri;
            if (baseNode != null)
                baseUri = PageData.GetBaseUri(pageUri, baseNode);


            List<ImgDescriptor> imgDescriptors = new List<ImgDescriptor>();
            Dictionary<string, string> uniqueImgSources = new Dictionary<string, string>(StringComparer.InvariantCulture);

            // SelectNodes returns null, not an empty list, when nothing matches, hence the null
            // check below.
            IEnumerable<HtmlNode> nodes = dom.DocumentNode.SelectNodes("//img");

            ImgDescriptor descriptor = null;


            // iterate over them 
            if (nodes != null && nodes.Count() > 0)
            {
                int i = 0;
                foreach (HtmlNode node in nodes)
                {
                    descriptor = ImgDescriptor.GetImgDescriptor(node, page, pageUri, multiSubDomainExploration, baseUri);

                    // Numbering starts at 1 and follows document order.
                    descriptor.ImgNr = i = i + 1;

                    imgDescriptors.Add(descriptor);

                    if (descriptor.Url != null)
                    {
                        string src = descriptor.Url.ToString();
                        // Keys are compared ordinally, so URLs differing only in case count as
                        // different sources.
                        uniqueImgSources[src] = src;
                    }
                }
            }


            holder.Imgs = imgDescriptors;

            holder.UniqueSrcNr = uniqueImgSources.Count;

            return holder;
        }
    }
}
