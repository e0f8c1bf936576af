/*
 * Builds a CSS-style path and a page-region classification for a link, starting either from its
 * HtmlAgilityPack node or from a stored CSS path string. Both inputs become a sequence of
 * LinkHolderElement ordered innermost first. FromReverseTraversal walks that sequence backwards,
 * outermost first, to join the tokens with spaces and collect each element's region. The final
 * region is the largest enum value among those collected, so precedence follows the enum's
 * declared order, not nesting depth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using HtmlAgilityPack;

using BrameVel.Spider.DataStructures;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	public static class LinkTaxonomyProcessor
	{
		static char[] spaceSeps = new char[] { ' ' };
		/// <summary>
		/// Class attributes may be split by tabs or line breaks as well as spaces, so all of these
		/// separate class names.
		/// </summary>
		static char[] whiteSpaces = new char[] { ' ', '\t', '\r', '\n' };

		/// <summary>
		/// Return the html hierarchy in order of child first, body last.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private static IEnumerable<LinkHolderElement> ReverseTraversal(HtmlNode node)
		{
			// Walks ParentNode links up to the document node. The iterator is lazy, so its
			// exceptions only surface when FromReverseTraversal enumerates it. A starting node
			// that is not an element, such as a text node, throws. So does a chain that ends in
			// null without reaching a document.
			while (node != null)
			{
				switch (node.NodeType)
				{
					case HtmlNodeType.Element:
						string id = node.GetAttributeValue("id", (string)null);
						if (id != null)
						{
							id = id.Trim();
						}
						string[] classToks = null;
						string classes = node.GetAttributeValue("class", (string)null);
						if (classes != null)
						{
							classToks = classes.Split(whiteSpaces, StringSplitOptions.RemoveEmptyEntries);
						}
						// An id made only of whitespace trims to empty and is stored as null, so
						// no bare "#" appears in the path token.
						var linkHolderElement = new LinkHolderElement()
						{
							Name = node.Name,
							Id = id != string.Empty ? id : null,
							Classes = classToks
						};
						node = node.ParentNode;
						yield return linkHolderElement;
						break;
					case HtmlNodeType.Document:
						yield break;
					default:
						throw new ArgumentException("Only elements are supported");
				}
			}
			throw new ArgumentException("Node was not in a document");
		}

		/// <summary>
		/// Parses a space-separated path from its last token backwards. For "body div#main.a.b" it
		/// yields div with id "main" and classes a and b first, then body. An id is only recognized
		/// in the part before the first dot, and a token with no dots gets null classes.
		/// </summary>
		private static IEnumerable<LinkHolderElement> ReverseTraversal(string cssPath)
		{
			var elToks = cssPath.Split(spaceSeps, StringSplitOptions.RemoveEmptyEntries);
			for (int i = elToks.Length - 1; i >= 0; i--)
			{
				string elTok = elToks[i];

				var classToks = elTok.Split('.');
				string id = null;
				string elName = classToks[0];
				int poundIdx = elName.IndexOf('#');
				if (poundIdx != -1)
				{
					id = elName.Substring(poundIdx + 1);
					elName = elName.Substring(0, poundIdx);
				}
				if (classToks.Length > 1)
				{
					classToks = classToks
						.Skip(1)
						.Take(classToks.Length - 1)
						.ToArray();
				}
				else
				{
					classToks = null;
				}

				var linkHolderElement = new LinkHolderElement()
				{
					Name = elName,
					Id = id,
					Classes = classToks
				};

				yield return linkHolderElement;
			}
		}

		public static RevLinkPathHolder FromReverseTraversal(IEnumerable<LinkHolderElement> coll)
		{
			var linkPathHolder = new RevLinkPathHolder();

			var tok = new StringBuilder();

			// Materialized so that it can be indexed backwards; index 0 is the innermost element.
			var colList = coll.ToList();

			var markers = new List<EnumLinkType>();

			// Starts from the outermost element so the path reads outer to inner. The separator is
			// skipped after index 0, so the path has no trailing space.
			for (int i = colList.Count - 1; i >= 0; i--)
			{
				var element = colList[i];
				var cssToken = element.GetCssPathToken();

				tok.Append(cssToken);
				if (i != 0)
				{
					tok.Append(" ");
				}

				EnumLinkType marker = element.GetLinkType();

				if (marker != EnumLinkType.Unknown)
				{
					markers.Add(marker);
				}
			}

			linkPathHolder.LinkType = FromMarkers(markers);
			linkPathHolder.CssPath = tok.ToString();

			return linkPathHolder;
		}

		private static EnumLinkType FromMarkers(List<EnumLinkType> markers)
		{
			if (markers.Count == 0) return EnumLinkType.Unknown;
			// Max compares the underlying enum values, so the region declared last wins wherever
			// the link is nested.
			var maxMarker = markers.Max();

			return maxMarker;
		}

		public static RevLinkPathHolder FromDomElement(HtmlNode node)
		{
			var coll = ReverseTraversal(node);
			var linkPathHolder = FromReverseTraversal(coll);

			return linkPathHolder;
		}

		public static RevLinkPathHolder FromCssPath(string cssPath)
		{
			var coll = ReverseTraversal(cssPath);
			var linkPathHolder = FromReverseTraversal(coll);

			return linkPathHolder;
		}
	}
}
