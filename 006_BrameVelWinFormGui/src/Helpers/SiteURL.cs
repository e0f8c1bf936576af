/*
 * Builds links to pages of the product web site, inserting an "/it" segment only when the current
 * UI language is Italian.
 */
using System;
using System.Globalization;

namespace BrameVel.WinFormGui.Helpers
{
	public static class SiteURL
	{
		const string siteLeftPart = "http://product-site.example";

		public enum SitePage
		{
			HomePage = 0,
			GettingStarted = 1,
			Purchase = 2,
		}

		public static string GetPageUrl(SitePage sitePage)
		{
			string languageCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			string languagePart = string.Empty;
			if (languageCode == "it")
			{
				languagePart = "/it";
			}

			string pagePart;
			switch (sitePage)
			{
				case SitePage.HomePage:
					pagePart = "/";
					break;
				case SitePage.GettingStarted:
					pagePart = "/SEO-Software-Tutorial/Getting-Started";
					break;
				case SitePage.Purchase:
					pagePart = "/PurchaseWiz/GetLicence";
					break;
				default:
					throw new ArgumentOutOfRangeException("sitePage");
			}

			// Example: an Italian UI with Purchase gives the site root followed by
			// "/it/PurchaseWiz/GetLicence"; any other language leaves out "/it". An undefined
			// SitePage value throws before this line is reached.
			string url = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", siteLeftPart, languagePart, pagePart);
			return url;
		}
	}
}
