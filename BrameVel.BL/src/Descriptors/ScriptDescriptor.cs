/*
 * Turns one script element into a descriptor holding its resolved source URL, internal flag, type,
 * async and defer flags, inline code and source position. GetScriptDescriptor is the only factory.
 * It returns null for scripts whose type is not JavaScript, and the page scan skips those.
 * IsBeforePosition later compares the stored line and column with a marker, so the caller can
 * decide whether the script is render-blocking.
 */
using HtmlAgilityPack;
using System;
using System.Drawing;
using System.Linq;
using System.Web;
using BrameVel.Spider;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Descriptors
{
    public class ScriptDescriptor : ISourceCoordItem, ILink
    {
        public string Src { get; set; }

        public string Type { get; set; }

        public bool Async { get; set; }

        public bool Defer { get; set; }

        public Uri Url { get; set; }

        public bool Internal { get; set; }

        public string AbsoluteUrl { get { return this.Url != null ? this.Url.ToString() : null; } }

        /// <summary>
        /// Null for inline and external scripts. For internal ones it is the URL-decoded value that
        /// LinkHelper.GetUriPathAndQueryAndHashbangFragment returns for Url.
        /// </summary>
        public string InternalPath { get { return this.Url != null && this.Internal ? HttpUtility.UrlDecode(LinkHelper.GetUriPathAndQueryAndHashbangFragment(this.Url)) : null; } }

        public int ScriptNr { get; set; }

        /// <summary>
        /// Returns the trimmed and decoded src attribute rather than AbsoluteUrl, so a relative
        /// path stays relative here.
        /// </summary>
        public string Href { get { return this.Src; } }

        public string CodeText { get; set; }

        public int LineNumber { get; set; }

        public int LinePosition { get; set; }

        public string TagName { get { return "script"; } }

        /// <summary>
        /// A type is matched whole and case-insensitively after trimming, so a value carrying extra
        /// parameters, such as a charset suffix, is not recognised and its script is dropped.
        /// </summary>
        static string[] jsTypes = new string[] {
            "text/javascript",
            "text/x-javascript",
            "application/x-javascript",
            "application/javascript",
            "text/ecmascript",
            "application/ecmascript",
            "text/x-ecmascript",
            "application/x-ecmascript",
            "text/jscript",
            "javascript/blocked",
            "module", // ES module
        };

        public static ScriptDescriptor GetScriptDescriptor(HtmlNode node, Uri pageUri, Uri baseUri)
        {
            if (node == null)
                throw new ArgumentNullException();
            bool caseSensitiveUrls = true; // http://tools.ietf.org/html/rfc3986#section-6.2.2
            string type = node.GetAttributeValue("type", null);
            if (type != null)
                type = HtmlDecoder.HtmlTextToUnicode(type.Trim(), false); // <script type="text/javascript ">alert(0)</script>
            // <script /> has no type per spec, and it becomes "text/javascript" by Chrome
            if (!string.IsNullOrEmpty(type) && !IsJsType(type))
            {
                // A non-JavaScript type such as type="text/template" gives null, while a missing
                // or empty type counts as JavaScript.
                return null;
            }
            string src = node.GetAttributeValue("src", null);
            if (src != null)
                src = HtmlDecoder.HtmlTextToUnicode(src.Trim(), false);
            Uri url = null;
            if (!string.IsNullOrWhiteSpace(src))
            {
                // The src is resolved against the base URI, which comes from a base element when
                // the page has one, while the internal check below uses the page URI.
                url = global::BrameVel.Spider.AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, src);
            }
            // Inline scripts have no URL and are counted as internal.
            bool inter = url != null ? LinkHelper.LinkedUriIsInternal(caseSensitiveUrls, pageUri, url, true) : true;
            // Both flags pass true, so a value equal to the attribute name, like async="async",
            // counts as set.
            bool async = GetBoolAttributeValue(node, "async", true);
            bool defer = GetBoolAttributeValue(node, "defer", true);
            string code = node.InnerText;
            return new ScriptDescriptor()
            {
                Src = src,
                Url = url,
                Internal = inter,
                Type = type,
                Async = async,
                Defer = defer,
                CodeText = code,
                LineNumber = node.Line,
                LinePosition = node.LinePosition,
            };
        }

        static bool IsJsType(string type)
        {
            return jsTypes.Contains(type, StringComparer.InvariantCultureIgnoreCase);
        }

        /// <returns> true if the attribute is set [to its default value], that is (source misspelled in the oposite way of w3c reasons): 
        ///  * <script async src></script>
        ///  * <script async="any value"></script>
        ///  * <script async="async"></script> 
        /// but NOT:
        ///  * <script async="false" src></script>
        ///  * <script async="false"></script> 
        /// </returns>
        static bool GetBoolAttributeValue(HtmlNode node, string name, bool nameIstrueAlias = false)
        {
            // An absent attribute gives false and an empty value (a bare async) gives true. The
            // attribute's own name gives true when nameIstrueAlias is set, "true" and "false"
            // parse in any case, and anything else gives false. For example, async="3" gives false
            // and async="ASYNC" gives true.
            string strBoolValue = node.GetAttributeValue(name, null);
            if (strBoolValue == null)
                return false;
            if (strBoolValue == string.Empty)
                return true;
            if (nameIstrueAlias && string.Compare(strBoolValue, name, StringComparison.InvariantCultureIgnoreCase) == 0)
                return true;
            bool val;
            if (!bool.TryParse(strBoolValue, out val))
                return false; // Invalid value like async="test" or async="3", it just ignores it
            return val;
        }

        public bool IsBeforePosition(Point point)
        {
            if (LineNumber == point.X)
                return LinePosition < point.Y;
            return LineNumber < point.X;
        }
    }
}
