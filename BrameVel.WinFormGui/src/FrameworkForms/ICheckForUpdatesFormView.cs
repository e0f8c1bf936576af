/*
 * Lets an update-check controller show current and available versions, a message and an optional
 * download link, ask retry or cancel, and close the window.
 */
using System;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public interface ICheckForUpdatesFormView
    {
        CheckForUpdatesFormController Controller { get; }
        IntPtr GetHandle();
        string CurrentVersionText { get; set; }
        string UpdateVersionText { get; set; }
        string MessageText { get; set; }
        string LinkDownloadPageText { get; set; }
        bool LinkDownloadPageVisible { get; set; }
        void CloseIt();
        bool ShowRetryCancelMessageBox(string title, string message);
    }
}
