/*
 * Declares the view of a GWT account switcher. It exposes its controller and the selected
 * GscTokenHolder, and it is told of account changes through OnAccountChanged.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.BL.GWT;

using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider.DB.Entities;

using BrameVel.WinFormGui.Interfaces;

namespace BrameVel.WinFormGui.Controls
{
    #region interface

    public interface IGwtAccountSwitcherView
    {
        GwtAccountSwitcherController Controller { get;}
        GscTokenHolder GetSelectedAccount();
        void OnAccountChanged(ItemEventArgs<GscTokenHolder> e);
    }

    #endregion
}
