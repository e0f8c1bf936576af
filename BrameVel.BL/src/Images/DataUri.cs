/*
 * Parses a data URI's header into a media type and a content type at construction, and decodes its
 * payload only when Compute is called. A URI is valid only if it starts with "data:" (in any case)
 * and contains a comma. Compute handles only image types and fills DataBytes and SvgXml.
 * DataUriDummyPage calls it only for valid instances.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;

using BrameVel.Spider.DB;

namespace BrameVel.BL.Images
{
	public class DataUri
	{
		public string Url { get; private set; }
		public bool IsValid { get; private set; }
		public string MediaType { get; private set; }
		public string ContentType { get; private set; }
		/// <summary>
		/// The flag indicates whether the data is Base64 encoded.
		/// </summary>
		public bool IsBinary { get; private set; }
		public byte[] DataBytes { get; private set; }
		
		/// <summary>
		/// The image data decoded as a UTF-8 string.
		/// </summary>
		public string SvgXml { get; private set; }

		public DataUri(string url)
		{
			Url = url;

			if (url == null) return;

			string prefix = "data:";
			if (!url.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase)) return;

			// The first comma ends the header, so commas inside the data are kept as data.
			int coma = url.IndexOf(',');
			if (coma == -1) return;

			IsValid = true;

			string mediaTypeWithOptions = url.Substring(
				prefix.Length, coma - prefix.Length);

			// The base64 marker is matched case-sensitively and only at the end of the header. For
			// "data:image/png;base64,..." this gives MediaType "image/png" and IsBinary true.
			string base64 = ";base64";
			if (mediaTypeWithOptions.EndsWith(base64, StringComparison.InvariantCulture))
			{
				IsBinary = true;
				mediaTypeWithOptions = mediaTypeWithOptions
					.Substring(0, mediaTypeWithOptions.Length - base64.Length);
			}

			// An empty header, as in "data:,hi", defaults to plain US-ASCII text.
			if (string.IsNullOrEmpty(mediaTypeWithOptions))
			{
				mediaTypeWithOptions = "text/plain;charset=US-ASCII";
			}

			MediaType = mediaTypeWithOptions;

			// Parameters are dropped from the content type: "image/svg+xml;charset=utf-8" gives
			// "image/svg+xml".
			int sep = mediaTypeWithOptions.IndexOf(';');
			var type = sep == -1 ? mediaTypeWithOptions : mediaTypeWithOptions.Substring(0, sep);

			ContentType = type;
		}

		public static bool IsDataUri(string url)
		{
			return url != null && url.StartsWith("data:", StringComparison.InvariantCultureIgnoreCase);
		}

		public void Compute()
		{
			string url = this.Url;
			
			// Unlike the constructor, these prefix checks are case-sensitive and list fixed image
			// types. Any other URI leaves DataBytes and SvgXml null. SvgXml is also set for base64
			// raster images, as their bytes read as UTF-8 text.
			if (url.StartsWith("data:image/gif;base64,", StringComparison.InvariantCulture) ||
				url.StartsWith("data:image/bmp;base64,", StringComparison.InvariantCulture) ||
				url.StartsWith("data:image/jpeg;base64,", StringComparison.InvariantCulture) ||
				url.StartsWith("data:image/png;base64,", StringComparison.InvariantCulture) ||
				url.StartsWith("data:image/svg+xml;base64,", StringComparison.InvariantCulture) ||
				(IsBinary && url.StartsWith("data:image/svg+xml;", StringComparison.InvariantCulture)) ||
				url.StartsWith("data:image/tiff;base64,", StringComparison.InvariantCulture) ||
				url.StartsWith("data:image/webp;base64,", StringComparison.InvariantCulture))
			{
				try
				{
					// The lazy type group stops at the first comma, and the data group takes
					// everything after it.
					Match m = Regex.Match(url, @"data:image/(?<type>.+?),(?<data>.+)");
					var base64 = m.Groups["data"].Value;
					this.DataBytes = Convert.FromBase64String(base64);
					this.SvgXml = EncodingHelper.StringFromBytes(DataBytes, "UTF-8");
				}
				catch (Exception)
				{
					// eat it
				}
			}
			else if (url.StartsWith("data:image/svg+xml", StringComparison.InvariantCulture))
			{
				// URL encoded SVG XML
				try
				{
					Match m = Regex.Match(url, @"data:image/(?<type>.+?),(?<data>.+)");
					var svgXml = m.Groups["data"].Value;
					var svgXmlString = Uri.UnescapeDataString(svgXml);
					this.SvgXml = svgXmlString;
					this.DataBytes = EncodingHelper.BytesArrayFromString(svgXmlString, "UTF-8");
				}
				catch (Exception)
				{
					// eat it
				}
			}
		}
	}
}
