/*
 * Presents an image data URI as a CrawledPage, so it can be handled like a crawled image. The
 * constructor marks it as an OK image page with an empty Path and decodes its base64 payload. The
 * overrides then expose the URI itself as Url, no full Uri, and the decoded bytes.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public class DataUriDummyPage : CrawledPage
    {
        private string dataUri;
        private byte[] dataBytes;

        public DataUriDummyPage(string dataUri)
        {
            PageType = EnumPageType.Image;
            this.dataUri = dataUri;
            Path = string.Empty;
            StatusCode = HttpStatusCode.OK;

            // Only these six base64 image prefixes are decoded; for any other URI, dataBytes stays
            // null and Bytes is not set here.
            if (dataUri.StartsWith("data:image/bmp;base64,", StringComparison.InvariantCulture)
                || dataUri.StartsWith("data:image/gif;base64,", StringComparison.InvariantCulture)
                || dataUri.StartsWith("data:image/jpeg;base64,", StringComparison.InvariantCulture)
                || dataUri.StartsWith("data:image/png;base64,", StringComparison.InvariantCulture)
                || dataUri.StartsWith("data:image/tiff;base64,", StringComparison.InvariantCulture)
                || dataUri.StartsWith("data:image/webp;base64,", StringComparison.InvariantCulture))
            {
                try
                {
                    // The lazy type group stops at the first comma, so
                    // "data:image/png;base64,iVBO" yields "iVBO".
                    string base64Data = Regex.Match(this.dataUri, "data:image/(?<type>.+?),(?<data>.+)").Groups["data"].Value;
                    // Invalid base64 throws here, and the catch ignores it, leaving dataBytes
                    // null.
                    dataBytes = Convert.FromBase64String(base64Data);
                    Bytes = dataBytes.Length;
                }
                catch (Exception)
                {
                }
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
            // Null when the prefix did not match or decoding failed.
            return dataBytes;
        }
    }
}
