using System;

namespace BrameVel.WinFormGui.Helpers
{
	public static class UrlHelper
	{
		/// <summary>
		/// Creates an url without the fragment
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public static string GetPageKey(Uri uri)
		{
			return uri.GetLeftPart(UriPartial.Authority) + uri.PathAndQuery;
		}

		/// <summary>
		/// Converts an string into a URI object, and optionally adds a default
		/// prefix like "http://" or "https://".
		/// </summary>
		/// <param name="address"></param>
		/// <returns>an Uri object, or Null if it cannot be converted.</returns>
		public static Uri GetUriFromAddressString(string address)
		{
			//  you probably don't need this line if you "Trim" it before calling.
			if (address != null)
				address = address.Trim();

			// let's start with a series of tests which can't be correct
			if (string.IsNullOrEmpty(address))
			{
				return null;
			}
			// "about:blank" means there is no page, so it is treated like an empty address.
			if (address.Equals("about:blank"))
			{
				return null;
			}
			// Add "http://" prefix if neither "http://" nor "https://" is present
			if (!address.StartsWith("http://") && !address.StartsWith("https://"))
			{
				address = "http://" + address;
			}
			// now ... convert it into a URI object
			try
			{
				// Malformed input yields null instead of an exception.
				return new Uri(address);
			}
			catch (UriFormatException)
			{
				return null;
			}
		}
	}
}
