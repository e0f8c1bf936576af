/*
 * Normalizes addresses: builds a page key from a Uri and turns typed text into an absolute web
 * Uri, returning null for anything unusable.
 */
using System;

using BrameVel.Spider;

namespace BrameVel.WinFormGui.Helpers
{
    public static class UrlHelper
    {
        public static string GetPageKey(Uri uri)
        {
            return uri.GetLeftPart(UriPartial.Authority) + uri.PathAndQuery;
        }

        public static Uri GetUriFromAddressString(string address)
        {
            if (address != null)
                address = address.Trim();

            if (string.IsNullOrEmpty(address))
                return null;

            if (address.Equals("about:blank"))
                return null;

            //  attempt fix so that reading google works
            if (!address.StartsWith("http://") && !address.StartsWith("https://"))
                address = "http://" + address;

            try
            {
                var uri = new Uri(address);
                return AbsoluteLinkBuilder.GetAbsoluteUri(uri, address);
            }
            catch (UriFormatException)
            {
                // Only format errors become null; exceptions of any other type propagate to the
                // caller.
                return null;
            }
        }
    }
}
