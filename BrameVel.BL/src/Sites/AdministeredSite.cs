/*
 * Represents a website the user has proved control of, keyed by its base URL, and builds
 * dictionaries of such sites from three sources: the Google Search Console list, the Bing
 * webmaster API list, or a signature file fetched from the site itself. Each source reduces site
 * URLs to scheme, host and port and stamps every entry with the caller's time and the method used.
 * A check code is computed once at construction. MergeUpdatedList folds such a dictionary into an
 * existing list, and Equals identifies a site by its case-insensitive base URL.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.Helper;
using System.Xml;
using System.Net;
using BrameVel.Spider;
using System.Linq;
using System.ServiceModel;
using BrameVel.BL.GWT;
using BrameVel.BL.BWT;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Globalization;

namespace BrameVel.BL.Sites
{
    public class AdministeredSite : INotifyPropertyChanged, ICheckCodeManager, IExpirationManager 
    {
        /// <summary>
        /// Computed once for the type from the Notes property expression and reused by the Notes
        /// setter for every change notification.
        /// </summary>
        private static readonly string notesPropertyName = InitNotesPropertyName();
        public const string siteAdmFileName = "BrameVel.SiteAdm.xml";
        
        string notes;
        
        static string InitNotesPropertyName()
        {
            AdministeredSite vseoSite = null; ;
            return ObjectTrait.ExtractPropertyName(vseoSite, () => vseoSite.Notes);
        }

        #region properties

        #region ICheckCodeManager stuff
        /// <summary>
        /// Only the date part of LastVerified, in yyyy-MM-dd form, takes part, so two verifications
        /// of the same URL on the same day supply identical values.
        /// </summary>
        public string[] FieldsToCreateCheckCode
        {
            get
            {
                return new string[] { BaseUrl, LastVerified.ToString("yyyy-MM-dd") };
            }
        }
        #endregion ICheckCodeManager stuff

        public string BaseUrl { get; set; }
        public DateTime LastVerified { get; set; }
        public VerifiedWith LastVerifiedWith { get; set; }

        public string CheckCode { get; set; }

        #region IExpirationManager stuff
        /// <summary>
        /// One calendar month after LastVerified. AddMonths clamps to the end of a shorter month,
        /// so a verification on the 31st can expire on the 30th or earlier.
        /// </summary>
        public DateTime Expire
        {
            get { return this.LastVerified.AddMonths(1); }
        }
        #endregion  IExpirationManager stuff

        public string Notes 
        {
            get { return notes; }
            set
            {
                notes = value;
                OnPropertyChanged(new PropertyChangedEventArgs(notesPropertyName));
            }
        }

        /// <summary>
        /// Evaluated again on every read; it is not a stored value.
        /// </summary>
        public DateTime Now
        {
            get { return DateTime.Now; }
        }

        #endregion properties

        public AdministeredSite()
        { }

        public AdministeredSite(string baseUrl, DateTime lastVerified, VerifiedWith verifiedWith)
        {
            this.BaseUrl = baseUrl;
            this.LastVerified = lastVerified;
            this.LastVerifiedWith = verifiedWith;

            // Must run after BaseUrl and LastVerified are set, because those supply the check-code
            // fields. Later changes to either property do not recompute CheckCode.
            this.CheckCode = CheckCodeManagerTrait.CreateCheckCode(this);

        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, args);
            }
        }
        #endregion


        #region fetch all types
        /// <summary>
        /// Any failure while listing verified sites is rethrown as an ApplicationException whose
        /// message names the Google service and appends the original message. Every entry gets now
        /// as LastVerified and GWT as its method.
        /// </summary>
        public static async System.Threading.Tasks.Task<Dictionary<Uri, AdministeredSite>> FindAdministeredSites(GCredentials credentials, DateTime now, IWebProxy proxy)
        {

            // extract domain from site pathes
            Dictionary<Uri, AdministeredSite> dic = new Dictionary<Uri, AdministeredSite>();
            List<GSite> gSites;
            try
            {
                gSites = await GSite.GetVerifiedSites(credentials, proxy);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteGwtServiceName) + Environment.NewLine + Environment.NewLine + ex.Message);
            }

            foreach (GSite gsite in gSites)
            {
                Uri url = gsite.Url;
                if (url == null)
                    continue;
                List<Uri> baseUrls = new List<Uri>();

                // A domain property carries the domain in AbsolutePath. It expands to four base
                // URLs, covering http and https, each with and without a www prefix.
                if (url.Scheme == "sc-domain")
                {
                    // Domain Properties verification
                    string domain = url.AbsolutePath;
                    baseUrls.Add(new Uri("http://" + domain));
                    baseUrls.Add(new Uri("http://www." + domain));
                    baseUrls.Add(new Uri("https://" + domain));
                    baseUrls.Add(new Uri("https://www." + domain));
                }
                else
                {
                    // Any other property is reduced to its scheme, host and port, dropping the
                    // path, so several URL-prefix properties on one host become one entry.
                    string authority = url.GetLeftPart(UriPartial.Authority);
                    if (string.IsNullOrEmpty(authority))
                    {
                        continue;
                    }

                    Uri baseUrl = new Uri(authority);
                    baseUrls.Add(baseUrl);
                }

                foreach (Uri baseUrl in baseUrls)
                {
                    // The first property that yields a base URL wins, and later duplicates are
                    // ignored.
                    if (!dic.ContainsKey(baseUrl))
                    {
                        var site = new AdministeredSite(baseUrl.ToString(), now, VerifiedWith.GWT);
                        dic[baseUrl] = site;
                    }
                }
            }

            return dic;
        }

        public static Dictionary<Uri, AdministeredSite> FindAdministeredSites(string bingApiKey, DateTime now, ConfigObjects.ProxySettings proxySettings)
        {
            // extract domain from site pathes
            Dictionary<Uri, AdministeredSite> dic = new Dictionary<Uri, AdministeredSite>();
            IEnumerable<WebmasterApi.Site> bwtVerifiedSites;
            // Only FaultException, ProtocolException and EndpointNotFoundException are rethrown as
            // an ApplicationException with a hint about the API key; other exceptions propagate
            // unchanged.
            try
            {
                var ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
                try
                {
                    // The UI culture is switched to en-US only for creating the client and calling
                    // it, and the finally block restores the caller's culture even when the call
                    // throws.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                    WebmasterApi.WebmasterApiClient api = ApiHelper.GetApi(bingApiKey, proxySettings);
                    // GetUserSites is called here, inside the culture switch. The filter for
                    // verified sites and the sort by Url are deferred and run in the loop below.
                    bwtVerifiedSites = from s in api.GetUserSites()
                                 where s.IsVerified == true
                                 orderby s.Url
                                 select s;


                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                }

            }
           
            catch (FaultException<WebmasterApi.ApiFault> f)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) +
                    Environment.NewLine + f.Message +
                    Environment.NewLine + Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
            }
            catch (System.ServiceModel.ProtocolException f)
            {
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) +
                    Environment.NewLine + f.Message +
                    Environment.NewLine + Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
            }
            catch (EndpointNotFoundException ex)
            {
                    throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) +
                    Environment.NewLine + ex.Message + Environment.NewLine + (ex.InnerException?.Message ??
                    string.Empty) + Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
            }
            // Because the sites are sorted by Url, the first entry for a given scheme, host and
            // port is the one kept.
            foreach (var bwtSite in bwtVerifiedSites)
            {
                Uri url = new Uri(bwtSite.Url);
                Uri baseUrl = new Uri(url.GetLeftPart(UriPartial.Authority));
                if (!dic.ContainsKey(baseUrl))
                {
                    var site = new AdministeredSite(baseUrl.ToString(), now, VerifiedWith.BWT);
                    dic[baseUrl] = site;
                }
            }
            return dic;
        }
        #endregion fetch all types

        #region CustomValidation
        /// <summary>
        /// Works from any URL on the site: the file BrameVel.SiteAdm.xml is read from the root of
        /// its scheme, host and port. The method either returns one VSS entry or throws, so it
        /// never returns an empty dictionary.
        /// </summary>
        public static Dictionary<Uri, AdministeredSite> CustomValidation(Uri custUri, CredentialCache credentialCache, IWebProxy proxy, string hardwareSignature, DateTime now)
        {
            Dictionary<Uri, AdministeredSite> dic = new Dictionary<Uri, AdministeredSite>();

            // compile custom file path (url)
            string custPathStr = custUri.GetLeftPart(UriPartial.Authority) + '/';
            Uri baseUrl = new Uri(custPathStr);

            string sAD_Path = custPathStr + siteAdmFileName;
            Uri sAD_Url = new Uri(sAD_Path);
            var sAD_List = FetchSiteAdmList(sAD_Url, credentialCache, proxy);
            // The signature must equal a listed entry exactly, with case-sensitive string
            // equality.
            if (sAD_List.Find(x => x == hardwareSignature) != null)
            {
                var site = new AdministeredSite(custPathStr, now, VerifiedWith.VSS);
                dic[baseUrl] = site;
            }
            else
            {
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssNoHS, sAD_Url, hardwareSignature));
            }
            return dic;
        }

        /// <summary>
        /// Checks run in a fixed order, and each failure throws an ApplicationException with its
        /// own message: not-found status, then any other non-OK status, then an empty body, then
        /// XML that fails to parse.
        /// </summary>
        static List<string> FetchSiteAdmList(Uri siteVerifierUri, CredentialCache credentialCache, IWebProxy proxy)
        {
            SiteVerifierFetcher fetcher = new SiteVerifierFetcher();
            fetcher.GetUrlContent(siteVerifierUri, credentialCache, proxy);
            if (HttpFetcher.IsNotFoundResponse(fetcher.StatusCode))
            {
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssNoVerificationFileFound, siteVerifierUri));
            }
            if (!HttpFetcher.IsOKLikeResponse(fetcher.StatusCode))
            {
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssUnexpectedResponseCode, siteVerifierUri, fetcher.StatusCode));
            }
            if (string.IsNullOrEmpty(fetcher.XmlContent))
            {
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssEmptyResponse, siteVerifierUri));
            }
            XmlDocument xmlDoc;
            try
            {
                xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(fetcher.XmlContent);
            }
            catch (Exception e)
            {
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssInvalidXml, siteVerifierUri, e.Message));
            }

            List<string> result = new List<string>();
            // Only signature elements directly under a root named HwSignatures count. Any other
            // root gives an empty list, which the caller reports as a missing signature.
            XmlNodeList itemNodeList = xmlDoc.SelectNodes("/HwSignatures/signature");

            if (itemNodeList != null)
            {
                foreach (XmlNode itemNode in itemNodeList)
                {
                    XmlElement item = (XmlElement)itemNode;
                    result.Add(item.InnerText);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the file content that FetchSiteAdmList reads, holding a single signature. The
        /// signature is inserted into the markup as it is, so XML special characters in it make
        /// LoadXml throw.
        /// </summary>
        public static XmlDocument GetSiteAdmXml(string hardwareSignature)
        {
            string xmlPattern = @"<?xml version=""1.0""?><HwSignatures><signature>{0}</signature></HwSignatures>";
            string xml = string.Format(CultureInfo.InvariantCulture, xmlPattern, hardwareSignature);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            return xmlDoc;
        }
        #endregion CustomValidation

        /// <summary>
        /// Updates are sorted by BaseUrl in descending order and each is inserted at index 0, so
        /// they end up at the front in ascending order, followed by the remaining originals in
        /// their previous order. Updates B, C and A are processed as C, B, A and yield A, B, C.
        /// Each update replaces the original whose BaseUrl string matches exactly.
        /// </summary>
        public static void MergeUpdatedList(IList<AdministeredSite> originalAdmSites, Dictionary<Uri, AdministeredSite> dicUpdates)
        {
            var sortedUpdate = new List<AdministeredSite>();
            sortedUpdate.AddRange(dicUpdates.Values);
            sortedUpdate.Sort((x, y) => -(x.BaseUrl.CompareTo(y.BaseUrl)));
            foreach (var update in sortedUpdate)
            {
                var orgFound = originalAdmSites.FirstOrDefault(x => x.BaseUrl == update.BaseUrl);
                if (orgFound != null)
                {
                    originalAdmSites.Remove(orgFound);
                }
                originalAdmSites.Insert(0, update);
            }
        }

        #region overrides

        /// <summary>
        /// Two sites are equal when their base URLs match ignoring case, or when both base URLs are
        /// null.
        /// </summary>
        public override bool Equals(object obj)
        {
            AdministeredSite other = obj as AdministeredSite;
            if (other == null)
            {
                return false;
            }

            if (this.BaseUrl == null && other.BaseUrl == null)
            {
                return true;
            }

            if (this.BaseUrl == null || other.BaseUrl == null)
            {
                return false;
            }


            return string.Compare(this.BaseUrl, other.BaseUrl, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        public override int GetHashCode()
        {
            if (BaseUrl != null)
            {
                return StringComparer.InvariantCultureIgnoreCase.GetHashCode(BaseUrl);
            }
            return 0;
        }
        #endregion overrides
    }
}
