/*
 * Shows and edits the HTTP login settings a crawl uses, acting as the view for an
 * HttpAuthPanelController that is created together with this panel. Settings come in through the
 * two SetCrawlParametersInUI overloads. These tick one of three radio buttons and the three method
 * check boxes. Settings go out through GetAuthParams as a new HttpAuthParams. ValidateUI reports
 * problems through the error provider, and it only checks anything when specified credentials are
 * chosen. The credential fields are enabled only while that choice is ticked, both when values are
 * loaded and when the user clicks.
 */
using System;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
	public partial class HttpAuthPanel : UserControl, IHttpAuthPanelView
	{		
		/// <summary>
		/// Created in the constructor with this panel as its view; the public setter can replace
		/// it.
		/// </summary>
		private HttpAuthPanelController controller;
		/// <summary>
		/// Stays false until Load, so CheckedChanged events raised while the radio buttons are
		/// being set up are ignored and do not move focus.
		/// </summary>
		private bool processEvents;

		public HttpAuthPanel()
		{
			InitializeComponent();
			controller = new HttpAuthPanelController(this);
		}

		public HttpAuthPanelController Controller
		{
			get { return controller; }
			set { controller = value; }
		}

		private void HttpAuthPanel_Load(object sender, EventArgs e)
		{
			processEvents = true;
		}

		/// <summary>
		/// Loads the login choice and methods from full crawl parameters but leaves the user name
		/// and password boxes as they are. The credential panel is enabled here directly because
		/// the radio handler ignores changes made before Load.
		/// </summary>
		void IHttpAuthPanelView.SetCrawlParametersInUI(CrawlingSessionParameters crawlParams)
		{
			// impostare gli attributi di UI

			// autenticazione HTTP
			switch (crawlParams.AuthenticationUsage)
			{
				case HttpAuthenticationUsage.None:
					rbAuthNone.Checked = true;
					break;
				case HttpAuthenticationUsage.LoggedUser:
					rbAuthUseLoggedUserCredentials.Checked = true;
					break;
				case HttpAuthenticationUsage.SpecifiedCredentials:
					rbSpecifyCredentials.Checked = true;
					break;
			}

			SafeGui.SetEnable(pnlHttpCredentials, crawlParams.AuthenticationUsage == HttpAuthenticationUsage.SpecifiedCredentials);

			chkBasicAuth.Checked = crawlParams.UseBasicAuth;
			chkDigestAuth.Checked = crawlParams.UseDigestAuth;
			chkNtlmAuth.Checked = crawlParams.UseNegotiate;
		}

		/// <summary>
		/// Works like the other overload, but also fills the user name and password boxes from the
		/// saved settings.
		/// </summary>
		void IHttpAuthPanelView.SetCrawlParametersInUI(HttpAuthParams authParams)
		{
			switch (authParams.AuthenticationUsage)
			{
				case HttpAuthenticationUsage.None:
					rbAuthNone.Checked = true;
					break;
				case HttpAuthenticationUsage.LoggedUser:
					rbAuthUseLoggedUserCredentials.Checked = true;
					break;
				case HttpAuthenticationUsage.SpecifiedCredentials:
					rbSpecifyCredentials.Checked = true;
					break;
			}

			SafeGui.SetEnable(pnlHttpCredentials, authParams.AuthenticationUsage == HttpAuthenticationUsage.SpecifiedCredentials);

			chkBasicAuth.Checked = authParams.UseBasicAuth;
			chkDigestAuth.Checked = authParams.UseDigestAuth;
			chkNtlmAuth.Checked = authParams.UseNegotiate;

			SafeGui.SetText(txtUserName, authParams.UserName);
			SafeGui.SetText(txtPassword, authParams.Password);
		}

		/// <summary>
		/// Builds a new settings object from the current state of the controls. The user name is
		/// trimmed, so "  admin " is returned as "admin"; the password is kept as typed.
		/// </summary>
		HttpAuthParams IHttpAuthPanelView.GetAuthParams()
		{
			HttpAuthenticationUsage authenticationUsage = GetHttpAuthenticationToUse();

			HttpAuthParams authParams = new HttpAuthParams()
				{
					AuthenticationUsage = authenticationUsage,
					UseBasicAuth = chkBasicAuth.Checked,
					UseDigestAuth = chkDigestAuth.Checked,
					UseNegotiate = chkNtlmAuth.Checked,
					UserName = txtUserName.Text.Trim(),
					Password = txtPassword.Text
				};

			return authParams;
		}

		/// <summary>
		/// Falls back to None when neither of the other two radio buttons is ticked.
		/// </summary>
		private HttpAuthenticationUsage GetHttpAuthenticationToUse()
		{
			HttpAuthenticationUsage authenticationUsage = HttpAuthenticationUsage.None;
			if (rbAuthUseLoggedUserCredentials.Checked)
				authenticationUsage = HttpAuthenticationUsage.LoggedUser;
			else if (rbSpecifyCredentials.Checked)
				authenticationUsage = HttpAuthenticationUsage.SpecifiedCredentials;
			return authenticationUsage;
		}

		/// <summary>
		/// Stops at the first problem, puts the error icon on the control at fault and returns
		/// false. With None or LoggedUser nothing is checked. Otherwise a non-blank user name is
		/// required, then at least one of the three methods; a blank password passes.
		/// </summary>
		public bool ValidateUI()
		{
			errorProvider.Clear();
			HttpAuthenticationUsage authenticationUsage = GetHttpAuthenticationToUse();
			if (authenticationUsage == HttpAuthenticationUsage.SpecifiedCredentials)
			{
				// controllare username / password per autenticazione http
				if (string.IsNullOrEmpty(txtUserName.Text.Trim()))
				{
					errorProvider.SetError(txtUserName, Strings.ValidationMessageHttpAuthUserNameMissing);
					txtUserName.SelectAll();
					txtUserName.Focus();
					return false;
				}
				
				if (!chkBasicAuth.Checked && !chkDigestAuth.Checked && !chkNtlmAuth.Checked)
				{
					errorProvider.SetError(pnlAuthType, Strings.ValidationMessageHttpAuthSelectAuthType);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Enables the credential fields only while specified credentials are chosen. It then
		/// focuses the user name with its text selected, so it can be typed over.
		/// </summary>
		private void rbSpecifyCredentials_CheckedChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;

			bool enable = rbSpecifyCredentials.Checked;
			SafeGui.SetEnable(pnlHttpCredentials, enable);
			if (enable)
			{
				txtUserName.SelectAll();
				txtUserName.Focus();
			}
		}
	}
}
