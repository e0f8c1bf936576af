/*
 * Obtains Google OAuth access tokens. An instance watches an embedded browser and takes the
 * authorization code from the approval page's title. GetGwtAccessToken first tries the selected
 * stored account through GetFreshToken. If that gives no token, it gets a code from the caller,
 * exchanges it for a token, and matches or creates an account by email. It then selects that
 * account and saves app state.
 */
using System;
using System.Linq;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.GWT;

namespace BrameVel.WinFormGui.Forms
{
    public class GwtOAuthFormController : IController
    {
        IGwtOAuthFormView view;
        string authorizationCode;
        public GwtOAuthFormController(IGwtOAuthFormView view)
        {
            this.view = view;
            view.Controller = this;
        }

        public void StopIfFound(Uri uri)
        {
            // Once a code is captured, later navigations are ignored so it cannot be overwritten.
            if (authorizationCode != null)
                return;
            string uriStr = uri.ToString();

            int found = uriStr.IndexOf("https://accounts.google.com/o/oauth2/approval?");
            if (found != -1)
            {
                string title = view.DocumentTitle;
                const string searchStr = "Success code=";
                // The code is read from the page title, ignoring case. For example, the title
                // "Success code=abc" yields "abc".
                if (title.StartsWith(searchStr, StringComparison.InvariantCultureIgnoreCase))
                {
                    authorizationCode = title.Substring(searchStr.Length);
                    view.Stop();
                    view.CloseForm();
                }
            }
        }


        public string AuthorizationCode
        {
            get { return authorizationCode; }
            set { authorizationCode = value; }
        }

        /// <summary>
        /// forceNewAccount skips stored accounts. Returns null when the callback gives no code or a
        /// request fails. Failures are reported through FireApplicationException and are not
        /// thrown.
        /// </summary>
        public static GscTokenHolder GetGwtAccessToken(object owner, Func<object, string> funcAuthCode, bool forceNewAccount = false)
        {
            string token = null;
            GscTokenHolder tokHolder = null;
            ApiKeyHolder apiKeys = TheApp.Instance.AppState.ApiKeys;
            if (!forceNewAccount &&  apiKeys != null && apiKeys.GscTokens != null && apiKeys.GscTokens.Count != 0)
            {
                tokHolder = apiKeys.GetSelectedToken();
                try
                {
                    token = GetFreshToken(tokHolder);
                    // A null result means there was no usable stored token and no refresh token,
                    // so the code falls through to a new authorization.
                    if (token != null)
                        return tokHolder;
                }
                catch (ApplicationException ex)
                {
                    TheApp.Instance.CommonUIHelper.FireApplicationException(ex);
                    return null;
                }
            }

            string auth_code = funcAuthCode(owner);
            if (auth_code != null)
            {
                GwtOAuthRequestBuilder requestBuilder = new GwtOAuthRequestBuilder();
                string ret_val = null;
                try
                {
                    System.Net.IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
                    ret_val = requestBuilder.RequestAccessTokenJSon(auth_code, proxy);

                }
                catch (System.Net.WebException webEx)
                {
                    TheApp.Instance.CommonUIHelper.FireApplicationException(new ApplicationException(webEx.Message, webEx));
                    return null;
                }
                TokenDescriptor tokDescr =  TokenDescriptor.FromJsonString(ret_val);
                token = tokDescr.AccessToken;


                // The holder and collection are created here on demand, so a first sign-in still
                // has somewhere to store its token.
                if (apiKeys == null)
                {
                    apiKeys = new ApiKeyHolder();
                    TheApp.Instance.AppState.ApiKeys = apiKeys;
                }
                if (apiKeys.GscTokens == null)
                {
                    apiKeys.CreateNewCollection();
                }


                tokHolder = null;
                // The email decides whether this sign-in updates an existing account or adds a new
                // one. If user info can't be fetched, a new account is created.
                UserInfo ui = GetPersonResource(token);
                if (ui != null)
                {
                    string email = ui.EMail;
                    if (!string.IsNullOrEmpty(email))
                    {
                        tokHolder = apiKeys.GscTokens.FirstOrDefault(x => x.EMail == email);
                    }
                }

                bool isNew = false;
                if (tokHolder == null)
                {
                    tokHolder = new GscTokenHolder();
                    isNew = true;
                }
                tokHolder.Store(tokDescr);
                if (ui != null)
                {
                    tokHolder.EMail = ui.EMail;
                    tokHolder.DisplayName = GetFullDisplayName(ui);
                }
                // Used when neither an email nor a full name is known.
                if (tokHolder.DisplayName == null)
                {
                    tokHolder.DisplayName = apiKeys.GetNextAccountName();
                }  
                if (isNew)
                    apiKeys.InsertGscToken(0, tokHolder);
                apiKeys.SetSelectedToken(tokHolder);

                TheApp.Instance.AppState.Save();

            }
            // auth_code is non-null here only when the token exchange succeeded.
            return auth_code != null ? tokHolder : null;
        }
        private static UserInfo GetPersonResource(string gwtAccessToken)
        {
            WebmasterToolsService service = new WebmasterToolsService();
            service.SetAuthenticationToken(gwtAccessToken);
            service.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
            try
            {
                // Any failure returns null, which callers treat as an unknown user.
                return service.GetUserInfo();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// For example, "a@b" and "Ann" give "a@b - Ann". Either value alone is returned unchanged.
        /// Returns null when both are empty.
        /// </summary>
        private static string GetFullDisplayName(UserInfo ui)
        {
            string email = ui.EMail;
            string fn = ui.FullName;
            if (!string.IsNullOrEmpty(email) && !string.IsNullOrEmpty(fn))
            {
                return email + " - " + fn;
            }
            if (!string.IsNullOrEmpty(email))
            {
                return email;
            }
            if (!string.IsNullOrEmpty(fn))
            {
                return fn;
            }
            return null;
        }

        /// <summary>
        /// Returns the stored token while it is unexpired. If it has expired and a refresh token
        /// exists, it fetches a new token, then stores and saves it. Otherwise returns null. Web
        /// failures become ApplicationException, which GetGwtAccessToken catches.
        /// </summary>
        public static string GetFreshToken(GscTokenHolder tokHolder)
        {
            //try to see if it possible to get an acccess token from the holder;
            if (!string.IsNullOrEmpty(tokHolder.AccessTokenEnc) && !tokHolder.TokenExpired)
            {
                string accessToken = tokHolder.GetAccessToken();
                return accessToken;
            }

            //if the token is expired, you must ask for a refresh token;
            if (tokHolder.TokenExpired)
            {
                string refreshToken = tokHolder.GetRefreshToken();
                if (!string.IsNullOrEmpty(refreshToken))
                {
                    GwtOAuthRequestBuilder requestBuilder = new GwtOAuthRequestBuilder();

                    string ret_val;
                    try
                    {
                        System.Net.IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
                        ret_val = requestBuilder.RefreshAccessTokenJSon(refreshToken, proxy);
                    }
                    catch (System.Net.WebException webEx)
                    {
                        throw new ApplicationException(webEx.Message, webEx);
                    }

                    TokenDescriptor tokDescr = TokenDescriptor.FromJsonString(ret_val);
                    tokHolder.Store(tokDescr);
                    TheApp.Instance.AppState.Save();
                    return tokDescr.AccessToken;
                }
            }
            return null;
        }
        public IView View
        {
            get { return view; }
        }
    }
}
