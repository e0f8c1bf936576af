/*
 * Reads the ASP.NET view state from a crawled page: the value of the element with id __VIEWSTATE,
 * its UTF-8 byte size and its Base64-decoded text. Parse is the only way to get an instance. It
 * returns a descriptor with Present false for non-page resources or pages without a parsed DOM.
 */
using System;
using System.Text;
using BrameVel.BL;
using HtmlAgilityPack;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;

namespace BrameVel.BL
{
    public class ViewStateDescriptor
    {

        public string Raw { get; set; }
        public string Decoded { get; set; }
        public int BytesNr { get; set; }
        public bool Truncated { get; set; }
        public bool Present { get; set; }

        private ViewStateDescriptor() { }

        public static ViewStateDescriptor Parse(PageHolder pageHolder)
        {
            ViewStateDescriptor descriptor = new ViewStateDescriptor();

            var page = pageHolder.Page;
            if (page == null || (page.PageType != EnumPageType.Page && page.PageType != EnumPageType.Unknown) || pageHolder.Dom == null)
            {
                return descriptor;
            }

            var dom = pageHolder.Dom;

            var vsInput = dom.DocumentNode.SelectSingleNode("//*[@id=\"__VIEWSTATE\"]");
            if (vsInput != null)
            {
                descriptor.Present = true;
                descriptor.Raw = vsInput.GetAttributeValue("value", string.Empty);
                // On a page stored truncated, the parsed attribute can come back empty. The value
                // is then recovered from the raw HTML by finding the literal id/value pattern and
                // taking the text up to the next double quote. If no quote follows, it takes the
                // rest of the HTML and marks the value as truncated.
                if (descriptor.Raw == string.Empty && page.Truncated)
                {
                    var htmlRaw = pageHolder.Html;

                    string vsString = "id=\"__VIEWSTATE\" value=\"";
                    int vsPos = htmlRaw.IndexOf(vsString, StringComparison.InvariantCultureIgnoreCase);
                    if (vsPos != -1)
                        vsPos += vsString.Length;
                    else
                        vsPos = htmlRaw.Length;
                    int vsEnd = htmlRaw.IndexOf('\"', vsPos);
                    string restored;
                    if (vsEnd == -1)
                    {
                        restored = htmlRaw.Substring(vsPos);
                        descriptor.Truncated = true;
                    }
                    else
                    {
                        restored = htmlRaw.Substring(vsPos, vsEnd - vsPos);
                    }
                    descriptor.Raw = restored;
                }

                var utf = Encoding.UTF8;
                descriptor.BytesNr = utf.GetByteCount(descriptor.Raw);

                // A cut value is not complete Base64, so decoding is skipped and Decoded stays
                // null; BytesNr is still set.
                if (!descriptor.Truncated)
                {
                    byte[] encoded = Convert.FromBase64String(descriptor.Raw);
                    descriptor.Decoded = utf.GetString(encoded);
                }
            }

            return descriptor;
        }
    }
}
