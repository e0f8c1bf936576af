/*
 * Binds stored API keys to a grid of Search Console tokens, returns an entry by selection or
 * index, and confirms deletions.
 */
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface ICredentialsGscPanelView
    {
        void BindData(ApiKeyHolder apiKeys);
        void RefreshGrid();
        GscTokenHolder GetSelectedItem();
        GscTokenHolder GetItemAt(int index);
        bool ShowDeleteAccountConfirmation(string message, string title);
    }
}
