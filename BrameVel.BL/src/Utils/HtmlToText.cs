/*
 * Flattens an HtmlAgilityPack DOM into plain text by recursive descent. ConvertNode starts the
 * walk, ConvertTo chooses the output by node type and element name, and ConvertContentTo visits
 * the children. Text nodes are whitespace-collapsed and entity-decoded, block elements add line
 * breaks, lists become bulleted or numbered lines, and links and images can add their targets.
 * Whitespace state travels down the recursion in a PreceedingDomTextInfo, while a word counter and
 * limit kept on the instance let the walk stop early.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using BrameVel.Spider;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Utils
{
 	public class HtmlToText
 	{
        
 		public string ConvertDoc(HtmlAgilityPack.HtmlDocument doc, Html2TextFormatInfo formatInfo)
        {
            HtmlAgilityPack.HtmlNode doc_node = doc.DocumentNode;
            return this.ConvertNode(doc_node, formatInfo);
        }

        /// <summary>
        /// Running total of words written across text nodes, compared with wordLimit after each
        /// text node and after each child so the walk can be cut short.
        /// </summary>
        int totWordCount;
        int wordLimit = -1;

     
        /// <summary>
        /// A wordLimit of zero is turned into -1, so zero and the default both mean unlimited
        /// output. The final Trim removes the newline that a closing block element leaves at the
        /// end.
        /// </summary>
        public string ConvertNode(HtmlAgilityPack.HtmlNode node, Html2TextFormatInfo formatInfo, int wordLimit = -1)
        {
            if (wordLimit == 0)
                wordLimit = -1;
           this.wordLimit = wordLimit;
           this.totWordCount = 0;
           using (StringWriter sw = new StringWriter())
            {
                ConvertTo(node, sw, formatInfo);
                sw.Flush();
                return sw.ToString().Trim();
            }
        }

        /// <summary>
        /// Checks the limit before the first child and after each child, so output is cut at a
        /// text-node boundary and the node that crosses the limit is still written in full.
        /// Example: with a limit of 5, text nodes of 3 and 4 words give 7 words of output.
        /// </summary>
        private void ConvertContentTo(HtmlAgilityPack.HtmlNode node, TextWriter outText, PreceedingDomTextInfo textInfo, Html2TextFormatInfo formatInfo)
        {
            if (wordLimit > 0 && totWordCount >= wordLimit)
                return;
            foreach (HtmlAgilityPack.HtmlNode subnode in node.ChildNodes)
            {
                ConvertTo(subnode, outText, textInfo, formatInfo);
                if (wordLimit > 0 && totWordCount >= wordLimit)
                    return;
            }
        }

        private void ConvertTo(HtmlAgilityPack.HtmlNode node, TextWriter outText, Html2TextFormatInfo formatInfo)
        {
            ConvertTo(node, outText, new PreceedingDomTextInfo(false), formatInfo);
        }

        /// <summary>
        /// Counts the space characters plus one, so "a b c" gives 3 and a single word gives 1. Tabs
        /// and line breaks do not count as separators.
        /// </summary>
        internal static int GetWordCount(string deEntitized)
        {
            int cnt = 1;
            foreach (char c in deEntitized)
            {
                if (c==' ') cnt++;
            }
            return cnt;
        }

        private void ConvertTo(HtmlAgilityPack.HtmlNode node, TextWriter outText, PreceedingDomTextInfo textInfo, 
            Html2TextFormatInfo formatInfo)
        {
            switch (node.NodeType)
            {
                case HtmlAgilityPack.HtmlNodeType.Document:
                    ConvertContentTo(node, outText, textInfo, formatInfo);
                    break;

                case HtmlAgilityPack.HtmlNodeType.Text:
                    // script and style must not be output
                    string parentName = node.ParentNode.Name;
                    if ((parentName == "script") || (parentName == "style"))
                        break;

                    // get text
                    string html = ((HtmlAgilityPack.HtmlTextNode)node).Text;

                    // is it in fact a special closing node output as text?
                    if (HtmlAgilityPack.HtmlNode.IsOverlappedClosingElement(html))
                        break;

                    // check the text is not empty
                    if (html.Length == 0)
                    {
                        break;
                    }

                    // Leading whitespace is dropped while this block has not yet allowed a
                    // separator, or when the previous text already ended in a space. The first
                    // text to survive the trim sets the shared first-text flag, and from then on
                    // block elements write their opening newline.
                    if (!textInfo.WritePrecedingWhiteSpace || textInfo.LastCharWasSpace)
                    {
                        html = html.TrimStart();
                        if (html.Length == 0) { break; }
                        textInfo.IsFirstTextOfDocWritten.Value = textInfo.WritePrecedingWhiteSpace = true;
                    }

                    // Trailing whitespace is removed here and replaced by the single space written
                    // below. Whitespace runs, single line breaks and tabs included, collapse to one
                    // space before entities are decoded, so "a \n  b" and "a\nb" become "a b".
                    string converted = Regex.Replace(html.TrimEnd(), @"\s+", " ");
                    string deEntitized = HtmlDecoder.HtmlTextToUnicode(converted, false);

                    // count words to check if limit was already reached
                    int wordCount = deEntitized.Length == 0 ? 0 : GetWordCount(deEntitized);
                    outText.Write(deEntitized);

                    totWordCount += wordCount;
                    if (wordLimit > 0 && totWordCount >= wordLimit) return;

                    // Looks at the last character before TrimEnd. If the source ended in
                    // whitespace, one space is written and remembered, so the next text node trims
                    // its own leading whitespace: "Hello " followed by " world" gives "Hello
                    // world".
                    if (textInfo.LastCharWasSpace = char.IsWhiteSpace(html[html.Length - 1]))
                        outText.Write(' ');
                    break;

                case HtmlAgilityPack.HtmlNodeType.Element:
                    string endElementString = null;
                    bool skipContent = false;
                    bool skipWhiteSpaceWhenFormatting = false;
                    int listIndex = 0;
                    switch (node.Name)
                    {
                        case "head":
                        case "nav":
                        case "body":
                        case "section":
                        case "article":
                        case "aside":
                        case "h1":
                        case "h2":
                        case "header":
                        case "footer":
                        case "address":
                        case "main":
                        case "div":
                        case "p": // stylistic - adjust as you tend to use
                            // Block elements write a newline before their content only after some
                            // text has been written, which keeps the output from starting with
                            // blank lines, and they always end with a newline. Depending on
                            // formatInfo, head, nav, header and footer are dropped together with
                            // their content.
                            if ((!formatInfo.KeepHead && node.Name == "head")
                                || (formatInfo.SkipNav && node.Name == "nav")
                                || (formatInfo.SkipHeader && node.Name == "header")
                                || (formatInfo.SkipFooter && node.Name == "footer"))
                            {
                                // skip the element and its content
                                skipContent = true;
                                break;
                            }
                            if (textInfo.IsFirstTextOfDocWritten)
                            {
                                outText.Write(Environment.NewLine);
                            }
                            endElementString = Environment.NewLine;
                            break;

                        case "br":
                            outText.Write(Environment.NewLine);
                            skipContent = true;
                            // With WritePrecedingWhiteSpace cleared, the next text in this block
                            // trims its leading whitespace, so the new line does not start with a
                            // space.
                            textInfo.WritePrecedingWhiteSpace = false;
                            skipWhiteSpaceWhenFormatting = true;
                            break;

                        case "a":
                            if (formatInfo.ShowLinks && node.Attributes.Contains("href"))
                            {
                                string href = node.Attributes["href"].Value.Trim();
                                // The target is appended in angle brackets only when the link text
                                // does not already contain it, ignoring case. Anchor text "Home"
                                // gives "Home<target>", while anchor text that equals the href
                                // adds nothing.
                                if (node.InnerText.IndexOf(href, StringComparison.InvariantCultureIgnoreCase) == -1)
                                {
                                    endElementString = "<" + href + ">";
                                }
                            }
                            skipWhiteSpaceWhenFormatting = true;
                            break;

                        case "li":
                            // ListIndex comes from the fresh PreceedingDomTextInfo that the
                            // enclosing list created: 1 for ol and 0 for ul. Because the increment
                            // changes that shared instance, an ol with three items writes "1.",
                            // "2." and "3.", while ul items get "*".
                            if (textInfo.ListIndex > 0)
                            {
                                outText.Write("\r\n{0}.\t", textInfo.ListIndex++);
                            }
                            else
                            {
                                outText.Write("\r\n*\t");
                            }
                            break;

                        case "ol": // numbered list
                        case "ul": // list
                            if (node.Name == "ol")
                                listIndex = 1;
                            endElementString = "\r\n";
                            break;

                        case "img": // inline-element with no content
                            if (formatInfo.ShowImages)
                            {
                                // With both attributes the output reads "[alt<src>]": the alt text
                                // opens the bracket, the source follows, and the closing bracket
                                // is written after the element's empty content.
                                if (node.Attributes.Contains("alt"))
                                {
                                    outText.Write("[" + node.Attributes["alt"].Value);
                                    endElementString = "]";
                                }

                                if (node.Attributes.Contains("src"))
                                {
                                    outText.Write("<" + node.Attributes["src"].Value + ">");
                                }
                            }
                            skipWhiteSpaceWhenFormatting = true;
                            break;

                        default:
                            // other tags handled here (e.g. inline elements)
                            skipWhiteSpaceWhenFormatting = true;
                            break;
                    }

                    if (!skipContent && node.HasChildNodes)
                    {
                        // Inline elements share the caller's PreceedingDomTextInfo, so whitespace
                        // state flows across them. Block and list elements start a fresh one that
                        // keeps the same first-text flag object and takes the list numbering
                        // chosen above.
                        ConvertContentTo(node, outText, skipWhiteSpaceWhenFormatting ? textInfo : new PreceedingDomTextInfo(textInfo.IsFirstTextOfDocWritten) { ListIndex = listIndex }, formatInfo);
                    }

                    if (endElementString != null)
                    {
                        outText.Write(endElementString);
                    }
                    break;
            }
        }
    }

	
}
