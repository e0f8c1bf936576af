/*
 * Presents one crawled page record in a Windows Forms property grid as read-only rows, most placed
 * under a Crawl, HTTP, HTML or Index category. The record lives in a single field that the
 * constructor and the CrawledPage setter fill, and both throw ArgumentNullException on null, so
 * the getters dereference it directly. The getters keep no copies and read the record on every
 * call, so after the page is swapped the next read shows the new record's values. CharacterSetHttp
 * is the one row that combines several fields, and every other row returns a single stored field.
 */
using System;
using System.ComponentModel;
using System.Net;
using BrameVel.Spider.Helper;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Tools.PropertyWindowModels
{
    /// <summary>
    /// Wraps a CrawledPage for a PropertyGrid; attributes set the shown name, description and
    /// category of each row.
    /// </summary>
    [DefaultProperty("Url")]
    public class CrawledPageViewModel
    {
        /// <summary>
        /// Hidden from the grid; null is rejected so the property getters can dereference the page.
        /// </summary>
        [Browsable(false)]
        public CrawledPage CrawledPage
        {
			get
			{
				// Returns the same instance the model reads from, so changes a caller makes to it
				// appear in every row the next time the grid reads them.
				return crawledPage;
			}
			set
			{
				if(value == null)
					throw new ArgumentNullException("value");

				// The class raises no change notification, so a grid already showing this model
				// keeps the old values until it reads the properties again.
				crawledPage = value;
			}
		}
		/// <summary>
		/// The only state in the class, and it is never null after construction, because both
		/// writers reject null.
		/// </summary>
		CrawledPage crawledPage;

		/// <summary>
		/// The page is required; every getter below reads from it.
		/// </summary>
		public CrawledPageViewModel(CrawledPage crawledPage)
		{
			// The same guard as the setter, so no instance can exist with a null page even before
			// the setter is first used.
			if(crawledPage == null)
				throw new ArgumentNullException("crawledPage");

			this.crawledPage = crawledPage;
		}

		/// <summary>
		/// The description attribute takes its resource class as an argument, while the
		/// display-name attribute is given only a key.
		/// </summary>
		[LocalizedDescription("DescriptionCrawlDepth", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameCrawlDepth")]
		[Category("Crawl")]
		public virtual int CrawlingDepth
		{
			get
			{
				return crawledPage.CrawlingDepth;
			}
		}

		[LocalizedDescription("DescriptionCrawlProgressive", typeof(Spider.LocStrings))]
		[Category("Crawl")]
		[LocalizedDisplayName("DisplayNameCrawlProgressive")]
		public virtual int CrawlingProgressive
		{
			get
			{
				return crawledPage.CrawlingProgressive;
			}
		}

		[LocalizedDescription("DescriptionCrawlStatus", typeof(Spider.LocStrings))]
		[Category("Crawl")]
		[LocalizedDisplayName("DisplayNameCrawlStatus")]
		public virtual string CrawlStatus
		{
			get
			{
				return crawledPage.CrawlStatus;
			}
		}

		/// <summary>
		/// The converter controls how the status code is displayed in the grid.
		/// </summary>
		[LocalizedDescription("DescriptionStatusCode", typeof(Spider.LocStrings))]
		[TypeConverter(typeof(StatusCodeConverter))]
		[LocalizedDisplayName("DisplayNameStatusCode")]
		[Category("HTTP")]
		public virtual HttpStatusCode StatusCode
		{
			get
			{
				return crawledPage.StatusCode;
			}
		}

		[LocalizedDescription("DescriptionContentType", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameContentType")]
		[Category("HTTP")]
		public virtual string ContentType
		{
			get
			{
				// CharacterSetHttp reads this property rather than the record field, so a subclass
				// that overrides ContentType also changes when that fallback applies.
				return crawledPage.ContentType;
			}
		}

		/// <summary>
		/// Has no category, so the grid files it under its default group.
		/// </summary>
		[LocalizedDescription("DescriptionCharacterSet", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameCharacterSet")]
		public virtual string CharacterSet
		{
			get
			{
				return crawledPage.CharacterSet;
			}
		}

		[LocalizedDescription("DescriptionCharacterSetHttp", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameCharacterSetHttp")]
		[Category("HTTP")]
		public virtual string CharacterSetHttp
		{
			// When neither the HTTP nor the meta charset was recorded but the Content-Type still
			// contains "charset", falls back to the resolved CharacterSet; for example "text/html;
			// charset=utf-8" with both null shows CharacterSet.
			get
			{
				// CharacterSetMeta must also be null for the fallback, so a page whose meta tag
				// named a charset keeps its stored header value here, even when that value is
				// null; the substring test matches "charset" anywhere in the Content-Type text.
				if(crawledPage.CharacterSetHttp == null &&
					crawledPage.CharacterSetMeta == null &&
					ContentType != null &&
					ContentType.IndexOf("charset", StringComparison.InvariantCultureIgnoreCase) != -1)
				{
					return crawledPage.CharacterSet;
				}
				// Reached as soon as any one of the four conditions fails, and returns the stored
				// header value unchanged.
				return crawledPage.CharacterSetHttp;
			}
		}

		[LocalizedDescription("DescriptionCharacterSetBom", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameCharacterSetBom")]
		[Category("HTTP")]
		public virtual string CharacterSetBom
		{
			get
			{
				return crawledPage.CharacterSetBom;
			}
		}

		[LocalizedDescription("DescriptionCharacterSetMeta", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameCharacterSetMeta")]
		[Category("HTML")]
		public virtual string CharacterSetMeta
		{
			get
			{
				// The meta charset comes from the page body, so it sits under HTML while the
				// header and BOM charsets sit under HTTP.
				return crawledPage.CharacterSetMeta;
			}
		}

		[LocalizedDescription("DescriptionHeaders", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameHeaders")]
		[Category("HTTP")]
		public virtual string Headers
		{
			get
			{
				return crawledPage.Headers;
			}
		}

		[LocalizedDescription("DescriptionLocationDecoded", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameLocationDecoded")]
		[Category("HTTP")]
		public virtual string LocationDecoded
		{
			get
			{
				return crawledPage.LocationDecoded;
			}
		}

		[LocalizedDescription("DescriptionTitle", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameTitle")]
		[Category("HTML")]
		public virtual string Title
		{ 
			get
			{ 
				return crawledPage.Title; 
			} 
		}

		[LocalizedDescription("DescriptionMetaDescription", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameMetaDescription")]
		[Category("HTML")]
		public virtual string MetaDescription
		{ 
			get 
			{ 
				return crawledPage.MetaDescription; 
			} 
		}

		[LocalizedDescription("DescriptionMetaRobots", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameMetaRobots")]
		[Category("HTML")]
		public virtual string MetaRobots 
		{ 
			get 
			{ 
				return crawledPage.MetaRobots; 
			} 
		}

		[LocalizedDescription("DescriptionMetaUARobots", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameMetaUARobots")]
		[Category("HTML")]
		public virtual string MetaUARobots 
		{ 
			get 
			{ 
				return crawledPage.MetaUARobots; 
			} 
		}

		[LocalizedDescription("DescriptionXRobotsTag", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameXRobotsTag")]
		[Category("HTTP")]
		public virtual string XRobotsTag 
		{ 
			get 
			{ 
				return crawledPage.XRobotsTag; 
			} 
		}

		[LocalizedDescription("DescriptionXRobotsUATag", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameXRobotsUATag")]
		[Category("HTTP")]
		public virtual string XRobotsUATag 
		{ 
			get 
			{ 
				return crawledPage.XRobotsUATag; 
			} 
		}

		[LocalizedDescription("DescriptionMetaKeywords", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameMetaKeywords")]
		[Category("HTML")]
		public virtual string MetaKeywords
		{ 
			get 
			{ 
				return crawledPage.MetaKeywords; 
			} 
		}

		[LocalizedDescription("DescriptionMetaRefresh", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameMetaRefresh")]
		[Category("HTML")]
		public virtual string MetaRefresh 
		{ 
			get 
			{ 
				return crawledPage.MetaRefresh; 
			} 
		}

		[LocalizedDescription("DescriptionFirstH1", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameFirstH1")]
		[Category("HTML")]
		public virtual string FirstH1 
		{ 
			get 
			{ 
				return crawledPage.FirstH1; 
			} 
		}

		[LocalizedDescription("DescriptionH1Nr", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameH1Nr")]
		[Category("HTML")]
		public virtual int? H1Nr 
		{ 
			get 
			{ 
				// When the record holds no count, the row is null rather than zero, so a missing
				// value stays distinct from a count of zero.
				return crawledPage.H1Nr; 
			} 
		}

		[LocalizedDescription("DescriptionCanonicalPathDecoded", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameCanonicalPathDecoded")]
		[Category("Index")]
		public virtual string CanonicalPathDecoded
		{ 
			get 
			{ 
				// The only row placed under the Index category.
				return crawledPage.CanonicalPathDecoded; 
			} 
		}

		[LocalizedDescription("DescriptionHttpCanonicalPathDecoded", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameHttpCanonicalPathDecoded")]
		[Category("HTTP")]
		public virtual string HttpCanonicalPathDecoded
		{ 
			get 
			{ 
				return crawledPage.HttpCanonicalPathDecoded; 
			} 
		}

		[LocalizedDescription("DescriptionReferrerPathDecoded", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameReferrerPathDecoded")]
		[Category("HTTP")]
		public virtual string ReferrerPathDecoded
		{ 
			get 
			{ 
				// The constructor and setter never allow a null page, so this check never returns
				// null.
				if(crawledPage == null)
					return null;
				// The row is named ReferrerPathDecoded, but it reads the record's
				// ReferrerUrlDecoded field.
				return crawledPage.ReferrerUrlDecoded;
			} 
		}

		[LocalizedDescription("DescriptionContentLength", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameContentLength")]
		[Category("HTTP")]
		public virtual long ContentLength 
		{ 
			get 
			{ 
				// ContentLength and Bytes come from separate fields, and this class does not
				// compare them or derive one from the other.
				return crawledPage.ContentLength; 
			} 
		}

		[LocalizedDescription("DescriptionTruncated", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameTruncated")]
		[Category("HTTP")]
		public virtual bool Truncated 
		{ 
			get 
			{ 
				return crawledPage.Truncated; 
			} 
		}

		[LocalizedDescription("DescriptionBytes", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameBytes")]
		[Category("HTTP")]
		public virtual int Bytes 
		{ 
			get 
			{ 
				return crawledPage.Bytes; 
			} 
		}

		[LocalizedDescription("DescriptionUrl", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameUrl")]
		[Category("HTTP")]
		public string Url
		{ 
			get 
			{ 
				// DefaultProperty("Url") on the class makes this the row the grid selects first
				// when the model is shown.
				return crawledPage.Url; 
			} 
		}

		/// <summary>
		/// Not virtual and without a category, unlike most properties here.
		/// </summary>
		[LocalizedDescription("DescriptionCanonicalUrl", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameCanonicalUrl")]
		public string CanonicalUrl
		{
			get
			{
				return crawledPage.CanonicalUrl;
			}
		}

		/// <summary>
		/// Read from FetchTimeMS, so the value is in milliseconds.
		/// </summary>
		[LocalizedDescription("DescriptionFetchTime", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameFetchTime")]
		[Category("Crawl")]
		public virtual long FetchTime 
		{ 
			get 
			{ 
				return crawledPage.FetchTimeMS; 
			} 
		}

		[LocalizedDescription("DescriptionFetchDate", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameFetchDate")]
		[Category("Crawl")]
		public virtual DateTime FetchDate
		{
			get
			{
				// The stored DateTime is returned without any time-zone conversion.
				return crawledPage.FetchDate;
			}
		}

		/// <summary>
		/// Read from TTFBms, so the value is in milliseconds.
		/// </summary>
		[LocalizedDescription("DescriptionTTFB", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameTTFB")]
		[Category("Crawl")]
		public virtual long TTFB 
		{ 
			get 
			{ 
				return crawledPage.TTFBms; 
			} 
		}

		[LocalizedDescription("DescriptionUriLeftPart", typeof(Spider.LocStrings))]
		[LocalizedDisplayName("DisplayNameUriLeftPart")]
		public virtual string UriLeftPart
		{ 
			get 
			{ 
				// Without a Category attribute, this row is listed in the grid's default group.
				return crawledPage.UriLeftPart; 
			} 
		}

		/// <summary>
		/// Null when the page's Index value is unset; the grid then shows an empty value.
		/// </summary>
		[LocalizedDescription("DescriptionIndex", typeof(Spider.LocStrings))]
		public virtual bool? Index 
		{ 
			get 
			{ 
				return crawledPage.Index; 
			} 
		}

		/// <summary>
		/// Follow, like Index, has only a description attribute, so the grid shows its plain
		/// property name as the row label.
		/// </summary>
		[LocalizedDescription("DescriptionFollow", typeof(Spider.LocStrings))]
		public virtual bool? Follow 
		{ 
			get
			{ 
				return crawledPage.Follow; 
			} 
		}
	}
}
