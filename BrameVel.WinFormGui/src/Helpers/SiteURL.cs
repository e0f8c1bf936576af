/*
 * Builds links to the product website and the social page, choosing the Italian variant when the
 * current UI culture's language is Italian.
 */
using System;
using System.Globalization;

namespace BrameVel.WinFormGui.Helpers
{
    public static class SiteURL
    {
        public enum SitePage
        {
            HomePage,
            GettingStarted,
            Purchase
        }

        /// <summary>
        /// Base without a trailing slash; every path part below starts with one.
        /// </summary>
        const string siteLeftPart = "https://www.crawlerdesk.example";

        public static string GetPageUrl(SitePage sitePage)
        {
            // Only the two-letter code is compared, so "it-IT" and "it-CH" both get the "/it"
            // segment.
            string lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            string pathPosix = string.Empty;
            if (lang == "it")
                pathPosix = "/it";

            string pathMiddle;
            switch (sitePage)
            {
                case SitePage.HomePage:
                    pathMiddle = "/";
                    break;
                case SitePage.GettingStarted:
                    pathMiddle = "/SEO-Software-Tutorial/Getting-Started";
                    break;
                case SitePage.Purchase:
                    pathMiddle = "/PurchaseWiz/GetLicence";
                    break;
                // A SitePage value without a case here makes the method throw.
                default:
                    throw new NotImplementedException();
            }

            // Purchase under an Italian culture gives siteLeftPart + "/it/PurchaseWiz/GetLicence";
            // HomePage under English gives siteLeftPart + "/".
            string url = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", siteLeftPart, pathPosix, pathMiddle);
            return url;
        }

        public static string GetLocalizedFacebookPageUrl()
        {
            // Same language test as GetPageUrl; every other language gets the default page.
            string lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            if (lang == "it")
                return "https://www.facebook.com/CrawlerDeskApp.it/";
            else
                return "https://www.facebook.com/CrawlerDeskApp/";
        }

    }
}
