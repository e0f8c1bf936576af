/*
 * Classifies an HTML element holding links as footer, top, menu, sidebar, main, comments or
 * signature, trying its tag name first, then its id, then each class in order, and renders the
 * element as a CSS selector fragment. Id and class names go through exact checks and then a static
 * keyword trie built once for all instances.
 */
using System;
using System.Linq;
using System.Text;
using BrameVel.Spider.DataStructures;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
    /// <summary>
    /// Represents some html element containing links.
    /// </summary>
    public class LinkHolderElement
    {
        /// <summary>
        /// The tag name.
        /// </summary>
        /// <example>
        /// a
        /// div
        /// nav
        /// footer
        /// </example>
        public string Name { set; get; }
        /// <summary>
        /// The id.
        /// </summary>
        public string Id { set; get; }
        /// <summary>
        /// The classes.
        /// </summary>
        public string[] Classes { set; get; }

        /// <summary>
        /// Shared by all instances and only read after the static constructor fills it.
        /// </summary>
        static Trie<EnumLinkType> trie;
        static LinkHolderElement()
        {
            var t = new Trie<EnumLinkType>();
            t.Add("footer", EnumLinkType.Footer);
            // -------
            t.Add("header", EnumLinkType.Top);
            // -------
            // Main or article content
            t.Add("article", EnumLinkType.Main);
            // Besides tag-like words, these general words also mark an id or class as main content
            // when GetLinkTypeByIdOrClassName finds them through AllSubstringValues.
            t.Add("text", EnumLinkType.Main);
            t.Add("content", EnumLinkType.Main);
            t.Add("main", EnumLinkType.Main);
            t.Add("body", EnumLinkType.Main);
            // -------
            // sidebar
            t.Add("aside", EnumLinkType.Sidebar);
            t.Add("sidebar", EnumLinkType.Sidebar);
            // -------
            // comments
            t.Add("comment", EnumLinkType.Comments);
            // Prefixes :
            t.Add("reply_", EnumLinkType.Comments);
            t.Add("replies", EnumLinkType.Comments);
            // -------
            // Signature
            t.Add("signature", EnumLinkType.Signature);
            // -------
            trie = t;
        }

        /// <summary>
        /// Derives the link type from the html element.
        /// </summary>
        /// <returns></returns>
        public EnumLinkType GetLinkType()
        {
            // Exact, case-sensitive match on the tag name; a name such as "FOOTER" falls through
            // to the id and class checks.
            switch (Name)
            {
                case "footer":
                    return EnumLinkType.Footer;
                case "header":
                    return EnumLinkType.Top;
                case "nav":
                case "menu":
                    return EnumLinkType.Menu;
                case "aside":
                    return EnumLinkType.Sidebar;
                case "article":
                case "main":
                    return EnumLinkType.Main;
            }
            // The id wins over classes, and classes are tried in array order: Id "x" with Classes
            // ["sidebar", "footer"] gives Sidebar.
            EnumLinkType t = EnumLinkType.Unknown;
            if (!string.IsNullOrEmpty(Id))
            {
                t = GetLinkTypeByIdOrClassName(this.Id);
                if (t != EnumLinkType.Unknown)
                {
                    return t;
                }
            } 
            if (Classes != null)
            {
                foreach (var c in Classes)
                {
                    t = GetLinkTypeByIdOrClassName(c);
                    if (t != EnumLinkType.Unknown)
                    {
                        return t;
                    }
                }
            }
            return EnumLinkType.Unknown;
        }

        /// <summary>
        /// "top", "nav" and "menu" only match as whole names, ignoring case; anything else goes to
        /// the trie, and the first value other than Unknown that AllSubstringValues yields is
        /// returned.
        /// </summary>
        EnumLinkType GetLinkTypeByIdOrClassName(string idOrClassName)
        {
            if(string.Compare("top", idOrClassName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return EnumLinkType.Top;
            }
            if (string.Compare("nav", idOrClassName, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                string.Compare("menu", idOrClassName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return EnumLinkType.Menu;
            } 
            return trie.AllSubstringValues(idOrClassName, true).FirstOrDefault(e => e != EnumLinkType.Unknown);
        }

        /// <summary>
        /// Gets a part of a css path corresponding to the html element.
        /// </summary>
        /// <returns></returns>
        /// <example>footer#container-id.container.footer.sticky-footer</example>
        public StringBuilder GetCssPathToken()
        {
            // Returns the builder so callers can keep appending; Id and classes are appended
            // verbatim, and an empty Classes array adds nothing.
            var sb = new StringBuilder();
            sb.Append(this.Name);
            if (!string.IsNullOrEmpty(Id))
            {
                sb.Append("#")
                    .Append(Id);
            }
            if(Classes != null && Classes.Length > 0)
            { 
                foreach (var c in Classes)
                {
                    sb.Append(".")
                        .Append(c);
                }
            }
            return sb;
        }
    }
}
