/*
 * Presents a data URI as a crawled page so that inline images can be audited like fetched
 * resources. It reports status OK, an empty path, the decoded byte count and the content type. It
 * has no full URI, and its content bytes are the decoded payload.
 */
using System;

using BrameVel.Spider.DB.Entities;

using HtmlAgilityPack;

namespace BrameVel.BL.Images
{
	public class DataUriDummyPage : CrawledPage
	{
		private string dataUri;
		private byte[] dataBytes;

		public DataUriDummyPage(string dataUri)
			: base()
		{
			PageType = EnumPageType.Image;
			this.dataUri = dataUri;

			Path = string.Empty;
			StatusCode = System.Net.HttpStatusCode.OK;

			var parsedDataUri = new DataUri(dataUri);
			if (parsedDataUri.IsValid)
			{
				parsedDataUri.Compute();
				dataBytes  = parsedDataUri.DataBytes;
				// When decoding failed or the image type is unsupported, Bytes is left unset and
				// GetContentBytes returns null.
				if (dataBytes != null)
				{
					Bytes = dataBytes.Length; 
				}
				ContentType = parsedDataUri.ContentType;
			}
		}

		public override string Url
		{
			get
			{
				return dataUri;
			}
		}

		public override Uri GetPageFullUri()
		{
			return null;
		}

		public override byte[] GetContentBytes()
		{
			return dataBytes;
		}
	}
}
