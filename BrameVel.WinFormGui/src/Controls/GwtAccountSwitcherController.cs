/*
 * Presenter for the account switcher. When the view reports a selection, it marks that token as
 * selected in the app state's API keys and saves the app state, then has the view raise
 * AccountChanged.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls
{
    public class GwtAccountSwitcherController
    {
        private IGwtAccountSwitcherView view;

        public GwtAccountSwitcherController(IGwtAccountSwitcherView view)
        {
            this.view = view;
        }

        public void SelectedAccountChanged(GscTokenHolder token)
        {
            if (token == null) return;

            // do ONLY if token has changed from selection
            if (!token.Selected)
            {
                TheApp.Instance.AppState.ApiKeys.SetSelectedToken(token);
                try
                {
                    TheApp.Instance.AppState.Save();
                }
                catch (System.Exception)
                {
                    throw;
                }
            }

            // Raised even when the token was already selected, so listeners also hear the initial
            // preselection.
            this.view.OnAccountChanged(new ItemEventArgs<GscTokenHolder>(token));
        }

        public GscTokenHolder GetSelectedAccount()
        {
            return this.view.GetSelectedAccount();
        }
    }
}
