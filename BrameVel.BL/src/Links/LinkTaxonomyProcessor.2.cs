namespace BrameVel.BL.Links
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Linq;
    using BrameVel.Spider.Links;
    using HtmlAgilityPack;

    /// <summary>
    /// Processes a link to extract relevant information.
    /// </summary>
    public static class LinkTaxonomyProcessor
    {
        /// <summary>
        /// Reverse traversal of HTML page.
        /// </summary>
        /// <param name="node">HTML node</param>
        /// <returns>Returns a list of LinkHolderElement to form a chain of reverse traversal.</returns>
        private static IEnumerable<LinkHolderElement> ReverseTraversal(HtmlNode node)
        {
            // Walks from the given node up through its ancestors, so elements come out innermost
            // first; the caller reverses them. The sequence is lazy, so the exceptions below
            // surface only when it is enumerated.
            string id;
            string[] classes;
            string joinedClasses;
            for (HtmlNode currentNode = node; ; currentNode = currentNode.ParentNode)
            {
                // Reaching a null parent without passing a Document node means the node is
                // detached, so the walk stops with an error instead of yielding a partial chain.
                if (currentNode == null)
                {
                    throw new ArgumentException("Node was not in a document");
                }

                // Only element nodes may appear on the chain; text, comment or other node types
                // end the walk with an error.
                switch (currentNode.NodeType)
                {
                    case HtmlNodeType.Document:
                        yield break;

                    case HtmlNodeType.Element:
                        id = currentNode.GetAttributeValue("id", null);
                        // An id made only of whitespace trims to empty and is stored as null
                        // below, so "id=' '" behaves like having no id.
                        if (id != null)
                        {
                            id = id.Trim();
                        }

                        classes = null;
                        joinedClasses = currentNode.GetAttributeValue("class", null);
                        if (joinedClasses != null)
                        {
                            // Repeated or mixed whitespace between class names yields no empty
                            // entries, e.g. "a  b\tc" gives three classes.
                            classes = joinedClasses.Split(whiteSpaces, StringSplitOptions.RemoveEmptyEntries);
                        }

                        yield return new LinkHolderElement
                        {                            
                            Name = currentNode.Name,
                            Id = id != string.Empty ? id : null,
                            Classes = classes
                        };                        
                        break;

                    default:
                        throw new ArgumentException("Only elements are supported");
                }
            }
        }

        /// <summary>
        /// CSS path tokens are split on plain spaces only, while class attributes are split on any
        /// of the whitespace characters below.
        /// </summary>
        private static char[] spaceSeps = new char[] { ' ' };
        private static char[] whiteSpaces = new char[] { ' ', '\t', '\r', '\n' };

        /// <summary>
        /// Reverse traversal of CSS path.
        /// </summary>
        /// <param name="cssPath">CSS path to traverse.</param>
        /// <returns>Returns a list of <see cref="LinkHolderElement"/> to form a chain of reverse traversal.</returns>
        private static IEnumerable<LinkHolderElement> ReverseTraversal(string cssPath)
        {
            // Tokens are reversed so this overload yields innermost first, matching the node
            // overload, e.g. "div#main a.nav" yields a.nav then div#main.
            foreach (var cssToken in cssPath.Split(spaceSeps, StringSplitOptions.RemoveEmptyEntries).Reverse())
            {
                string name;
                string id = null;
                string[] classes;

                // The part before the first dot is the name with an optional id; every later part
                // is a class, so "a#x.b.c" gives name "a", id "x", classes "b" and "c".
                var dots = cssToken.Split('.');

                name = dots[0];
                var index = name.IndexOf('#');

                // An id is taken from the first '#' to the end of the name part, so "#x" alone
                // gives an empty name and id "x".
                if (index != -1)
                {
                    id = name.Substring(index + 1);
                    name = name.Substring(0, index);
                }

                // Classes stay null, not an empty array, when the token has no dot.
                if (dots.Length > 1)
                {
                    classes = dots.Skip(1).Take(dots.Length - 1).ToArray();
                }
                else
                {
                    classes = null;
                }

                yield return new LinkHolderElement
                {
                    Name = name,
                    Id = id,
                    Classes = classes
                };
            }
        }

        /// <summary>
        /// Builds a <see cref="RevLinkPathHolder"/> from reverse traversal and ends up with
        /// its CSS path and its type type <see cref="EnumLinkType"/> on the HTML page or CSS path.
        /// </summary>
        /// <param name="coll">Holds a list of <see cref="LinkHolderElement"/> to form a chain of reverse traversal.</param>
        /// <returns>Returns a <see cref="RevLinkPathHolder"/> with CSS path and its type <see cref="EnumLinkType"/>.</returns>
        public static RevLinkPathHolder FromReverseTraversal(IEnumerable<LinkHolderElement> coll)
        {
            RevLinkPathHolder ret;
            ret = new RevLinkPathHolder();
            var sb = new StringBuilder();
            var linkTypeMarkers = new List<EnumLinkType>();

            var list = coll.ToList();
            // Iterates from the last element, which is the outermost, so the path reads outermost
            // to innermost, with a space between tokens but none trailing.
            for (var j = list.Count - 1; j >= 0; j--)
            {
                LinkHolderElement node = list[j];
                var elementPath = node.GetCssPathToken();
                sb.Append(elementPath);
                if (j != 0)
                {
                    sb.Append(" ");
                }

                // Any element on the chain can mark the link type; markers of None are dropped
                // before the strongest one is chosen.
                var newMarker = node.GetLinkType();
                if (newMarker != EnumLinkType.None)
                {
                    linkTypeMarkers.Add(newMarker);
                }
            }
            
            ret.LinkType = LinkTaxonomyProcessor.FromMarkers(linkTypeMarkers);
            ret.CssPath = sb.ToString();
            
            return ret;
        }

        /// <summary>
        /// Computes and determines the maximum value of <see cref="EnumLinkType"/>.
        /// </summary>
        /// <param name="markers">List of <see cref="EnumLinkType"/> where one has to be calculated.</param>
        private static EnumLinkType FromMarkers(List<EnumLinkType> markers)
        {
            // Max would throw on an empty list, so a chain without markers returns None
            // explicitly.
            if (markers.Count == 0)
            {
                return EnumLinkType.None;
            }

            // The winner is the marker with the highest enum value, so the order of EnumLinkType
            // members decides precedence.
            return markers.Max();
        }

        /// <summary>
        /// Processes a link and acquires its type and CSS path.
        /// </summary>
        /// <param name="node">HTML node</param>
        /// <returns>Returns a <see cref="RevLinkPathHolder"/> with CSS path and its type <see cref="EnumLinkType"/>.</returns>
        public static RevLinkPathHolder FromDomElement(HtmlNode node)
        {
            // The document root must be reached or enumeration inside FromReverseTraversal throws
            // ArgumentException.
            var coll = LinkTaxonomyProcessor.ReverseTraversal(node);
            return LinkTaxonomyProcessor.FromReverseTraversal(coll);
        }

        /// <summary>
        /// Processes a link and acquires its type and CSS path.
        /// </summary>
        /// <param name="cssPath">CSS Path</param>
        /// <returns>Returns a <see cref="RevLinkPathHolder"/> with CSS path and its type <see cref="EnumLinkType"/>.</returns>
        public static RevLinkPathHolder FromCssPath(string cssPath)
        {
            // Nothing here checks cssPath for null; an empty or all-space path gives an empty
            // chain, an empty CssPath and type None.
            var coll = LinkTaxonomyProcessor.ReverseTraversal(cssPath);
            return LinkTaxonomyProcessor.FromReverseTraversal(coll);
        }
    }
}
