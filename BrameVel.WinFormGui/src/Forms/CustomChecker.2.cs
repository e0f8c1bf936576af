/*
 * Site checker tied to one custom URI. CanRunCheck refuses when CustUri is unset. RunCheck calls
 * AdministeredSite.CustomValidation with credentials built from HttpAuthParams when they are
 * present, the application's proxy, a hardware signature and the current time, then merges the
 * returned sites into the caller's dictionary.
 */
using System;
using System.Collections.Generic;
using System.Net;

using BrameVel.BL.Sites;
using BrameVel.Spider;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    internal class CustomChecker : ISiteChecker
    {
        public Uri CustUri { get; set; }
        public HttpAuthParams HttpAuthParams { get; set; }

        public bool CanRunCheck(ref string message)
        {
            if (CustUri == null)
            {
                message = Strings.NoCustAuthUri;
                return false;
            }

            return true;
        }

        public void RunCheck(IDictionary<Uri, AdministeredSite> dic)
        {
            var limiter = HWHelper.GetHWSignature();
            CredentialCache credentialCache=null;
            // Without HttpAuthParams the validation runs with a null credential cache.
            if (HttpAuthParams != null)
                credentialCache = HttpAuthParams.GetCredentialCache(CustUri);
            IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
            var newDic = AdministeredSite.CustomValidation(CustUri, credentialCache, proxy, limiter, DateTime.Now);
            // Keys already in dic are overwritten, and entries not returned by the validation are
            // kept.
            foreach (var pair in newDic)
                dic[pair.Key] = pair.Value;
        }
    }
}
