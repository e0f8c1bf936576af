using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BrameVel.BL.Images;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.Spider.Links;
using System.Web;

namespace BrameVel.BL.Descriptors
{
    /// <summary>
    /// A script descriptor arises from an &lt;script&gt; start-tag-element to some javascript - ignore json files. This is needed for all script-urls filters and reports
    /// <see cref="https://html.spec.whatwg.org/multipage/links.html#downloading-resources"/>
    /// <see cref="https://en.wikipedia.org/wiki/Document_Object_Model"/> 
    /// </summary>
    public class ScriptDescriptor : ISourceCoordItem, ILink
    {
        /// <summary>
        /// A script is kept when its type is in this list or when it has no type at all.
        /// </summary>
        static string[] jsTypes = new string[] { 
            "text/javascript", "text/x-javascript", "application/x-javascript", 
            "application/javascript", "text/ecmascript", 
            "application/ecmascript", "text/x-ecmascript", 
            "application/x-ecmascript", "text/jscript", "module"
        };


        public string Src { get; set; }

        public string Type { get; set; }

        public bool Async { get; set; }

        public bool Defer { get; set; }

        /// <summary>
        /// Hyperlink absolute Uri
        /// </summary>
        public Uri Url { get; set; }

        /// <summary>
        /// Whether the link is internal
        /// </summary>
        public bool Internal { get; set; }

        /// <summary>
        /// The Url as string if it not null
        /// </summary>
        public string AbsoluteUrl
        {
            get
            {
                return this.Url == null ? null : this.Url.ToString();
            }
        }

        /// <summary>
        /// The Url path (without query and fragment) string if it exists and is <see cref="Internal"/>, null otherwise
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


        public int ScriptNr { get; set; }

        /// <summary>
        /// The href, which is the src
        /// </summary>
        public string Href { get { return this.Src; } }

        public string CodeText { get; set; }

        /// <summary>
        /// Line nr of the script start-tag in the html
        /// </summary>
        public int LineNumber { get; set; }
        /// <summary>
        /// Line position of the script start-tag in the html
        /// </summary>
        public int LinePosition { get; set; }

        /// <summary>
        /// The code String part for the html type (tag name) of the referenced element
        /// </summary>
        public string TagName
        {
            get { return "script"; }
        }

        /// <summary>
        /// Parses a &lt;script&gt; element and returns a description of it. Returns null if the type is not javascript.
        /// <see cref="https://html.spec.whatwg.org/multipage/scripting.html#the-script-element"/>
        /// </summary>
        /// <param name="node">A &lt;script&gt; wrapping <see cref="HtmlAgilityPack.HtmlNode"/></param>
        /// <param name="pageUri">Absolute Uri of the current visited page</param>
        /// <param name="baseUri">Absolute Uri of the base element of the visited page</param>
        /// <returns>Returns a <see cref="ScriptDescriptor"/> object</returns>
        public static ScriptDescriptor GetScriptDescriptor(HtmlNode node, Uri pageUri, Uri baseUri)
        {
            if (node == null)
                throw new ArgumentNullException();

            // Scripts on any subdomain of the page are always treated as internal here, regardless
            // of the crawl setting.
            bool multiSubDomainExploration = true;

            string type = node.GetAttributeValue("type", null);
            if (type != null)
                type = HtmlDecoder.HtmlTextToUnicode(type.Trim());

            // An empty or missing type means JavaScript; any other unknown type, such as JSON,
            // makes the method return null.
            if (!string.IsNullOrEmpty(type) && !IsJsType(type))
                return null;

            string src = node.GetAttributeValue("src", null);
            if (src != null)
                src = HtmlDecoder.HtmlTextToUnicode(src.Trim());

            Uri uri = null;
            if (!string.IsNullOrWhiteSpace(src))
            {
                uri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, src);
            }

            // Inline scripts have no Uri and count as internal.
            bool @internal = uri == null ? true : LinkHelper.LinkedUriIsInternal(multiSubDomainExploration, pageUri, uri, true);

            bool async = GetBoolAttributeValue(node, "async", nameIstrueAlias: true);
            bool defer = GetBoolAttributeValue(node, "defer", nameIstrueAlias: true);

            // InnerText holds inline code; for external scripts it is usually empty.
            string codeText = node.InnerText;

            return new ScriptDescriptor
            {
                Src = src,
                Url = uri,
                Internal = @internal,
                Type = type,
                Async = async,
                Defer = defer,
                CodeText = codeText,
                LineNumber = node.Line,
                LinePosition = node.LinePosition
            };
        }

        private static bool IsJsType(string type)
        {
            return jsTypes.Contains(type, StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Reads a boolean attribute. Absent gives false; present with no value gives true, as in
        /// plain "async"; a value equal to the name gives true, as in async="async".
        /// </summary>
        private static bool GetBoolAttributeValue(HtmlNode node, string name, bool nameIstrueAlias = false)
        {
            string attrValue = node.GetAttributeValue(name, null);
            if (attrValue == null)
                return false;

            if (attrValue == string.Empty)
                return true;

            if (nameIstrueAlias && 0 == string.Compare(attrValue, name, StringComparison.InvariantCultureIgnoreCase))
                return true;

            bool result;
            // Any other value that is not "true" or "false" gives false.
            if (!bool.TryParse(attrValue, out result))
                return false;

            return result;
        }

        /// <summary>
        /// Whether the &lt;script&gt; start-tag element is located before the given point.
        /// Point is the position of a detected blocking element (X is the line, Y the line position).
        /// </summary>
        public bool IsBeforePosition(Point point)
        {
            if (this.LineNumber == point.X)
                return this.LinePosition < point.Y;

            return this.LineNumber < point.X;
        }
    }

    public class ScriptsHolder
    {
        public List<ScriptDescriptor> Scripts { get; private set; }

        public int UniqueSrcNr { get; private set; }


        /// <summary>
        /// The scripts without async or defer attributes whose &lt;script&gt; start-tag element
        /// is located before the position of the detected blocking element in HTML.
        /// </summary>
        public List<ScriptDescriptor> BlockingScripts { get; private set; }
        /// <summary>
        /// Counts repeat occurrences only: three tags with the same src add 1 to UniqueSrcNr and 2
        /// to DuplicateSrcNr.
        /// </summary>
        public int DuplicateSrcNr { get; private set; }

        /// <summary>
        /// Parses all &lt;script&gt; elements and returns the list of 
        /// descriptions - <see cref="ScriptDescriptor"/>.
        /// </summary>
        /// <param name="dom">The HtmlDocument</param>
        /// <param name="pageUri">The Uri of the page</param>
        /// <param name="blockingMark">The position of a detected stylesheet.</param>
        /// <remarks>
        /// The execution bahavior of this &lt;script&gt; tag depends on the presence of the async or defer boolean properties:
        /// <list type="">
        ///     <item>Scripts without async, defer or type="module" attributes, as well as inline scripts, are fetched and executed immediately, 
        ///     before the browser continues to parse the page.</item> 
        ///     <item>Scripts with the async attribute are fetched in parallel with parsing and evaluated as soon as they are available.</item> 
        ///     <item>Scripts with the defer attribute are fetched in parallel with parsing and evaluated when the page has finished parsing.</item>  
        ///     <item>Scripts with type="module" are deferred by default, but can use async to load and evaluate as soon as they are available</item>
        /// </list>
        /// <see cref="https://html.spec.whatwg.org/multipage/scripting.html#the-script-element"/>
        /// <see cref="https://developer.mozilla.org/en-US/docs/Glossary/Parser"/> 
        /// </remarks>
        public static ScriptsHolder GetPageScriptDescriptors(HtmlDocument dom, Uri pageUri, Point blockingMark)
        {
            // On a null document only Scripts is set; BlockingScripts stays null.
            ScriptsHolder holder = new ScriptsHolder();

            if (dom == null || dom.DocumentNode == null)
            {
                holder.Scripts = new List<ScriptDescriptor>();
                return holder;
            }

            HtmlNode content = dom.DocumentNode;

            HtmlNode headNode = content.SelectSingleNode("/html[1]/head[1]");
            HtmlNode baseNode = PageData.SelectSingleNodeWithFallback(headNode, "base[1]", content);
            Uri baseUri = pageUri;
            if (baseNode != null)
                baseUri = PageData.GetBaseUri(pageUri, baseNode);

            // The capacities only preallocate space and do not limit the number of entries.
            List<ScriptDescriptor> scriptDescriptors = new List<ScriptDescriptor>(64);
            List<ScriptDescriptor> blockingScripts = new List<ScriptDescriptor>(4);
            Dictionary<string, string> uniqueJsSources = new Dictionary<string, string>(64, StringComparer.InvariantCulture);
            int duplicateSrcNr = 0;

            IEnumerable<HtmlNode> nodes = dom.DocumentNode.SelectNodes("//script");

            ScriptDescriptor descriptor = null;


            // iterate over them 
            if (nodes != null && nodes.Count() > 0)
            {
                int i = 0;
                foreach (HtmlNode node in nodes)
                {
                    // a descriptor object
                    descriptor = ScriptDescriptor.GetScriptDescriptor(node, pageUri, baseUri);

                    if (descriptor != null)
                    {
                        // set script nr
                        descriptor.ScriptNr = i = i + 1;

                        // add this descriptor object to the list
                        scriptDescriptors.Add(descriptor);

                        if (descriptor.Url != null)
                        {
                            string src = descriptor.Url.ToString();
                            if (uniqueJsSources.ContainsKey(src))
                                duplicateSrcNr++;
                            else
                                uniqueJsSources[src] = src;
                        }

                        // Point.Empty means no blocking element was found, so no script is
                        // flagged; type="module" scripts are not exempt here.
                        if (!descriptor.Async && !descriptor.Defer && blockingMark != Point.Empty && descriptor.IsBeforePosition(blockingMark))
                            blockingScripts.Add(descriptor);
                    }
                }
            }

            holder.Scripts = scriptDescriptors;
            holder.BlockingScripts = blockingScripts;

            holder.UniqueSrcNr = uniqueJsSources.Count;
            holder.DuplicateSrcNr = duplicateSrcNr;

            return holder;
        }
    }

}
