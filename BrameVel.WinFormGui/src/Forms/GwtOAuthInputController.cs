/*
 * Drives the approval-code dialog: it starts with OK disabled, enables OK only while some code has
 * been typed, and opens the authorisation request address in the browser on demand.
 */
#region Directives
using System;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;
#endregion // Directives

namespace BrameVel.WinFormGui.Forms
{
    #region GwtOAuthInputController class
    public class GwtOAuthInputController
    {
        private IGwtOAuthInputView view;

        #region ApprovalCode_TextChanged method

        public void ApprovalCode_TextChanged()
        {
            // Only an empty box disables OK. A code made only of spaces still enables it.
            bool enabled = !string.IsNullOrEmpty(view.AuthorizationCode);
            view.SetButtonOKEnabled(enabled);
        }
        #endregion // ApprovalCode_TextChanged method

        #region LaunchBrowser method

        /// <summary>
        /// A fresh request address is built on every click, so each launch asks for authorisation
        /// anew.
        /// </summary>
        public void LaunchBrowser(IntPtr handle)
        {
            GwtOAuthRequestBuilder rb = new GwtOAuthRequestBuilder();
            string uri = rb.GetAuthorizationRequestUri();

            BrowserLauncher.Start(uri, handle);
        }
        #endregion // LaunchBrowser method

        #region Constructors
        #region Overloaded constructor
        public GwtOAuthInputController(IGwtOAuthInputView view)
        {
            this.view = view;
            // OK starts disabled because the code box is empty when the dialog opens.
            this.view.SetButtonOKEnabled(false);
        }
        #endregion // Overloaded constructor
        #endregion // Constructors
    }
    #endregion // GwtOAuthInputController class
}
