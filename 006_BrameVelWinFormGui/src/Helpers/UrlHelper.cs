/*
 * Turns address text into a Uri and builds page keys from URIs.
 */
using System;

namespace BrameVel.WinFormGui.Helpers {
	public static class UrlHelper {

		public static string GetPageKey(Uri uri) {
			return uri.GetLeftPart(UriPartial.Authority) + uri.PathAndQuery;
		}

		public static Uri GetUriFromAddressString(string address) {
			if (address != null) {
				address = address.Trim();
			}

			if (string.IsNullOrEmpty(address))
				return null;

			if (address.Equals("about:blank"))
				return null;

			if (!(address.StartsWith("http://") || address.StartsWith("https://"))) {
				address = "http://" + address;
			}

			try {
				return new Uri(address);
			}
			catch (System.UriFormatException) {
				return null;
			}
		}
	}
}
