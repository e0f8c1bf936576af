/*
 * Describes one img element. It holds the attributes as written (src, alt, title, width, height),
 * the resolved URL and whether that URL is internal or an embedded data URI, and where the tag
 * appears in the source. ImgResource is assigned after construction, and the Img* and status
 * properties read through it. They all return null, and CanAttemptOptimization returns false,
 * until a resource is attached.
 */
using System;
using System.Globalization;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.Images;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Descriptors
{
	public class ImgDescriptor : ISourceCoordItem
	{
 
        #region Uri properties

        public string Src { get; set; }

        public string Alt { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Width and Height come from the tag's own attributes, while ImgWidth and ImgHeight come
        /// from the fetched resource; the two pairs can differ.
        /// </summary>
        public int? Width { get; set; }

        public int? Height { get; set; }

        public Uri Url { get; set; }

        public bool Internal { get; set; }

        public bool Embedded { get; set; }

        public string AbsoluteUrl
        {
            get
            {
                return ((Url != null) ? Url.ToString() : null);
            }
        }

        public string InternalPath
        {
            get
            {
                return ((Url != null) && Internal) ? System.Web.HttpUtility.UrlDecode(LinkHelper.GetUriPathAndQueryAndHashbangFragment(Url)) : null;
            }
        }

        public Uri SourceUrl { get; set; }
        public CrawledPage SourcePage { get; set; }

        public int ImgNr { get; set; }

        #endregion

        public int LineNumber  { get; set; }

        public int LinePosition { get; set; }

        public string TagName
        {
            get
            {
                return "img";
            }
        }

        #region ImageStuff

        public ImageResource ImgResource { get; set; }

        public int? ImgWidth
        {
            get
            {
                return ImgResource?.Width;
            }
        }

        public int? ImgHeight
        {
            get
            {
                return ImgResource?.Height;
            }
        }

        public int? ImgBytes
        {
            get
            {
                return ImgResource?.ImgBytes;
            }
        }

        public int? ImageStatusCodeInt
        {
            get
            {
                return ImgResource?.StatusCodeInt;
            }
        }

        public string ImageStatusCodeText
        {
            get
            {
                return ImgResource?.StatusCodeText;
            }
        }

        public System.Net.HttpStatusCode? ImageStatusCode
        {
            get
            {
                return ImgResource?.StatusCode;
            }
        }

        public string ContentType
        {
            get
            {
               return ImgResource?.ContentType;
            }
        }

		public bool CanAttemptOptimization
		{
			get
			{
                return ImgResource?.CanAttemptOptimization == true;
			}
		}
		#endregion


		public static ImgDescriptor  GetImgDescriptor(HtmlAgilityPack.HtmlNode node, CrawledPage page, Uri pageUri, bool multiSubDomainExploration, Uri baseUri)
        {
            if (node == null)
                throw new ArgumentNullException();

            string src = node.GetAttributeValue("src", null);
            if (src != null)
                src = HtmlDecoder.HtmlTextToUnicode(src.Trim());

            bool embedded = false;
            Uri uri = null;
            if (DataUri.IsDataUri(src))
            {
                // A data URI is marked embedded and gets no Url, so it is never fetched or counted
                // as a distinct source.
                uri = null;
                embedded = true;
            }
            else if (!string.IsNullOrWhiteSpace(src))
            {
                uri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, src);
            }
            bool internalUrl = (uri != null) ? LinkHelper.LinkedUriIsInternal(multiSubDomainExploration, pageUri, uri, true) : true;
            // Embedded images, and images with no resolvable src, always count as internal.
            if (embedded)
                internalUrl = true;


            string alt = node.GetAttributeValue("alt", null);
            if (alt != null)
                alt = HtmlDecoder.HtmlTextToUnicode(alt.Trim());

            string title = node.GetAttributeValue("title", null);
            if (title != null)
                title = HtmlDecoder.HtmlTextToUnicode(title.Trim());

            int? width = GetIntAttributeValue(node, "width");
            int? height = GetIntAttributeValue(node, "height");

            var descriptor = new ImgDescriptor(){Src = src, Url = uri, Internal = internalUrl, Embedded = embedded, 
                Alt = alt, Title = title, Width = width, Height = height, SourceUrl = pageUri,
                SourcePage = page,
                LineNumber = node.Line, LinePosition = node.LinePosition};
            return descriptor;
        }

        /// <summary>
        /// Returns null when the attribute is absent or is not a plain integer. Leading and
        /// trailing whitespace and a sign are accepted, so " 100" gives 100, while "100px" and
        /// "50%" give null.
        /// </summary>
        private static int? GetIntAttributeValue(HtmlAgilityPack.HtmlNode node, string name)
        {
            string val = node.GetAttributeValue(name, null);
            if (val == null)
                return null;

            int intVal;

            if (!int.TryParse(val, NumberStyles.Integer, CultureInfo.InvariantCulture, out intVal))
                return null;

            return (int?)intVal;
        }


  
    }
}
