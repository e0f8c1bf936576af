/*
 * Holds one extracted snippet: its text and the source line and column of its node. The public
 * factory takes an XPath navigator over an HtmlAgilityPack DOM. Attribute matches are read from
 * the navigator itself, and every other node is passed to a private overload that works on the
 * HtmlNode.
 */
namespace BrameVel.BL.DataExtraction
{
    using System.Xml.XPath;
    using HtmlAgilityPack;
    using BrameVel.BL.Filters;
    using BrameVel.BL.Utils;
    using BrameVel.Spider;
    using BrameVel.Spider.DB.Entities;
    using BrameVel.Spider.Helper;

    public class SnippetDescriptor : ISourceCoordItem
    {
        private string datum = string.Empty;

        /// <summary>
        /// Never null: assigning null stores an empty string.
        /// </summary>
        public string Datum
        {
            get
            {
                return this.datum;
            }

            set
            {
                this.datum = value == null ? string.Empty : value;
            }
        }

        public ExpressionAction ExtractAction { get; set; }

        public int LineNumber { get; set; }

        public int LinePosition { get; set; }

        /// <summary>
        /// Always empty; no tag name is recorded for snippets.
        /// </summary>
        public string TagName
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A null navigator gives a descriptor with empty text and position 0, 0. Any other
        /// navigator must be an HtmlNodeNavigator, or the cast throws.
        /// </summary>
        public static SnippetDescriptor GetSnippetDescriptor(XPathNavigator nav, ExpressionAction extractAction)
        {
            if (nav == null)
            {
                return new SnippetDescriptor();
            }

            HtmlNode node = ((HtmlNodeNavigator)nav).CurrentNode;

            // For an attribute, the line and position come from the navigator's CurrentNode rather
            // than from the attribute.
            if (nav.NodeType == XPathNodeType.Attribute)
            {
                string snippetValue;

                switch (extractAction)
                {
                    case ExpressionAction.StoreHtml:

                        snippetValue = nav.OuterXml.Trim().HtmlTextToUnicode();

                        break;

                    case ExpressionAction.StoreInnerHtml:

                        snippetValue = nav.InnerXml.Trim().HtmlTextToUnicode();

                        break;

                    // Plain text is the attribute's typed value cast to string.
                    default:
                        snippetValue = (string)nav.TypedValue;
                        break;
                }

                SnippetDescriptor snippet = new SnippetDescriptor
                {
                    ExtractAction = extractAction,
                    Datum = snippetValue,
                    LineNumber = node.Line,
                    LinePosition = node.LinePosition
                };

                return snippet;
            }
            else
            {
                SnippetDescriptor snippet = GetSnippetDescriptor(node, extractAction);

                return snippet;
            }
        }

        /// <summary>
        /// Follows the same null rule as the public factory: a null node gives an empty descriptor.
        /// </summary>
        private static SnippetDescriptor GetSnippetDescriptor(HtmlNode snippetNode, ExpressionAction extractAction)
        {
            if (snippetNode == null)
            {
                return new SnippetDescriptor();
            }

            string snippetValue;

            // Both HTML actions trim the markup and decode its entities to Unicode; any other
            // action renders the node as text with HtmlToText, using the shared format settings
            // from PageHolder.
            switch (extractAction)
            {
                case ExpressionAction.StoreHtml:

                    snippetValue = snippetNode.OuterHtml.Trim().HtmlTextToUnicode();

                    break;

                case ExpressionAction.StoreInnerHtml:

                    snippetValue = snippetNode.InnerHtml.Trim().HtmlTextToUnicode();

                    break;

                default:
                    
                    HtmlToText boilerplate = new HtmlToText();
                    snippetValue = 
                        boilerplate.ConvertNode(snippetNode, PageHolder.html2InnerTextFormatInfo, -1);
                    
                    break;
            }

            SnippetDescriptor snippet = new SnippetDescriptor
            {
                ExtractAction = extractAction,                
                Datum = snippetValue,                
                LineNumber = snippetNode.Line,
                LinePosition = snippetNode.LinePosition
            };

            return snippet;
        }
    }
}
