/*
 * Classifies one HTML element into a page region and renders it as a CSS path token. The tag name
 * is tried first. After that come the id, then each class name in order, each checked against a
 * few fixed names and then against a shared keyword trie. The first result that is not Unknown
 * wins, so the id beats the classes and earlier classes beat later ones. LinkTaxonomyProcessor
 * builds these objects while walking a link's ancestors and combines their regions.
 */
using System;
using System.Linq;
using System.Text;

using BrameVel.Spider.DataStructures;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	public class LinkHolderElement
	{
		public string Name { get; set; }
		public string Id { get; set; }
		public string[] Classes { get; set; }
		/// <summary>
		/// Tag names are matched exactly and case-sensitively, and a hit returns at once, so a nav
		/// element is a Menu whatever its id or classes say. When nothing matches, the result is
		/// Unknown.
		/// </summary>
		public EnumLinkType GetLinkType()
		{
			EnumLinkType linkType;

			switch (Name)
			{
				case "footer": return EnumLinkType.Footer;
				case "header": return EnumLinkType.Header;
				case "nav": case "menu": return EnumLinkType.Navigation;
				case "aside": return EnumLinkType.Sidebar;
				case "article": case "main": return EnumLinkType.Content;
			}

			linkType = EnumLinkType.Unknown;

			if (!string.IsNullOrEmpty(Id))
			{
				linkType = GetLinkTypeByIdOrClassName(Id);
				if (linkType != EnumLinkType.Unknown) return linkType;
			}

			if (Classes != null)
			{
				foreach (string cls in Classes)
				{
					linkType = GetLinkTypeByIdOrClassName(cls);
					if (linkType != EnumLinkType.Unknown) return linkType;
				}
			}

			return EnumLinkType.Unknown;
		}

		static LinkHolderElement()
		{
			var tmpTrie = new Trie<EnumLinkType>();
			tmpTrie.Add("footer", EnumLinkType.Footer);
			tmpTrie.Add("header", EnumLinkType.Header);
			tmpTrie.Add("article", EnumLinkType.Content);
			tmpTrie.Add("text", EnumLinkType.Content); // BEWARE: This can create a lot of Content links (eg. for nested divs)
			tmpTrie.Add("content", EnumLinkType.Content);
			tmpTrie.Add("main", EnumLinkType.Content);
			tmpTrie.Add("body", EnumLinkType.Content);
			tmpTrie.Add("aside", EnumLinkType.Sidebar);
			tmpTrie.Add("sidebar", EnumLinkType.Sidebar);
			tmpTrie.Add("comment", EnumLinkType.Comment);
			tmpTrie.Add("reply_", EnumLinkType.Comment);
			tmpTrie.Add("replies", EnumLinkType.Comment);
			tmpTrie.Add("signature", EnumLinkType.Signature);
			trie = tmpTrie;
		}

		/// <summary>
		/// Shared by every instance; it is filled once in the static constructor and afterwards
		/// only read.
		/// </summary>
		private static Trie<EnumLinkType> trie;

		/// <summary>
		/// The exact, case-insensitive checks run before the trie lookup. This lets "top" mean
		/// Header, and it turns "no-sidebar" into Unknown before it can reach the lookup that holds
		/// the "sidebar" keyword. Otherwise the method returns the first non-Unknown value from the
		/// trie lookup, or the enum's default value when there is none.
		/// </summary>
		private EnumLinkType GetLinkTypeByIdOrClassName(string idOrClassName)
		{

			if (string.Compare("top", idOrClassName, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return EnumLinkType.Header;
			}

			if (string.Compare("nav", idOrClassName, StringComparison.InvariantCultureIgnoreCase) == 0
				|| string.Compare("menu", idOrClassName, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return EnumLinkType.Navigation;
			}

			if (string.Compare("no-sidebar", idOrClassName, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return EnumLinkType.Unknown;
			}

			EnumLinkType classLinkType =
				 trie.AllSubstringValues(idOrClassName, true)
				.FirstOrDefault(e => e != EnumLinkType.Unknown);

			return classLinkType;
		}

		/// <summary>
		/// Produces name, then "#id", then ".class" for each class, so a div with id "main" and
		/// classes a and b gives "div#main.a.b". A null or empty id is left out.
		/// LinkTaxonomyProcessor parses this same form back from stored paths.
		/// </summary>
		public StringBuilder GetCssPathToken()
		{
			var tok = new StringBuilder();
			tok.Append(Name);
			if (!string.IsNullOrEmpty(Id))
			{
				tok.Append("#");
				tok.Append(Id);
			}
			if (Classes != null && Classes.Length > 0)
			{
				foreach(string cls in Classes)
				{
					tok.Append(".");
					tok.Append(cls);
				}
			}
			return tok;
		}
	}
}
