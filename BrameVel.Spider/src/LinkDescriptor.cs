/*
 * Pulls the anchor links out of a parsed HTML page and describes each one. GetLinks first picks a
 * base URI: the response URI, or the one a base element gives. It then walks every a element,
 * drops hrefs that IsLinkToSkip rejects, and resolves the rest against that base. It marks each
 * link internal or not against the page URI and stores its decoded text, title and target with its
 * source position. The AbsoluteUrl, InternalPath, Protocol and Authority properties are all read
 * from Url and return null when it is unset.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using HtmlAgilityPack;
using BrameVel.Spider.Helper;
using System.Web;

namespace BrameVel.Spider
{
	public class LinkDescriptor : ISourceCoordItem
	{
		/// <summary>
		/// One-based position among the links that were kept, in document order. A skipped anchor
		/// takes no number, so if the second anchor is a javascript: link, the third one gets 2.
		/// </summary>
		public int LinkNr { get; set; }

		/// <summary>
		/// Returns the value of the 'href' attribute of the link anchor. May return null.
		/// </summary>
		public string HRef { get; set; }

		public Uri Url { get; set; }
		public bool NoFollow { get; set; }
		public bool Internal { get; set; }
		public string Type { get; set; }
		public string AnchorText { get; set; }
		public string Title { get; set; }
		public string Target { get; set; }
		/// <summary>
		/// Source coordinates of the a tag, as the HTML parser reports them.
		/// </summary>
		public int LineNumber { get; set; }
		public int LinePosition { get; set; }

		#region ISourceCoordItem

		public string TagName
		{
			get { return "a"; }
		}

		#endregion

		public string AbsoluteUrl
		{
			get { return Url != null ? Url.ToString() : null; }
		}

		/// <summary>
		/// Null for external links or when Url is unset. Otherwise it is the part of Url that
		/// LinkHelper extracts, URL-decoded.
		/// </summary>
		public string InternalPath
		{
			get
			{
				return Url != null && Internal
					? HttpUtility.UrlDecode(LinkHelper.GetUriPathAndQueryAndHashbangFragment(Url))
					: null;
			}
		}

		public string Protocol
		{
			get { return Url != null ? Url.Scheme : null; }
		}

		public string Authority
		{
			get { return Url != null ? Url.Authority : null; }
		}

		public static List<LinkDescriptor> GetLinks(HtmlDocument dom, Uri pageUri, Uri responseUri,
			bool multiSubDomainExploration, bool crossProtocol, bool otherMedia = false)
		{
			// A missing document yields an empty list, not null.
			if (dom == null || dom.DocumentNode == null)
				return new List<LinkDescriptor>();

			HtmlNode documentNode = dom.DocumentNode;
			HtmlNode headNode = documentNode.SelectSingleNode("/html[1]/head[1]");

			// Looks for the first base element under head, with the document node passed as the
			// fallback.
			HtmlNode baseNode = PageData.SelectSingleNodeWithFallback(headNode, "base[1]", documentNode);

			// document.URL as baseUrl default,
			// If document.URL is a relative URL, base URL is the document URL resolved to an absolute URL:
			Uri baseUri = responseUri;

			// then a BASE element can change the base URL. This element may be specified using the
			// href attribute, and it becomes the new base.
			// All other elements will use this new URL to compute their own URLs.
			if (baseNode != null)
				baseUri = PageData.GetBaseUri(responseUri, baseNode);

			var descriptors = new List<LinkDescriptor>();
			int n = 0;

			foreach (var anchorNode in dom.DocumentNode.Descendants("a"))
			{
				// A missing href becomes the empty string, which IsLinkToSkip always rejects.
				string hRefRaw = anchorNode.GetAttributeValue("href", String.Empty).Trim();

				// The flag is inverted here: with otherMedia false, mailto:, tel: and similar
				// links are skipped.
				if (IsLinkToSkip(hRefRaw, !otherMedia))
					continue;

				string type = anchorNode.GetAttributeValue("type", String.Empty).Trim();

				bool nofollow = SiteDataGatherer.AnchorAttributeHasItemValue(anchorNode, "rel", "nofollow");

				// Relative hrefs resolve against the base URI, not the page URI. An href that
				// cannot be resolved is dropped and takes no LinkNr.
				Uri absoluteUrl = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, hRefRaw);
				if (absoluteUrl == null)
					continue;

				// Whether a link is internal is judged against pageUri, even when a base element
				// moved the base URI.
				bool internalLink = LinkHelper.LinkedUriIsInternal(multiSubDomainExploration,
					pageUri, absoluteUrl, crossProtocol);

				string anchorText = GetAnchorText(anchorNode);

				// Null means the attribute is absent, which stays distinct from an empty title.
				string title = anchorNode.GetAttributeValue("title", null);
				if (title != null)
					title = HtmlDecoder.HtmlTextToUnicode(title.Trim(), false);

				string target = anchorNode.GetAttributeValue("target", null);
				if (target != null)
					target = HtmlDecoder.HtmlTextToUnicode(target.Trim(), false);

				var descriptor = new LinkDescriptor
				{
					HRef = hRefRaw,
					Internal = internalLink,
					NoFollow = nofollow,
					Type = type,
					Url = absoluteUrl,
					AnchorText = anchorText,
					Title = title,
					Target = target,
					LineNumber = anchorNode.Line,
					LinePosition = anchorNode.LinePosition,
					LinkNr = ++n
				};

				descriptors.Add(descriptor);
			}
			return descriptors;
		}

		/// <summary>
		/// If the trimmed inner text is empty, the alt of the first direct img child is used
		/// instead, so an a tag holding an img with alt "Logo" gives [IMG alt = "Logo"]. The
		/// entities in the result are decoded last.
		/// </summary>
		private static string GetAnchorText(HtmlNode node)
		{
			string text = node.InnerText;
			if(text != null)
				text = text.Trim();

			if (String.IsNullOrEmpty(text) && node.ChildNodes != null && node.ChildNodes.Count > 0)
			{
				HtmlNode imgNode = node.SelectSingleNode("img");
				if (imgNode != null)
				{
					string alt = imgNode.GetAttributeValue("alt", String.Empty);
					if (!String.IsNullOrEmpty(alt))
					{
						text = "[IMG alt = \"" + alt + "\"]";
					}
				}
			}

			text = HtmlDecoder.HtmlTextToUnicode(text, false);

			return text;
		}

		/// <summary>
		/// These schemes are skipped whatever the other-media flag says.
		/// </summary>
		private static readonly IList<string> _exclusions = new string[]
		{
			"javascript:", // script stuff
			"about:", // test
		};

		/// <summary>
		/// These are skipped only when skipOtherMedia is true.
		/// </summary>
		private static readonly IList<string> _exclusionsOtherMedia = new string[]
		{
			// ignore mailto: links
			"mailto:",
			"ftp:",
			"file:",
			"skype:",
			"callto:",
			"tel:",
		};

		/// <summary>
		/// href must not be null. Entities are decoded before any prefix test, so an entity-encoded
		/// scheme name is still matched.
		/// </summary>
		internal static bool IsLinkToSkip(string href, bool skipOtherMedia = true)
		{
			if (href.Length == 0)
				return true;

			href = HtmlDecoder.HtmlTextToUnicode(href, false);

			// A percent-encoded mailto link is URL-decoded for matching only; the caller keeps the
			// raw href.
			if (href.StartsWith("mailto:", StringComparison.InvariantCultureIgnoreCase) && href.IndexOf('%') != -1)
			{
				href = HttpUtility.UrlDecode(href);
			}

			// skip some schemes:
			foreach (var exclusion in _exclusions)
			{
				if (href.StartsWith(exclusion, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}
			}

			// skip local fragments
			if (href.StartsWith("#", StringComparison.InvariantCultureIgnoreCase) &&
					!href.StartsWith("#!", StringComparison.InvariantCultureIgnoreCase))
			{
				return true;
			}

			// skip some non-HTTP(S) media
			if (skipOtherMedia && IsLinkToOtherMedia(href))
			{
				return true;
			}

			return false;
		}

		private static bool IsLinkToOtherMedia(string href)
		{
			// skip some schemes:
			foreach (var exclusion in _exclusionsOtherMedia)
			{
				if (href.StartsWith(exclusion, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}
			}

			// This also catches mailto: placed after the start, for example
			// "redirect?to=mailto:...".
			if (href.IndexOf("mailto:", StringComparison.InvariantCultureIgnoreCase) != -1)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Renders only HRef and AnchorText as a minimal anchor tag; the other fields are left out.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			
			sb.Append("<a");

			// href
			sb.AppendFormat(CultureInfo.InvariantCulture, " href=\"{0}\"", HRef);

			sb.Append(">");

			// anchor text
			sb.Append(AnchorText);

			sb.Append("</a>");
			return sb.ToString();
		}
	}
}
