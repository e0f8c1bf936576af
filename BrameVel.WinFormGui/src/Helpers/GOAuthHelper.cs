/*
 * Acquires an access token for a search-analytics account, preferring a saved one and falling back
 * to an interactive authorization code. GetGwtAccessToken first asks GetFreshToken about the
 * selected saved holder, which returns its stored token, refreshes an expired one through the
 * proxy, or returns null. On null, the supplied delegate (by default GetAuthorizationCode, which
 * shows an input view) yields a code that is exchanged for a token, and GetPersonResource then
 * reads the profile to match or name the holder. Both paths update the shared application state
 * and save it, and failures are reported through the common UI helper with a null result.
 */
using System;
using System.Linq;
using System.Net;
using BrameVel.BL;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
	public static class GOAuthHelper
	{
		public static GscTokenHolder GetGwtAccessToken(object owner, Func<object, string> funcAuthCode, bool forceNewAccount = false)
		{
			string accessToken = null;
			GscTokenHolder tokHolder = null;

			ApiKeyHolder apiKeys = TheApp.Instance.AppState.ApiKeys;
			if (!forceNewAccount && apiKeys != null && apiKeys.GscTokens != null && apiKeys.GscTokens.Count > 0) {

				tokHolder = apiKeys.GetSelectedToken();
				try {
					accessToken = GetFreshToken(tokHolder);
					if (accessToken != null) {
						// The holder is returned rather than the token string; callers read the
						// token from it.
						return tokHolder;
					}
				}
				catch (ApplicationException exc) {
					// Refresh failures arrive here wrapped by GetFreshToken; the user is not asked
					// for a new code in that case.
					TheApp.Instance.CommonUIHelper.FireApplicationException(exc);
					return null;
				}
			}

			string authCode = funcAuthCode(owner);
			if (authCode != null) {
				GwtOAuthRequestBuilder rb = new GwtOAuthRequestBuilder();
				string resp;
				try {
					IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
					resp = rb.RequestAccessTokenJSon(authCode, proxy);
				}
				catch (WebException exc) {
					// A protocol error whose message mentions 400 is reported as an invalid
					// authorization code; every other web failure is reported with its own
					// message.
					if (exc.Status == WebExceptionStatus.ProtocolError && exc.Message.Contains("400")) {
						string msg = BLStrings.GscOauthInvalidAuthorizationCodeError;
						TheApp.Instance.CommonUIHelper.FireApplicationException(new ApplicationException(msg, exc));
						return null;
					}

					TheApp.Instance.CommonUIHelper.FireApplicationException(new ApplicationException(exc.Message, exc));
					return null;
				}

				TokenDescriptor td = TokenDescriptor.FromJsonString(resp);
				accessToken = td.AccessToken;

				if (apiKeys == null) {
					apiKeys = new ApiKeyHolder();
					TheApp.Instance.AppState.ApiKeys = apiKeys;
				}

				if (apiKeys.GscTokens == null) {
					apiKeys.CreateNewCollection();
				}

				// If the profile cannot be read or has no e-mail, a new holder is created for
				// the token.
				tokHolder = null;
				UserInfo ui = GetPersonResource(accessToken);
				if (ui != null) {
					string eMail = ui.EMail;
					if (!string.IsNullOrEmpty(eMail))
						tokHolder = apiKeys.GscTokens.FirstOrDefault(x => x.EMail == eMail);
				}

				bool isNewToken = false;
				if (tokHolder == null) {
					tokHolder = new GscTokenHolder();
					isNewToken = true;
				}

				tokHolder.Store(td);

				if (ui != null) {
					tokHolder.EMail = ui.EMail;
					tokHolder.DisplayName = GetFullDisplayName(ui);
				}

				if (tokHolder.DisplayName == null)
					tokHolder.DisplayName = apiKeys.GetNextAccountName();

				if (isNewToken) {
					// New accounts go to the front of the list.
					apiKeys.InsertGscToken(0, tokHolder);
				}

				apiKeys.SetSelectedToken(tokHolder);

				TheApp.Instance.AppState.Save();
			}

			// When the code prompt is cancelled, this returns null.
			return authCode != null ? tokHolder : null;
		}

		private static UserInfo GetPersonResource(string gwtAccessToken)
		{
			WebmasterToolsService svc = new WebmasterToolsService();
			svc.SetAuthenticationToken(gwtAccessToken);
			svc.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

			try {
				return svc.GetUserInfo();
			} catch (Exception) {
				return null;
			}
		}

		private static string GetFullDisplayName(UserInfo ui)
		{
			string eMail = ui.EMail;
			string fullName = ui.FullName;

			// For e-mail E and name N the result is "E - N"; with only one present, that one
			// alone.
			if (!string.IsNullOrEmpty(eMail) && !string.IsNullOrEmpty(fullName)) {
				return eMail + " - " + fullName;
			}
			else if (!string.IsNullOrEmpty(eMail)) {
				return eMail;
			}
			else if (!string.IsNullOrEmpty(fullName)) {
				return fullName;
			}

			return null;
		}

		public static string GetFreshToken(GscTokenHolder tokHolder)
		{
			// A present, unexpired token is reused as is; a missing but unexpired token returns
			// null, which makes the caller prompt for a code.
			if (!string.IsNullOrEmpty(tokHolder.AccessTokenEnc) && !tokHolder.TokenExpired) {
				return tokHolder.GetAccessToken();
			}

			// refresh
			if (tokHolder.TokenExpired) {
				string refreshToken = tokHolder.GetRefreshToken();
				if (!string.IsNullOrEmpty(refreshToken)) {
					GwtOAuthRequestBuilder rb = new GwtOAuthRequestBuilder();

					string resp;
					try {
						IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
						resp = rb.RefreshAccessTokenJSon(refreshToken, proxy);
					}
					catch (WebException exc) {
						throw new ApplicationException(exc.Message, exc);
					}

					TokenDescriptor td = TokenDescriptor.FromJsonString(resp);
					tokHolder.Store(td);
					TheApp.Instance.AppState.Save();
					return td.AccessToken;
				}
			}

			return null;
		}

		public static GscTokenHolder GetGwtAccessToken(this object owner, bool forceNewAccount = false)
		{
			return GetGwtAccessToken(owner, GetAuthorizationCode, forceNewAccount);
		}

		public static string GetAuthorizationCode(object owner)
		{
			string authCode = null;

			using (IGwtOAuthInputView view = TheApp.Instance.CommonUIHelper.CreateGwtOAuthInputView()) {
				GwtOAuthInputController ctl = new GwtOAuthInputController(view);

				bool ok = view.ShowIt(owner);
				if (ok)
					authCode = view.AuthorizationCode;
			}

			return authCode;
		}
	}
}
