/*
 * Lets GwtAccountSwitcherController read the selected GSC token holder and tell the view that the
 * account changed.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls
{
    public interface IGwtAccountSwitcherView
    {
        GwtAccountSwitcherController Controller { get; }

        GscTokenHolder GetSelectedAccount();

        void OnAccountChanged(ItemEventArgs<GscTokenHolder> e);
    }
}
