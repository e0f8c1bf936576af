/*
 * Checks licensed sites behind a custom address, as one site-checker implementation. CanRunCheck
 * must pass (an address is set) before RunCheck is called. RunCheck then works on a pool thread:
 * it gathers the hardware signature, the optional credentials and the application's proxy, and
 * merges every site returned by the custom validation into the caller's dictionary.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Collections.Generic;
using BrameVel.Spider;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.Helpers;

using System.Windows.Forms;

namespace BrameVel.WinFormGui.Forms
{
    class CustomChecker : ISiteChecker
    {
        public Uri CustUri
        {
            get;
            set;
        }

        public HttpAuthParams HttpAuthParams 
        {
            get;
            set;
        }

        public bool CanRunCheck(ref string message)
        {
            // Without an address there is nothing to query, so the reason is returned through
            // message and the check is refused.
            if (CustUri == null)
            {
                message = Resources.Strings.NoCustAuthUri;
                return false;
            }
            return true;
        }

        public async Task RunCheck(IDictionary<Uri, AdministeredSite> dic) 
        {
            // The validation runs off the UI thread. The dictionary entries are written from the
            // pool thread and are complete once the returned task finishes.
            await Task.Run(() =>
            {
                string signature = HWHelper.GetHWSignature();

                CredentialCache cc = null;
                
                // Credentials are sent only when authentication parameters were supplied.
                // Otherwise the request goes out with a null credential cache.
                if (HttpAuthParams != null)
                    cc = HttpAuthParams.GetCredentialCache(CustUri);

                IWebProxy proxy = ObjectModel.TheApp.Instance.AppState.ProxySettings.GetProxy();

                foreach (KeyValuePair<Uri, AdministeredSite> pair in AdministeredSite.CustomValidation(CustUri, cc, proxy, signature, DateTime.Now))
                {
                    // Assigning by key replaces any entry already held for the same site instead
                    // of throwing on duplicates.
                    dic[pair.Key] = pair.Value;
                }
            });
        }
    }
}
