/*
 * Validates XPath expressions by compiling them against a navigator over an empty XmlDocument,
 * optionally requiring that the result is a node set. It also builds an XPath for an
 * HtmlAgilityPack element by walking up through its parents and prefixing one step per level. In
 * compact mode the walk stops at the first element with a non-blank id, and otherwise it continues
 * to the document root.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace BrameVel.BL.Utils
{
    public static class XPathHelper
    {
        public static bool ValidateXPath(string xPath)
        {
            XmlDocument xPathDoc = new XmlDocument();
            XPathNavigator nav = xPathDoc.CreateNavigator();
            try
            {
                XPathExpression expr = nav.Compile(xPath);
                return true;
            }
            catch (XPathException)
            { }
            return false;
        }

        public static bool ValidateXPathAsNodeSet(string xPath)
        {
            XmlDocument xPathDoc = new XmlDocument();
            XPathNavigator nav = xPathDoc.CreateNavigator();
            try
            {
                XPathExpression expr = nav.Compile(xPath);
                // Evaluating against the empty document reveals the result type: "//a" yields an
                // XPathNodeIterator, while "count(//a)" yields a number and is rejected.
                if (!(nav.Evaluate(xPath) is XPathNodeIterator)) return false;
                return true;
            }
            catch (XPathException)
            { }
            return false;
        }

        public static string FindXPathCompact(HtmlAgilityPack.HtmlNode node)
        {
            return FindXPath(node);
        }

        public static string FindXPathFull(HtmlAgilityPack.HtmlNode node)
        {
            return FindXPath(node, false);
        }

        /// <summary>
        /// Produces the same full path as FindXPathFull.
        /// </summary>
        public static string FindXPathFullExt(HtmlAgilityPack.HtmlNode node)
        {
            return FindXPath(node, false);
        }

 
        private static string FindXPath(HtmlAgilityPack.HtmlNode node, bool compact = true)
        {
            StringBuilder builder = new StringBuilder();
            while (node != null)
            {
                switch (node.NodeType)
                {
                    case HtmlAgilityPack.HtmlNodeType.Element:
                        string elementId = node.GetAttributeValue("id", null);

                        if (elementId != null)
                            elementId = elementId.Trim();

                        if (compact && !string.IsNullOrEmpty(elementId))
                        {
                            builder.Insert(0, "//*[@id=\"" + elementId + "\"]");
                            return builder.ToString();
                        }
                        
                        int index = FindElementIndex(node);
                        if (index == -1)
                            builder.Insert(0, "/" + node.Name);
                        else
                            builder.Insert(0, "/" + node.Name + "[" + index.ToString(CultureInfo.InvariantCulture) + "]");
                        node = node.ParentNode;
                        break;
                    case HtmlAgilityPack.HtmlNodeType.Document:
                        return builder.ToString();
                    // Text, comment and other non-element nodes met on the way up throw.
                    default:
                        throw new ArgumentException("Only elements and attributes are supported");
                }
            }
            // Reached only when the chain of parents ends without a Document node.
            throw new ArgumentException("Node was not in a document");
        }

        /// <summary>
        /// Returns the element's 1-based position among same-named element siblings, or -1 when no
        /// predicate is needed, either because the parent is the document or because the element
        /// has no same-named sibling.
        /// </summary>
        static int FindElementIndex(HtmlAgilityPack.HtmlNode element)
        {
            HtmlAgilityPack.HtmlNode parentNode = element.ParentNode;
            if (parentNode.NodeType == HtmlAgilityPack.HtmlNodeType.Document)
            {
                return -1;
            }
            int elementIndex = 0;
            int sameNameCount = 0;
            foreach (HtmlAgilityPack.HtmlNode sibling in parentNode.ChildNodes)
            {
                if (sibling.NodeType == HtmlAgilityPack.HtmlNodeType.Element && sibling.Name == element.Name)
                {
                    sameNameCount++;
                    if (sibling == element)
                    {
                        elementIndex = sameNameCount;
                    }
                    // Stops as soon as a later same-named sibling appears. For the second of three
                    // li, the count reaches 3 with index 2 and returns 2.
                    if (elementIndex != 0 && sameNameCount > elementIndex)
                    {
                        return elementIndex;
                    }
                }
            }
            if (elementIndex == 0)
            {
                throw new ArgumentException("Couldn't find element within parent");
            }
            // A lone li ends with index 1 and count 1, so the path step is plain "/li" rather than
            // "/li[1]". The last of two li returns 2.
            if (elementIndex == 1 && sameNameCount == 1)
            {
                return -1;
            }
            return elementIndex;
        }
    }
}
