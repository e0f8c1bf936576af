/*
 * Turns an XPath match on a parsed HTML page into a SnippetDescriptor holding the extracted text,
 * the chosen extraction mode and the source line and column. The public factory accepts an
 * XPathNavigator and handles attribute matches itself. It passes every other match to the private
 * HtmlNode overload. Both overloads choose outer HTML, inner HTML or plain text by the
 * ExpressionAction. A null input yields an empty descriptor rather than an exception.
 */
using System;
using System.Xml.XPath;
using HtmlAgilityPack;
using BrameVel.BL.Filters;
using BrameVel.BL.Utils;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.DataExtraction
{

    public class SnippetDescriptor : ISourceCoordItem
    {
        private string datum = string.Empty;

        public string Datum
        {
            get { return datum; }
            // Null is stored as an empty string, so Datum is never null, including on descriptors
            // built from a null input.
            set { datum = value == null ? string.Empty : value; }
        }

        public ExpressionAction ExtractAction { get; set; }

        public int LineNumber { get; set; }

        public int LinePosition { get; set; }

        public string TagName
        {
            get { return ""; }
        }

        public static SnippetDescriptor GetSnippetDescriptor(XPathNavigator nav, ExpressionAction extractAction)
        {
            if (nav == null)
            {
                return new SnippetDescriptor();
            }
            // The cast requires a navigator created over an HtmlAgilityPack document; any other
            // XPathNavigator throws InvalidCastException. For an attribute match, the line and
            // position recorded below come from the node the navigator reports as current.
            HtmlNode currentNode = ((HtmlNodeNavigator)nav).CurrentNode;
            if (nav.NodeType == XPathNodeType.Attribute)
            {
                string snippetValue;
                switch (extractAction)
                {
                    case ExpressionAction.OuterHtml:
                        snippetValue = HtmlDecoder.HtmlTextToUnicode(nav.OuterXml.Trim(), false);
                        break;
                    case ExpressionAction.InnerHtml:
                        snippetValue = HtmlDecoder.HtmlTextToUnicode(nav.InnerXml.Trim(), false);
                        break;
                    default:
                        // Any action other than the two HTML modes returns the attribute's typed
                        // value as a string.
                        snippetValue = (string)nav.TypedValue;
                        break;
                }
                return new SnippetDescriptor
                {
                    ExtractAction = extractAction,
                    Datum = snippetValue,
                    LineNumber = currentNode.Line,
                    LinePosition = currentNode.LinePosition
                };
            }
            // Non-attribute matches go to the HtmlNode overload, which renders plain text through
            // HtmlToText instead of reading a typed value.
            return GetSnippetDescriptor(currentNode, extractAction);
        }

        private static SnippetDescriptor GetSnippetDescriptor(HtmlNode snippetNode, ExpressionAction extractAction)
        {
            if (snippetNode == null)
            {
                return new SnippetDescriptor();
            }
            string snippetValue;
            switch (extractAction)
            {
                case ExpressionAction.OuterHtml:
                    snippetValue = HtmlDecoder.HtmlTextToUnicode(snippetNode.OuterHtml.Trim(), false);
                    break;
                case ExpressionAction.InnerHtml:
                    snippetValue = HtmlDecoder.HtmlTextToUnicode(snippetNode.InnerHtml.Trim(), false);
                    break;
                default:
                    HtmlToText htmlToText = new HtmlToText();
                    // The default mode renders the node as plain text using the shared format
                    // settings held by PageHolder.
                    snippetValue = htmlToText.ConvertNode(snippetNode, PageHolder.html2InnerTextFormatInfo, -1);
                    break;
            }
            return new SnippetDescriptor
            {
                ExtractAction = extractAction,
                Datum = snippetValue,
                LineNumber = snippetNode.Line,
                LinePosition = snippetNode.LinePosition
            };
        }
    }
}
