/*
 * Declares the two contracts between a custom-filter row edit button set and its controller. The
 * view only toggles one button's enabled state. The button set raises ButtonClicked and updates
 * itself for no selection, after a selection, and for editing.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrameVel.Spider;
using BrameVel.Spider.Folder;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Audit;
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Interfaces;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface ICustomFilterRowEditButtonSetView
    {
        void SetEnabled(CustomFilterRowEditButtonSetController.ExpressionRowEditButton button, bool enabled);
    }

    public interface ICustomFilterRowEditButtonSet
    {
        event EventHandler<CustomFilterRowEditButtonSetEventArgs> ButtonClicked;
        void UpdateForNoSelection();
        void UpdateAfterSelection();
        void UpdateForEdit();
    }

    #endregion
}
