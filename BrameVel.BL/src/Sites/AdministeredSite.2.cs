/*
 * Keeps track of which web sites the user administers and when that was last confirmed, building
 * the list from the Google or Bing webmaster service or from a signature file hosted on the site
 * itself. Each lookup cuts site URLs down to scheme plus authority and creates one
 * AdministeredSite per distinct root. Each site is stamped with the caller's time and the
 * verification source, and the results come back keyed by Uri. MergeUpdatedList then folds such a
 * result into an existing list. The three-argument constructor computes a check code from the base
 * URL and the verification day, and Expire falls one month after that day. Equality and hashing
 * compare BaseUrl without regard to case.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.Explore;
using BrameVel.BL.GWT;
using BrameVel.BL.WebmasterApi;
using BrameVel.Spider;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Sites
{
  /// <summary>
  /// Represents a site that is administered by a webmaster
  /// </summary>
  public class AdministeredSite : INotifyPropertyChanged, ICheckCodeManager, IExpirationManager
  {
    public const string siteAdmFileName = "BrameVel.SiteAdm.xml";

    /// <summary>
    /// Returns the base URL and LastVerified formatted as yyyy-MM-dd. The time of day is dropped,
    /// so two verifications on the same day give identical values.
    /// </summary>
    public string[] FieldsToCreateCheckCode
    {
      get
      {
        return new string[] { BaseUrl, LastVerified.ToString("yyyy-MM-dd") };
      }
    }

    #region Serializable Properties

    public string BaseUrl { get; set; }

    public DateTime LastVerified { get; set; }

    public VerifiedWith LastVerifiedWith { get; set; }

    public string CheckCode { get; set; }

    #endregion

    #region Other properties

    /// <summary>
    /// One calendar month after LastVerified. AddMonths clamps to the end of the month, so 31
    /// January gives 28 or 29 February.
    /// </summary>
    public DateTime Expire
    {
      get
      {
        return LastVerified.AddMonths(1);
      }
    }

    public string Notes
    {
      get
      {
        return notes;
      }
      set
      {
        notes = value;
        // Raises PropertyChanged on every set, even when the new value equals the old one.
        OnPropertyChanged(new PropertyChangedEventArgs(notesPropertyName));
      }
    }

    /// <summary>
    /// Reads the local clock again on each access, so two reads can differ.
    /// </summary>
    public DateTime Now
    {
      get
      {
        return DateTime.Now;
      }
    }

    #endregion

    /// <summary>
    /// Leaves every property at its default, including a null CheckCode and DateTime.MinValue for
    /// LastVerified.
    /// </summary>
    public AdministeredSite() { }

    public AdministeredSite(string baseUrl, DateTime lastVerified, VerifiedWith verifiedWith)
    {
      BaseUrl = baseUrl;
      LastVerified = lastVerified;
      LastVerifiedWith = verifiedWith;
      
      // CheckCode is created only after BaseUrl, LastVerified and LastVerifiedWith are assigned.
      CheckCode = CheckCodeManagerTrait.CreateCheckCode(this);
    }

    #region INotifyPropertyChanged Members and Notes property

    private string notes;

    /// <summary>
    /// Computed once for the type during static initialization and reused by every Notes setter.
    /// </summary>
    private static readonly string notesPropertyName = InitNotesPropertyName();

    private static string InitNotesPropertyName()
    {
      AdministeredSite ads = null;
      string propertyName = ObjectTrait.ExtractPropertyName<string>(ads, () => ads.Notes);
      return propertyName;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
    {
      // Does nothing when no handler is subscribed.
      if (PropertyChanged != null)
        PropertyChanged(this, args);
    }
    #endregion

    #region FindAdministeredSites for GWT (Google Webmaster Tools)

    /// <summary>
    /// Asks the Google service for verified sites and returns one entry per distinct
    /// scheme-and-authority root. Any exception from the fetch is rethrown as an
    /// ApplicationException. Its text joins a localized service error, a blank line and the
    /// original message, and the original exception is not attached as inner.
    /// </summary>
    public static Dictionary<Uri, AdministeredSite> FindAdministeredSites(GCredentials credentials, DateTime now, IWebProxy proxy)
    {
      Dictionary<Uri, AdministeredSite> dicAdmSites = new Dictionary<Uri, AdministeredSite>();

      List<GSite> gSites;
      try
      {
        gSites = GSite.GetVerifiedSites(credentials, proxy);
      }
      catch (Exception e)
      {
        throw new ApplicationException(
          string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteGwtServiceName) + Environment.NewLine + Environment.NewLine + e.Message);
      }

      foreach (GSite gSite in gSites)
      {
        // normalize the URL for storing and finding inside dictionary
        Uri absuri = gSite.Url;
        // Sites with a null Url, or whose authority part comes out empty, are skipped without
        // error.
        if (absuri != null)
        {
          string root = absuri.GetLeftPart(UriPartial.Authority);
          if (!string.IsNullOrEmpty(root))
          {
            Uri theUri = new Uri(root);
            // Several verified paths on the same host collapse into the first entry created for
            // that root.
            if (!dicAdmSites.ContainsKey(theUri))
            {
              AdministeredSite admSite = new AdministeredSite(theUri.ToString(), now, VerifiedWith.GWT);
              dicAdmSites[theUri] = admSite;
            }
          }
        }
      }

      return dicAdmSites;
    }
    #endregion

    #region FindAdministeredSites for BWT (Bing Webmaster Tools)

    /// <summary>
    /// Asks the Bing service for the user's sites and keeps only the verified ones, one per root as
    /// in the Google overload. Exceptions other than the three caught below propagate unchanged.
    /// </summary>
    public static Dictionary<Uri, AdministeredSite> FindAdministeredSites(string bingApiKey, DateTime now, ProxySettings proxySettings)
    {
      Dictionary<Uri, AdministeredSite> dicAdmSites = new Dictionary<Uri, AdministeredSite>();

      IEnumerable<Site> sites;
      try
      {
        // NOTE: BWT does not support UTF-8, so use english instead
        CultureInfo saveCulture = CultureInfo.CurrentUICulture;
        try 
        {
          // The en-US UI culture applies only to the current thread and is restored in the finally
          // block even when the service call throws.
          Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
          WebmasterApiClient api = BWT.ApiHelper.GetApi(bingApiKey, proxySettings);
          // GetUserSites runs here, but Where and OrderBy are deferred. They run at the foreach
          // below, after the culture is restored and outside these catch blocks.
          sites = api.GetUserSites().Where(x => x.IsVerified).OrderBy(x => x.Url);
        }
        finally
        {
          Thread.CurrentThread.CurrentUICulture = saveCulture;
        }
      }
      catch (FaultException<ApiFault> e1)
      {
        throw new ApplicationException(
          string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + 
          Environment.NewLine + e1.Message +
          Environment.NewLine + Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
      }
      catch (ProtocolException e2)
      {
        throw new ApplicationException(
          string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + 
          Environment.NewLine + e2.Message +
          Environment.NewLine +  Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect);
      }
      catch (EndpointNotFoundException e3)
      {
        // Unlike the other two handlers, this one also appends the inner exception's message when
        // there is one.
        string message =
          string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + Environment.NewLine + e3.Message + Environment.NewLine + (e3.InnerException != null ? e3.InnerException.Message : string.Empty) +
          Environment.NewLine + BLStrings.AdmSiteEnsureKeyIsCorrect;

        throw new ApplicationException(message);
      }

      foreach (Site site in sites)
      {
        // new Uri throws UriFormatException for a relative or malformed site URL, and that
        // exception is not converted.
        Uri thisSiteUri = new Uri(site.Url);
        Uri theUri = new Uri(thisSiteUri.GetLeftPart(UriPartial.Authority));
        if (!dicAdmSites.ContainsKey(theUri))
        {
          AdministeredSite admSite = new AdministeredSite(theUri.ToString(), now, VerifiedWith.BWT);
          dicAdmSites[theUri] = admSite;
        }
      }

      return dicAdmSites;
    }
    #endregion

    #region CustomValidation

    public static Dictionary<Uri, AdministeredSite> CustomValidation(Uri custUri, CredentialCache credentialCache, IWebProxy proxy, string hardwareSignature, DateTime now)
    {
      Dictionary<Uri, AdministeredSite> dicAdmSites = new Dictionary<Uri, AdministeredSite>();

      string customSiteRoot = custUri.GetLeftPart(UriPartial.Authority) + "/";
      Uri theUri = new Uri(customSiteRoot);
      string customSiteAdmRoot = customSiteRoot + siteAdmFileName;
      Uri siteAdmUri = new Uri(customSiteAdmRoot);

      List<string> lstSAs = FetchSiteAdmList(siteAdmUri, credentialCache, proxy);

      // Check if it contains our unique hardware signature
      string hSig = lstSAs.Find(x => x == hardwareSignature);
      if (hSig != null)
      {
        // BaseUrl keeps the trailing slash, matching the Uri.ToString form used by the other
        // lookups.
        AdministeredSite admSite = new AdministeredSite(customSiteRoot, now, VerifiedWith.VSS);
        dicAdmSites[theUri] = admSite;
      }
      else
      {
        throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssNoHS, siteAdmUri, hardwareSignature));
      }

      return dicAdmSites;
    }

    /// <summary>
    /// Checks the response in this order: not-found status, any other non-OK status, empty body,
    /// then unparsable XML. Each failure throws an ApplicationException naming the URL.
    /// </summary>
    private static List<string> FetchSiteAdmList(Uri siteVerifierUri, CredentialCache credentialCache, IWebProxy proxy)
    {
      // Retrieve contents from siteVerifier
      SiteVerifierFetcher svf = new SiteVerifierFetcher();
      
      svf.GetUrlContent(siteVerifierUri, credentialCache, proxy);
      if (HttpFetcher.IsNotFoundResponse(svf.StatusCode))
        throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssNoVerificationFileFound, siteVerifierUri));

      if (!HttpFetcher.IsOKLikeResponse(svf.StatusCode))
        throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssUnexpectedResponseCode, siteVerifierUri, svf.StatusCode));

      if (string.IsNullOrEmpty(svf.XmlContent))
        throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssEmptyResponse, siteVerifierUri));

      XmlDocument doc;
      // Parse response into XML List
      try
      {
        doc = new XmlDocument();
        // With no resolver, loading the downloaded text does not fetch external DTDs or entities
        // referenced by the document.
        doc.XmlResolver = null;
        doc.LoadXml(svf.XmlContent);
      }
      catch (Exception e)
      {
        throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, BLStrings.AdmSitesVssInvalidXml, siteVerifierUri, e.Message));
      }

      List<string> lstHWSigns = new List<string>();
      // Iterate through all handware signatures
      var signs = doc.SelectNodes("/HwSignatures/signature");
      if (signs != null)
      {
        foreach (XmlElement sign in signs)
        {
          lstHWSigns.Add(sign.InnerText);
        }
      }

      return lstHWSigns;
    }

    #endregion

    /// <summary>
    /// Builds the file that FetchSiteAdmList reads, holding a single signature. The value is
    /// inserted unescaped, so a signature containing &lt; or &amp; makes LoadXml throw an
    /// XmlException.
    /// </summary>
    public static XmlDocument GetSiteAdmXml(string hardwareSignature)
    {
      string xmlPattern =
@"<?xml version=""1.0""?>
<HwSignatures>
  <signature>{0}</signature>
</HwSignatures>";

      string xmlText = string.Format(CultureInfo.InvariantCulture, xmlPattern, hardwareSignature);
            
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xmlText);

      return doc;
    }

    /// <summary>
    /// Sorts the updates by BaseUrl in descending order and inserts each one at index 0, so they
    /// end up at the front in ascending order. For example, updates b and a are inserted as b then
    /// a, giving [a, b, ...]. The first original with the same BaseUrl is removed; that match is
    /// exact and case-sensitive, unlike Equals.
    /// </summary>
    public static void MergeUpdatedList(IList<AdministeredSite> originalAdmSites, Dictionary<Uri, AdministeredSite> dicUpdates)
    {
      List<AdministeredSite> lstUpdates = new List<AdministeredSite>();
      lstUpdates.AddRange(dicUpdates.Values);
      lstUpdates.Sort((x, y) => -x.BaseUrl.CompareTo(y.BaseUrl));
      foreach (AdministeredSite updated in lstUpdates)
      {
        AdministeredSite matched = originalAdmSites.FirstOrDefault(x => x.BaseUrl == updated.BaseUrl);
        if (matched != null)
          originalAdmSites.Remove(matched);
        originalAdmSites.Insert(0, updated);
      }
    }


    #region Equals and GetHashCode
    /// <summary>
    /// Compares BaseUrl ignoring case under the invariant culture, and treats two null BaseUrls as
    /// equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      AdministeredSite adm2 = obj as AdministeredSite;
      if (adm2 == null)
        return false;

      if(BaseUrl == null && adm2.BaseUrl == null)
        return true;

      if (BaseUrl == null || adm2.BaseUrl == null)
        return false;

      return string.Compare(BaseUrl, adm2.BaseUrl, StringComparison.InvariantCultureIgnoreCase) == 0;
    }
    /// <summary>
    /// Uses the same case-insensitive comparer as Equals, so equal sites hash alike; a null BaseUrl
    /// hashes to 0.
    /// </summary>
    public override int GetHashCode()
    {
      if (BaseUrl != null)
        return StringComparer.InvariantCultureIgnoreCase.GetHashCode(BaseUrl);
      else
        return 0;
    }
    #endregion
  }

  /// <summary>
  /// Builds the BLStrings resource key from the enum name; for example, VerifiedWith.GWT looks up
  /// ASVerifiedWithGWT.
  /// </summary>
  public class VerifiedWithLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
  {
    public VerifiedWithLocalizedDescriptionAttribute(VerifiedWith verifiedWith)
      : base("ASVerifiedWith" + verifiedWith.ToString(), typeof(BLStrings))
    {
    }
  }
}
