/*
 * Connects the panel, seen through ICredentialsGscPanelView, to the application's key holder. On
 * load it hands the token list to the view for binding. The menu's set-as-active action marks the
 * view's current token as selected and saves.
 */
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class CredentialsGscPanelController
    {
        private ICredentialsGscPanelView view;

        public CredentialsGscPanelController(ICredentialsGscPanelView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            var apiKeys = TheApp.Instance.AppState.ApiKeys;
            if (apiKeys != null && apiKeys.GscTokens != null)
            {
                view.BindData(apiKeys);
            }
        }

        #region Context Menu
        /// <summary>
        /// The token comes from the view's current row, which the right-click made current. Any
        /// exception from Save is caught and ignored, leaving the new selection in memory.
        /// </summary>
        public void SetAsActive()
        {
            GscTokenHolder item = view.GetSelectedItem();
            TheApp.Instance.AppState.ApiKeys.SetSelectedToken(item);
            try
            {
                TheApp.Instance.AppState.Save();
            }
            catch(System.Exception)
            {
            }
        }
        #endregion
    }
}
