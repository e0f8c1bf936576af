/*
 * Builds links to the product web site and its social page, with a localized variant only for an
 * Italian UI culture. Each page URL joins the site root, an optional /it segment and a page path.
 */
using System;
using System.Globalization;

namespace BrameVel.WinFormGui.Helpers
{
    public static class SiteURL
    {
        #region Site URL Construction
        private const string siteLeftPart = "https://www.product-site.example";

        public enum SitePage
        { HomePage, GettingStarted, Purchase };

        public static string GetPageUrl(SitePage sitePage)
        {
            string twoLetterISOLanguageName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            string pageUrl = string.Empty;

            // Only an Italian UI culture gets a language segment; e.g. Purchase under it-IT yields
            // root + /it/PurchaseWiz/GetLicence, and every other culture gets root +
            // /PurchaseWiz/GetLicence.
            if (twoLetterISOLanguageName == "it")
            {
                pageUrl = @"/it";
            }

            string rightPart;
            switch (sitePage)
            {
                case SitePage.HomePage:
                    rightPart = @"/";
                    break;
                case SitePage.GettingStarted:
                    rightPart = "/SEO-Software-Tutorial/Getting-Started";
                    break;
                case SitePage.Purchase:
                    rightPart = @"/PurchaseWiz/GetLicence";
                    break;
                default:
                    // Reached only when an integer outside the three declared pages is cast to
                    // SitePage.
                    throw new NotImplementedException();
            }

            string webSiteUrl = string.Format(CultureInfo.InvariantCulture,
                    "{0}{1}{2}", siteLeftPart, pageUrl, rightPart);

            return webSiteUrl;
        }

        /// <summary>
        /// Applies the same Italian check as GetPageUrl to choose between two fixed page addresses.
        /// </summary>
        public static string GetLocalizedFacebookPageUrl()
        {
            string twoLetterISOLanguageName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            if (twoLetterISOLanguageName == "it")
            {
                return "https://www.facebook.com/BrameVel.it/";
            }
            else
            {
                return "https://www.facebook.com/BrameVelStudio/";
            }            
        }
        #endregion
    }
}
