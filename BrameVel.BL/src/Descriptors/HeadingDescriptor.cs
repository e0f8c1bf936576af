/*
 * Lists a page's h1 to h6 headings with their decoded text, level and source position. The string
 * overload parses the markup and defers to the document overload, which numbers each heading from
 * one and builds it through GetHeadingDescriptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using BrameVel.Spider;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Descriptors
{
    public class HeadingDescriptor : ISourceCoordItem
    {
        public int HeadingNr { get; set; }
        public Heading HeadingType { get; set; }
        public String Content
        {
            get
            {
                return content;
            }
            // Null becomes empty. Non-blank text has every Environment.NewLine sequence removed,
            // so on Windows "\r\n" goes but a lone "\n" stays; blank text is stored unchanged.
            set
            {
                content = value == null ? string.Empty : value;
                if (content.Trim().Length > 0)
                {
                    content = content.Replace(Environment.NewLine, string.Empty);
                }
            }
        }

        private String content = String.Empty;

        public int LineNumber { get; set; }
        public int LinePosition { get; set; }
        public string TagName { get { return HeadingType.ToString(); } }

        /// <summary>
        /// Null or blank markup gives an empty list without parsing.
        /// </summary>
        public static List<HeadingDescriptor> GetHeadingDescriptors(string html)
        {
            if (html == null || html.Trim().Length == 0)
            {
                return new List<HeadingDescriptor>();
            }

            var hDoc = new HtmlDocument();
            hDoc.LoadHtml(html);

            return GetHeadingDescriptors(hDoc);
        }

        public static List<HeadingDescriptor> GetHeadingDescriptors(HtmlDocument htmlDocument)
        {
            if (htmlDocument == null)
            {
                return new List<HeadingDescriptor>();
            }

            List<HeadingDescriptor> headings = new List<HeadingDescriptor>();

            // HeadingNr counts from one in the order these nodes come back.
            var headingNodes = htmlDocument.DocumentNode.SelectNodes("//h1 | //h2 | //h3 | //h4 | //h5 | //h6");
            HeadingDescriptor desc = null;

            // SelectNodes returns null when no heading matches, so the list stays empty.
            if (headingNodes != null && headingNodes.Count() > 0)
            {
                int hNr = 0;
                foreach (var node in headingNodes)
                {
                    desc = GetHeadingDescriptor(node);
                    desc.HeadingNr = ++hNr;
                    headings.Add(desc);
                }
            }

            return headings;
        }

        private static HeadingDescriptor GetHeadingDescriptor(HtmlNode headingNode)
        {
            // A null node yields a descriptor with empty content and default position.
            if (headingNode == null) return new HeadingDescriptor();

            String content = HtmlDecoder.HtmlTextToUnicode(headingNode.InnerText.Trim(), false);
            String tagName = headingNode.Name;

            // Parses the tag name ignoring case, so "H2" and "h2" give the same member; a name
            // with no matching member throws.
            Heading headingType = (Heading)Enum.Parse(typeof(Heading), tagName, true);

            return new HeadingDescriptor() { Content = content, HeadingType = headingType, LineNumber = headingNode.Line, LinePosition = headingNode.LinePosition };
        }
    }
}
