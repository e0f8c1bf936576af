/*
 * Describes one style sheet reference on a page, either a link tag with an href or an inline style
 * block, with its resolved URL, whether it is internal, and its source position.
 * GetCssBlockDescriptor builds it from an HtmlAgilityPack node. It resolves the href against the
 * base URI and judges internality against the page URI. IsAfterPosition compares the block's
 * position with a line and column pair.
 */
namespace BrameVel.BL.Descriptors
{
    using System;
    using System.Drawing;
    using System.Web;
    using HtmlAgilityPack;
    using BrameVel.Spider;
    using BrameVel.Spider.Helper;

    public class CssBlockDescriptor : ISourceCoordItem, ILink
    {
        public string Href { get; set; }

        /// <summary>
        /// Gets or sets the Link/Style-Block's 'type' attribute.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets FALSE for 'Link' HTML-Tag and TRUE is the initial Tag is 'Style'!
        /// Used for differiating 'Link' from 'Style' initial HTML-Tags.
        /// </summary>
        public bool Inline { get; set; }

        /// <summary>
        /// Gets or sets the 'Absolute' URL of the Block
        /// </summary>
        public Uri Url { get; set; }

        /// <summary>
        /// Gets or sets an 'Internal-or-not' flag
        /// </summary>
        public bool Internal { get; set; }

        public string AbsoluteUrl
        {
            get
            {
                if (this.Url == null)
                {
                    return null;
                }

                return this.Url.ToString();
            }
        }

        /// <summary>
        /// Null unless the block has a URL and is internal; otherwise the URL's path, query and
        /// hashbang fragment, URL-decoded.
        /// </summary>
        public string InternalPath
        {
            get
            {
                if ((this.Url != null) && this.Internal)
                {
                    return
                        HttpUtility.UrlDecode(LinkHelper.GetUriPathAndQueryAndHashbangFragment(this.Url));
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the style sheet number.
        /// </summary>
        public int StyleNr { get; set; }

        #region ISourceCoordItem Members        

        public int LineNumber { get; set; }
        public int LinePosition { get; set; }
        /// <summary>
        /// Derived from Inline: style for inline blocks, link otherwise.
        /// </summary>
        public string TagName
        {
            get
            {
                if (this.Inline)
                {
                    return "style";
                }
                else
                {
                    return "link";
                }
            }
        }

        #endregion

        /// <summary>
        /// Throws ArgumentNullException for a null node. StyleNr is not set here and stays 0.
        /// </summary>
        public static CssBlockDescriptor GetCssBlockDescriptor(HtmlNode node, Uri pageUri, Uri baseUri)
        {
            if (node == null)
            {
                throw new ArgumentNullException();
            }

            bool isSpiderHost = true;

            string nodeName = node.Name;
            // Any tag not named style, compared case-insensitively, counts as a link.
            bool isInline = string.Compare(nodeName, "style", StringComparison.InvariantCultureIgnoreCase) == 0;

            string href = node.GetAttributeValue("href", null);
            if (href != null)
            {
                // Surrounding whitespace is trimmed and HTML entities are decoded before the href
                // is resolved.
                href = HtmlDecoder.HtmlTextToUnicode(href.Trim());
            }

            Uri url = null;
            if (!string.IsNullOrWhiteSpace(href))
            {
                url = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, href);
            }

            // A block with no usable href, such as an inline style, counts as internal.
            bool isInternal = url != null ? LinkHelper.LinkedUriIsInternal(isSpiderHost, pageUri, url, crossProtocol: true) : true;

            string type = node.GetAttributeValue("type", null);
            if (type != null)
            {
                type = HtmlDecoder.HtmlTextToUnicode(type.Trim());
            }

            CssBlockDescriptor cssBlock = new CssBlockDescriptor
            {
                Href = href,
                Inline = isInline,
                Url = url,
                Internal = isInternal,
                Type = type,
                LineNumber = node.Line,
                LinePosition = node.LinePosition
            };

            return cssBlock;
        }

        #region ISourceCoordItem Members

        public bool IsAfterPosition(Point point)
        {
            if (this.LineNumber == point.X)
            {
                return this.LinePosition > point.Y;
            }
            else
            {
                return this.LineNumber > point.X;
            }
        }
        #endregion
    }
}
