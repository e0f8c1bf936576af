/*
 * Converts an HtmlAgilityPack node tree into plain text, and builds or checks XPath and regex
 * strings. HtmlToText recurses through ConvertTo and ConvertContentTo, carrying a
 * PreceedingDomTextInfo for each block that tracks whitespace and list numbering. A BoolWrapper
 * shared by all those infos records whether any text has been written yet. The word limit and
 * running count live in instance fields that ConvertNode resets, so one instance cannot serve two
 * conversions at once. XPathHelper walks from a node up to the document, prepending one step per
 * element.
 */
using HtmlAgilityPack;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Utils
{
	/// <summary>
	/// Walks an HtmlAgilityPack tree and writes block elements as line breaks and list items as
	/// bullets or numbers, stopping once the word limit is reached. ConvertNode resets totWordCount,
	/// so each call counts its own words.
	/// </summary>
	public class HtmlToText
	{
		/// <summary>
		/// Negative means no limit. ConvertNode sets it on every call.
		/// </summary>
		private int wordLimit = -1;
		private int totWordCount = 0;

		public string ConvertDoc(HtmlDocument doc, Html2TextFormatInfo formatInfo)
		{
			HtmlNode documentNode = doc.DocumentNode;
			return ConvertNode(documentNode, formatInfo, -1);
		}

		public string ConvertNode(HtmlNode node, Html2TextFormatInfo formatInfo, int wordLimit = -1)
		{
			// A limit of zero is treated as unlimited rather than as "write nothing".
			if (wordLimit == 0)
				wordLimit = -1;
			this.wordLimit = wordLimit;
			this.totWordCount = 0;

			using (StringWriter sw = new StringWriter())
			{
				ConvertTo(node, sw, formatInfo);
				sw.Flush();
				string convertedText = sw.ToString();
				// Trim removes the leading or trailing line breaks that block elements add around
				// the text.
				return convertedText.Trim();
			}
		}

		private void ConvertContentTo(HtmlNode node, TextWriter outText, PreceedingDomTextInfo textInfo, Html2TextFormatInfo formatInfo)
		{
			// Checked before the loop and after every child, so once the limit is met no later
			// siblings are written. Through the early returns, no later children of ancestors are
			// written either.
			if (wordLimit > 0 && totWordCount >= wordLimit) return;
			foreach (HtmlNode subnode in node.ChildNodes)
			{
				ConvertTo(subnode, outText, textInfo, formatInfo);
				if (wordLimit > 0 && totWordCount >= wordLimit) return;
			}
		}

		private void ConvertTo(HtmlNode node, TextWriter outText, Html2TextFormatInfo formatInfo)
		{
			// The top-level call gets a fresh wrapper from the implicit bool conversion, so "first
			// text written" starts false. WritePrecedingWhiteSpace also starts false, which forces
			// the leading whitespace of the first text to be trimmed.
			ConvertTo(node, outText, new PreceedingDomTextInfo(false), formatInfo);
		}

		private void ConvertTo(HtmlNode node, TextWriter outText, PreceedingDomTextInfo textInfo, Html2TextFormatInfo formatInfo)
		{
			string html;
			switch (node.NodeType)
			{
				case HtmlNodeType.Comment:
					break;

				case HtmlNodeType.Document:
					ConvertContentTo(node, outText, textInfo, formatInfo);
					break;

				case HtmlNodeType.Text:
					// Text directly inside script or style is code rather than visible text, so it
					// is dropped.
					string shtml = node.ParentNode.Name;
					if (shtml == "script" || shtml == "style")
						break;

					html = ((HtmlTextNode)node).Text;
					if (HtmlNode.IsOverlappedClosingElement(html))
						break;

					if (html.Length == 0)
						break;

					// Leading whitespace is dropped at the start of a block, after a br, and after
					// text that already ended with the single space written below. Text that is
					// only whitespace is then skipped entirely.
					if (!textInfo.WritePrecedingWhiteSpace || textInfo.LastCharWasSpace)
					{
						html = html.TrimStart();
						if (html.Length == 0) break;
						// Sets the shared flag so later blocks emit their opening line break, and
						// lets the following text in this block keep its leading space.
						textInfo.IsFirstTextOfDocWritten.Value = textInfo.WritePrecedingWhiteSpace = true;
					}

					var trimmed = html.TrimEnd();

					// Example: "  Hello \n  world \n" as the first text trims to "Hello \n  world"
					// and collapses to "Hello world". That counts 2 words, and one trailing space
					// is then written because the raw text ended in whitespace.
					string shortBegunHtml = Regex.Replace(trimmed, @"\s+", " ");

					string deEntitized = HtmlDecoder.HtmlTextToUnicode(shortBegunHtml, false);

					int currentNrOfWords = deEntitized.Length == 0 ? 0 : GetWordCount(deEntitized);
					outText.Write(deEntitized);
					totWordCount += currentNrOfWords;
					// Returning here also skips the trailing space.
					if (wordLimit > 0 && totWordCount >= wordLimit) return;

					// The end of the raw text, before trimming, decides whether one space
					// separates this text from the next. Remembering it stops the next text from
					// adding a second space.
					if (textInfo.LastCharWasSpace = char.IsWhiteSpace(html[html.Length - 1]))
						outText.Write(' ');

					break;

				case HtmlNodeType.Element:
					string endElementString = null;

					bool skipContent = false;
					bool sameTextInfo = true;

					int listIndex = 0;
					switch (node.Name)
					{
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
						case "p":
							// Block elements get their own whitespace state, a line break before
							// them once any text has been written, and one line break after them.
							sameTextInfo = false;
							if (formatInfo.SkipNav && node.Name == "nav"
								|| formatInfo.SkipHeader && node.Name == "header"
								|| formatInfo.SkipFooter && node.Name == "footer")
							{
								// Skipped sections write nothing at all, not even the surrounding
								// line breaks.
								skipContent = true;
								break;
							}
							else if (textInfo.IsFirstTextOfDocWritten)
							{
								outText.Write("\r\n");
							}
							endElementString = "\r\n";
							break;

						case "br":
							outText.Write("\r\n"); skipContent = true;
							// The line break stands in for whitespace, so the next text trims its
							// leading spaces.
							textInfo.WritePrecedingWhiteSpace = false;
							break;

						case "a":
							if (formatInfo.ShowLinks && node.Attributes.Contains("href"))
							{
								string href = node.Attributes["href"].Value.Trim();
								// The target is appended as "<href>" only when the link text does
								// not already show it, compared case-insensitively.
								if (node.InnerText.IndexOf(href, StringComparison.InvariantCultureIgnoreCase) == -1)
								{
									endElementString = "<" + href + ">";
								}
							}
							break;

						case "li":
							sameTextInfo = false;
							// ListIndex is above zero only in the child state created for an ol,
							// and that state is shared by the list's items, so siblings are
							// numbered 1, 2, 3. Items anywhere else get a "*" bullet.
							if (textInfo.ListIndex > 0)
							{
								outText.Write("\r\n{0}.\t", textInfo.ListIndex++);
							}
							else
							{
								outText.Write("\r\n*\t");
							}
							break;

						case "ol":
						case "ul":
							if (node.Name == "ol")
								listIndex = 1;
							sameTextInfo = false;
							endElementString = "\r\n";
							break;

						case "img":
							if (formatInfo.ShowImages)
							{
								if (node.Attributes.Contains("alt"))
								{
									// With both attributes an image prints as "[alt<src>]": "[alt"
									// is written first, the source right after it, and the "]"
									// last as the end string.
									outText.Write('[' + node.Attributes["alt"].Value);
									endElementString = "]";
								}

								if (node.Attributes.Contains("src"))
								{
									outText.Write('<' + node.Attributes["src"].Value + '>');
								}
							}
							break;
					}

					if (!skipContent)
					{
						if (node.HasChildNodes)
						{
							// A new state shares the same IsFirstTextOfDocWritten wrapper but
							// resets the whitespace flags and takes this element's list index.
							ConvertContentTo(node, outText, sameTextInfo ? textInfo : new PreceedingDomTextInfo(textInfo.IsFirstTextOfDocWritten) { ListIndex = listIndex }, formatInfo);
						}
					}

					if (endElementString != null)
					{
						outText.Write(endElementString);
					}
					break;
			}
		}

		/// <summary>
		/// Counts words as the number of single spaces plus one. This is exact only because callers
		/// have already collapsed whitespace runs and trimmed both ends; "a b c" gives 3.
		/// </summary>
		internal static int GetWordCount(string deEntitized)
		{
			int count = 1;

			foreach (var charac in deEntitized)
			{
				if (charac == ' ')
				{
					count++;
				}
			}

			return count;
		}
	}

	public class Html2TextFormatInfo
	{
		public bool ShowLinks { get; set; }
		public bool ShowImages { get; set; }
		public bool SkipNav { get; set; }
		public bool SkipHeader { get; set; }
		public bool SkipFooter { get; set; }

	}

	class PreceedingDomTextInfo
	{
		/// <summary>
		/// Shared by reference across nested states, so setting it in any block is seen by every
		/// block.
		/// </summary>
		public readonly BoolWrapper IsFirstTextOfDocWritten;
		public PreceedingDomTextInfo(BoolWrapper isFirstTextOfDocWritten)
		{
			IsFirstTextOfDocWritten = isFirstTextOfDocWritten;
		}

		public bool WritePrecedingWhiteSpace { get; set; }
		public bool LastCharWasSpace { get; set; }
		public int ListIndex { get; set; }
	}

	/// <summary>
	/// A reference box around a bool, so nested states can share one mutable flag. Converting from
	/// a bool creates a new box each time.
	/// </summary>
	class BoolWrapper
	{
		public bool Value { get; set; }
		public static implicit operator bool(BoolWrapper boolWrapper)
		{
			return boolWrapper.Value;
		}
		public static implicit operator BoolWrapper(bool boolWrapper)
		{
			return new BoolWrapper() { Value = boolWrapper };
		}
	}

	public class RegExHelper
	{
		/// <summary>
		/// Any exception from the Regex constructor, whatever its type, yields false.
		/// </summary>
		public static bool IsRegexPatternValid(string pattern)
		{
			try
			{
				new Regex(pattern);
				return true;
			}
			catch
			{
			}
			return false;
		}
	}

	public static class XPathHelper
	{
		public static bool ValidateXPath(string xPath)
		{
			// Compiling only checks syntax, so the navigator of an empty document is enough.
			XmlDocument doc = new XmlDocument();
			XPathNavigator nav = doc.CreateNavigator();

			try
			{
				nav.Compile(xPath);
				return true;
			}
			catch (XPathException)
			{
				// Only XPathException maps to false. Other exception types propagate.
				return false;
			}
		}

		public static bool ValidateXPathAsNodeSet(string xPath)
		{
			XmlDocument doc = new XmlDocument();
			XPathNavigator nav = doc.CreateNavigator();

			try
			{
				nav.Compile(xPath);

				// Evaluating against an empty document reveals the result type. Node-set
				// expressions such as "//a" return an iterator, while "count(//a)" returns a
				// number and so fails.
				object result = nav.Evaluate(xPath);
				if (!(result is XPathNodeIterator))
				{
					return false;
				}

				return true;
			}
			catch (XPathException)
			{
				return false;
			}
		}

		public static string FindXPathCompact(HtmlNode node)
		{
			return FindXPath(node);
		}
		public static string FindXPathFull(HtmlNode node)
		{
			return FindXPath(node, false);
		}
		/// <summary>
		/// Passes compact false, as FindXPathFull does, so both return the same full path.
		/// </summary>
		public static string FindXPathFullExt(HtmlNode node)
		{
			return FindXPath(node, false);
		}
		private static string FindXPath(HtmlNode node, bool compact = true)
		{
			var builder = new System.Text.StringBuilder();
			while (node != null)
			{
				switch (node.NodeType)
				{
					case HtmlNodeType.Element:
						string id = node.GetAttributeValue("id", null);
						if (id != null)
						{
							id = id.Trim();
						}
						if (compact && !string.IsNullOrEmpty(id))
						{
							builder.Insert(0, "//*[@id=\"" + id + "\"]");
							return builder.ToString();
						}
						var elementIndex = FindElementIndex(node);
						if (elementIndex == -1)
						{
							builder.Insert(0, "/" + node.Name);
						}
						else
						{
							builder.Insert(0, "/" + node.Name + "[" + elementIndex.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]");
						}
						node = node.ParentNode;
						break;

					case HtmlNodeType.Document:
						return builder.ToString();

					default:
						// Reached for text, comment or other non-element nodes, whether at the
						// start or along the way.
						throw new ArgumentException("Only elements and attributes are supported");
				}
			}

			// A node whose chain of parents ends before reaching a document node has no rooted
			// path.
			throw new ArgumentException("Node was not in a document");
		}

		/// <summary>
		/// Returns the 1-based position among element siblings with the same name, or -1 when the
		/// element is the only one with its name. Example: siblings p, div, p with the last as
		/// target give 2; a lone p gives -1.
		/// </summary>
		private static int FindElementIndex(HtmlNode element)
		{
			var parentNode = element.ParentNode;
			if (parentNode.NodeType == HtmlNodeType.Document)
				return -1;

			int elementIndex = 0;
			int sameNameCount = 0;

			foreach (HtmlNode current in parentNode.ChildNodes)
			{
				if (current.NodeType == HtmlNodeType.Element && current.Name == element.Name)
				{
					sameNameCount++;
					if (current == element)
					{
						elementIndex = sameNameCount;
					}
					// Once a later sibling with the same name is seen, the index needs a predicate
					// and the remaining siblings need not be scanned.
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

			if (elementIndex == 1 && sameNameCount == 1)
			{
				return -1;
			}

			return elementIndex;
		}
	}
}
