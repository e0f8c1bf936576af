/*
 * Signs the user in to Google in an embedded browser to obtain a Search Console authorization
 * code. The browser opens Google's authorization page; after each navigation
 * GwtOAuthFormController looks for the approval page and takes the code from its title, then
 * closes the window. The static members run the whole token flow for the grids that add Search
 * Console data.
 */
using System;
using System.Windows.Forms;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public partial class GwtOAuthForm : Form, IGwtOAuthFormView
    {
        private GwtOAuthFormController controller;

        public GwtOAuthForm()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
            new GwtOAuthFormController(this);
        }

        public IController Controller
        {
            get { return controller; }
            set { controller = (GwtOAuthFormController)value; }
        }

        /// <summary>
        /// The selected account's token holder, refreshed when needed; without a usable account the
        /// user signs in through this window. Null when the sign-in is abandoned or fails.
        /// </summary>
        public static GscTokenHolder GetGwtAccessToken(IWin32Window owner, bool forceNewAccount)
        {
            return GwtOAuthFormController.GetGwtAccessToken(owner, GetAuthorizationCode, forceNewAccount);
        }

        public static string GetFreshToken(GscTokenHolder holder)
        {
            return GwtOAuthFormController.GetFreshToken(holder);
        }

        /// <summary>
        /// Shows the sign-in window and returns the code it captured, or null.
        /// </summary>
        private static string GetAuthorizationCode(object owner)
        {
            using (var form = new GwtOAuthForm())
            {
                form.ShowDialog(owner as IWin32Window);
                return ((GwtOAuthFormController)form.Controller).AuthorizationCode;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            browser.Navigate(new GwtOAuthRequestBuilder().GetAuthorizationRequestUri());
        }

        private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            controller.StopIfFound(e.Url);
        }

        public string DocumentTitle
        {
            get { return browser.DocumentTitle ?? string.Empty; }
        }

        public void Stop()
        {
            browser.Stop();
        }

        public void CloseForm()
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
