/*
 * Wraps a crawled page record for a property grid and exposes each field read-only. The fields are
 * grouped under Crawl, HTTP, HTML and Index, with names and descriptions looked up through
 * localization keys. Almost every property passes straight through to the wrapped record, and only
 * CharacterSetHttp derives a value. The wrapped record is never null, because both the constructor
 * and the setter reject it, so the getters read it without checks.
 */
using System;
using System.Net;
using System.ComponentModel;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;

namespace BrameVel.WinFormGui.Tools.PropertyWindowModels
{
	[DefaultProperty("Url")]
	public class CrawledPageViewModel
	{
		CrawledPage crawledPage;

		/// <summary>
		/// Hidden from the grid so the entity itself is not listed as a row, while callers can
		/// still swap the page being shown without building a new model.
		/// </summary>
		[Browsable(false)]
		public CrawledPage CrawledPage
		{
			get { return crawledPage; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				crawledPage = value;
			}
		}

		public CrawledPageViewModel(CrawledPage crawledPage)
		{
			if (crawledPage == null)
				throw new ArgumentNullException("crawledPage");

			this.crawledPage = crawledPage;
		}

		/// <summary>
		/// Each property has a grid category, a description key resolved against LocStrings, and a
		/// display-name key; most properties below repeat the same three attributes.
		/// </summary>
		[Category("Crawl"), LocalizedDescription("DescriptionCrawlDepth", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCrawlDepth")]
		public virtual int CrawlingDepth
		{
			get { return crawledPage.CrawlingDepth; }
		}

		[Category("Crawl"), LocalizedDescription("DescriptionCrawlProgressive", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCrawlProgressive")]
		public virtual int CrawlingProgressive
		{
			get { return crawledPage.CrawlingProgressive; }
		}

		[Category("Crawl"), LocalizedDescription("DescriptionCrawlStatus", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCrawlStatus")]
		public virtual string CrawlStatus
		{
			get { return crawledPage.CrawlStatus; }
		}

		/// <summary>
		/// The grid formats this enum through StatusCodeConverter rather than the default enum
		/// converter.
		/// </summary>
		[Category("HTTP"), LocalizedDescription("DescriptionStatusCode", typeof(LocStrings)), LocalizedDisplayName("DisplayNameStatusCode"), TypeConverter(typeof(StatusCodeConverter))]
		public virtual HttpStatusCode StatusCode
		{
			get { return crawledPage.StatusCode; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionContentType", typeof(LocStrings)), LocalizedDisplayName("DisplayNameContentType")]
		public virtual string ContentType
		{
			get { return crawledPage.ContentType; }
		}

		/// <summary>
		/// Has no Category attribute, so the property grid lists it in its default group rather
		/// than with the HTTP fields.
		/// </summary>
		[LocalizedDescription("DescriptionCharacterSet", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCharacterSet")]
		public virtual string CharacterSet
		{
			get { return crawledPage.CharacterSet; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionCharacterSetHttp", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCharacterSetHttp")]
		public virtual string CharacterSetHttp
		{
			get
			{
				// Derives a value only when neither the header nor the meta charset was stored but
				// ContentType contains "charset" in any case; then it returns the general
				// CharacterSet. For example, ContentType "text/html; charset=UTF-8" with both
				// fields null returns CharacterSet. In every other case it returns the stored
				// header value, which may be null.
				if (crawledPage.CharacterSetHttp == null
					&& crawledPage.CharacterSetMeta == null
					&& this.ContentType != null && this.ContentType.IndexOf("charset", StringComparison.InvariantCultureIgnoreCase) != -1)
					return crawledPage.CharacterSet;
				else
					return crawledPage.CharacterSetHttp;
			}
		}
		[Category("HTTP"), LocalizedDescription("DescriptionCharacterSetBom", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCharacterSetBom")]
		public virtual string CharacterSetBom
		{
			get { return crawledPage.CharacterSetBom; }
		}

		[Category("HTML"), LocalizedDescription("DescriptionCharacterSetMeta", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCharacterSetMeta")]
		public virtual string CharacterSetMeta
		{
			get { return crawledPage.CharacterSetMeta; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionHeaders", typeof(LocStrings)), LocalizedDisplayName("DisplayNameHeaders")]
		public virtual string Headers
		{
			get { return crawledPage.Headers; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionLocationDecoded", typeof(LocStrings)), LocalizedDisplayName("DisplayNameLocationDecoded")]
		public virtual string LocationDecoded
		{
			get { return crawledPage.LocationDecoded; }
		}

		[Category("HTML"), LocalizedDescription("DescriptionTitle", typeof(LocStrings)), LocalizedDisplayName("DisplayNameTitle")]
		public virtual string Title
		{
			get { return crawledPage.Title; }
		}

		[Category("HTML"), LocalizedDescription("DescriptionMetaDescription", typeof(LocStrings)), LocalizedDisplayName("DisplayNameMetaDescription")]
		public virtual string MetaDescription
		{
			get { return crawledPage.MetaDescription; }
		}

		[Category("HTML"), LocalizedDescription("DescriptionMetaRobots", typeof(LocStrings)), LocalizedDisplayName("DisplayNameMetaRobots")]
		public virtual string MetaRobots
		{
			get { return crawledPage.MetaRobots; }
		}

		[Category("HTML"), LocalizedDescription("DescriptionMetaUARobots", typeof(LocStrings)), LocalizedDisplayName("DisplayNameMetaUARobots")]
		public virtual string MetaUARobots
		{
			get { return crawledPage.MetaUARobots; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionXRobotsTag", typeof(LocStrings)), LocalizedDisplayName("DisplayNameXRobotsTag")]
		public virtual string XRobotsTag
		{
			get { return crawledPage.XRobotsTag; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionXRobotsUATag", typeof(LocStrings)), LocalizedDisplayName("DisplayNameXRobotsUATag")]
		public virtual string XRobotsUATag
		{
			get { return crawledPage.XRobotsUATag; }
		}

		[Category("HTML"), LocalizedDescription("DescriptionMetaKeywords", typeof(LocStrings)), LocalizedDisplayName("DisplayNameMetaKeywords")]
		public virtual string MetaKeywords
		{
			get { return crawledPage.MetaKeywords; }
		}

		[Category("HTML"), LocalizedDescription("DescriptionMetaRefresh", typeof(LocStrings)), LocalizedDisplayName("DisplayNameMetaRefresh")]
		public virtual string MetaRefresh
		{
			get { return crawledPage.MetaRefresh; }
		}

		[Category("HTML"), LocalizedDescription("DescriptionFirstH1", typeof(LocStrings)), LocalizedDisplayName("DisplayNameFirstH1")]
		public virtual string FirstH1
		{
			get { return crawledPage.FirstH1; }
		}

		/// <summary>
		/// Nullable, so the grid shows an empty cell when the record holds no value.
		/// </summary>
		[Category("HTML"), LocalizedDescription("DescriptionH1Nr", typeof(LocStrings)), LocalizedDisplayName("DisplayNameH1Nr")]
		public virtual int? H1Nr
		{
			get { return crawledPage.H1Nr; }
		}

		[Category("Index"), LocalizedDescription("DescriptionCanonicalPathDecoded", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCanonicalPathDecoded")]
		public virtual string CanonicalPathDecoded
		{
			get { return crawledPage.CanonicalPathDecoded; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionHttpCanonicalPathDecoded", typeof(LocStrings)), LocalizedDisplayName("DisplayNameHttpCanonicalPathDecoded")]
		public virtual string HttpCanonicalPathDecoded
		{
			get { return crawledPage.HttpCanonicalPathDecoded; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionReferrerPathDecoded", typeof(LocStrings)), LocalizedDisplayName("DisplayNameReferrerPathDecoded")]
		public virtual string ReferrerPathDecoded
		{
			// Reads the record's ReferrerUrlDecoded field under a path-style name.
			get { return crawledPage == null ? null : crawledPage.ReferrerUrlDecoded; }
		}

		/// <summary>
		/// A long here, while Bytes below is an int; the two come from separate record fields and
		/// the grid shows both.
		/// </summary>
		[Category("HTTP"), LocalizedDescription("DescriptionContentLength", typeof(LocStrings)), LocalizedDisplayName("DisplayNameContentLength")]
		public virtual long ContentLength
		{
			get { return crawledPage.ContentLength; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionTruncated", typeof(LocStrings)), LocalizedDisplayName("DisplayNameTruncated")]
		public virtual bool Truncated
		{
			get { return crawledPage.Truncated; }
		}

		[Category("HTTP"), LocalizedDescription("DescriptionBytes", typeof(LocStrings)), LocalizedDisplayName("DisplayNameBytes")]
		public virtual int Bytes
		{
			get { return crawledPage.Bytes; }
		}

		/// <summary>
		/// Not virtual, unlike most members, so a subclass cannot override it; CanonicalUrl below
		/// is the same and also has no category.
		/// </summary>
		[Category("HTTP"), LocalizedDescription("DescriptionUrl", typeof(LocStrings)), LocalizedDisplayName("DisplayNameUrl")]
		public string Url
		{
			get { return crawledPage.Url; }
		}

		[LocalizedDescription("DescriptionCanonicalUrl", typeof(LocStrings)), LocalizedDisplayName("DisplayNameCanonicalUrl")]
		public string CanonicalUrl
		{
			get { return crawledPage.CanonicalUrl; }
		}

		/// <summary>
		/// Reads the record's millisecond field FetchTimeMS; TTFB below likewise reads TTFBms.
		/// </summary>
		[Category("Crawl"), LocalizedDescription("DescriptionFetchTime", typeof(LocStrings)), LocalizedDisplayName("DisplayNameFetchTime")]
		public virtual long FetchTime
		{
			get { return crawledPage.FetchTimeMS; }
		}

		[Category("Crawl"), LocalizedDescription("DescriptionFetchDate", typeof(LocStrings)), LocalizedDisplayName("DisplayNameFetchDate")]
		public virtual DateTime FetchDate
		{
			get { return crawledPage.FetchDate; }
		}

		[Category("Crawl"), LocalizedDescription("DescriptionTTFB", typeof(LocStrings)), LocalizedDisplayName("DisplayNameTTFB")]
		public virtual long TTFB
		{
			get { return crawledPage.TTFBms; }
		}

		/// <summary>
		/// UriLeftPart, Index and Follow carry no Category. Index and Follow also lack a
		/// display-name attribute, so the grid shows their raw property names in the default group.
		/// </summary>
		[LocalizedDescription("DescriptionUriLeftPart", typeof(LocStrings)), LocalizedDisplayName("DisplayNameUriLeftPart")]
		public virtual string UriLeftPart
		{
			get { return crawledPage.UriLeftPart; }
		}

		[LocalizedDescription("DescriptionIndex", typeof(LocStrings))]
		public virtual bool? Index
		{
			get { return crawledPage.Index; }
		}

		[LocalizedDescription("DescriptionFollow", typeof(LocStrings))]
		public virtual bool? Follow
		{
			get { return crawledPage.Follow; }
		}
	}
}
