/*
 * Contract for the crawl dialog. The controller turns the pause, resume and stop buttons on or
 * off, shows message boxes, and reaches sub-views for the session header, site tree, progress bar,
 * overlay status and view switcher through getters. ShowCrawlLimitReachedForm returns the user's
 * answer as a bool.
 */
using System;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface ISiteFetcherDialogView
    {
        void SetEnableButtonPause(bool value);
        void SetEnableButtonResume(bool value);
        void SetEnableButtonStop(bool value);

        void ShowWarningMessageBox(string caption, string message);
        void ShowHandMessageBox(string caption, string message);

        ISessionHeadDescriptorView GetSessionHeadDescriptorView();
        ISiteTreeView GetSiteTreeView();
        ITextProgressBarView GetCrawlTextProgressBarView();

        IOverlayRecStatusView GetOverlayRecStatusView();

        bool ShowCrawlLimitReachedForm();

        IViewSwitcher GetViewSwitcherView();

        bool ViewSwitcherEnabled { set; }

        void GiveMeMorePower(Action action);
    }
}
