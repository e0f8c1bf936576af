/*
 * Finds every h1 to h6 element of a page and turns each into a HeadingDescriptor holding its
 * level, decoded trimmed text, and source line and column. Headings are numbered from 1 in the
 * order of the node list. The string overload parses raw HTML and delegates to the document
 * overload, which calls the private per-node builder for each match.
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

        string content = string.Empty;
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                // Null becomes an empty string; non-blank text then loses each Environment.NewLine
                // sequence, which depends on the platform, so a lone line feed survives where the
                // newline is CR LF.
                content = value == null ? string.Empty : value;
                if (content.Trim().Length > 0)
                {
                    content = content.Replace(Environment.NewLine, string.Empty);
                }
            }
        }
        public int LineNumber { get; set; }
        public int LinePosition { get; set; }
        public string TagName
        {
            get
            {
                // Yields the name of the HeadingType enum member.
                return HeadingType + "";
            }
        }


        public static List<HeadingDescriptor> GetHeadingDescriptors(string html)
        {
            // Null or whitespace-only HTML returns an empty list without parsing.
            if (html == null || html.Trim().Length == 0)
            {
                return new List<HeadingDescriptor>();
            }

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            return GetHeadingDescriptors(doc);
        }

        //
        //XPath = //h1|//h2|//h3|//h4|//h5|//h6
        //
        public static List<HeadingDescriptor> GetHeadingDescriptors(HtmlDocument htmlDocument)
        {
            if (htmlDocument == null)
            {
                return new List<HeadingDescriptor>();
            }

            var retVal = new List<HeadingDescriptor>();

            // A single union query returns headings of every level in one list.
            var H1Noddes = htmlDocument.DocumentNode.SelectNodes("//h1 | //h2 | //h3 | //h4 | //h5 | //h6");

            HeadingDescriptor descriptor = null;
            if (H1Noddes != null && H1Noddes.Count() > 0)
            {
                int i = 0;

                foreach (var H1Node in H1Noddes)
                {
                    descriptor = GetHeadingDescriptor(H1Node);
                    // Numbering counts all levels together, so h1, h2, h1 get 1, 2 and 3.
                    descriptor.HeadingNr = i = i + 1;

                    retVal.Add(descriptor);
                }
            }
            return retVal;
        }


        // the xpath suggests that the only possibilities are h1,h2,h3,...,h6, hence we do not need the error handling
        private static HeadingDescriptor GetHeadingDescriptor(HtmlNode headingNode)
        {
            if (headingNode == null)
            {
                return new HeadingDescriptor();
            }

            // The inner text is trimmed before entity decoding, and HtmlTextToUnicode is called
            // with false.
            string txt = (headingNode.InnerText.Trim());
            txt = BrameVel.Spider.Helper.HtmlDecoder.HtmlTextToUnicode(txt, false);
            string nodeName = headingNode.Name;
            // Enum.Parse matches the element name ignoring case, so h3 maps to the member named H3
            // in any casing.
            Heading headingType = (Heading)Enum.Parse(typeof(Heading), nodeName, ignoreCase: true);
            return new HeadingDescriptor
            {
                Content = txt,
                HeadingType = headingType,
                LineNumber = headingNode.Line,
                LinePosition = headingNode.LinePosition
            };
        }
    }
}
