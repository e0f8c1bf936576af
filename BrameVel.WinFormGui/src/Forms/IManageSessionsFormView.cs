/*
 * Contract for the session management window. Its handler-shaped members take (sender, args) pairs
 * for edition changes, deletion start, and the add, remove and clear changes of the session
 * collection. LoadSessions, CrawlSession and GetRowCrawlSession move CrawlingSession values
 * between the controller and the grid. Of the message box calls, only the yes/no box returns the
 * user's answer.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public interface IManageSessionsFormView : ITabFormView, GuiInterfaces.ICloseView
    {
        void instance_editionChanged(object sender, Spider.ItemEventArgs<EditionMediators.IEditionMediator> e);

        void sessionDeletionHelper_DeletionStarted(object sender, EventArgs e);
        void Sessions_ItemAdded(object sender, ObjectModel.ItemChangedEventArgs<CrawlingSession> e);
        void Sessions_ItemRemoved(object sender, ObjectModel.ItemChangedEventArgs<CrawlingSession> e);
        void Sessions_ItemsCleared(object sender, ObjectModel.ItemChangedEventArgs<CrawlingSession> e);

        void LoadSessions();
        CrawlingSession CrawlSession { get; set; }

        CrawlingSession GetRowCrawlSession();

        // UI
        void ShowWarningMessageBox(String title, String message);
        void ShowStopMessageBox(String title, String message);
        /// <summary>
        /// Returns the user's choice as a Boolean; the warning and stop boxes return nothing.
        /// </summary>
        Boolean ShowYesNoMessageBox(String title, String message);

        void DoRenameSession();
        
    }
}
