/*
 * Declares the UI services that CommonUIHelper supplies: collection factories, message boxes, a
 * save-file dialog, a modal long-task window, screen and window size strings, and exception
 * raising. Owners are typed as object, so each implementation decides which window types it
 * accepts.
 */
using System;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public interface ICommonUIHelper
    {
        // Metodo factory per le sessioni
        ISessionCollection<CrawlingSession> SessionCollectionFactory();

        IAdministeredSiteCollection<BL.Sites.AdministeredSite> AdministeredSiteCollectionFactory();

        IExpressionsSetCollection<ExpressionsSet> ExpressionsSetCollectionFactory();

        ICustomFilterCollection<CustomFilter> CustomFilterCollectionFactory();

        bool ShowMessageBoxYesNo(object owner, String caption, String message, bool defaultBtnYes);

        void ShowMessageBoxInfo(object owner, String caption, String message);

        void ShowMessageBoxError(object owner, String caption, String message);

        string ShowSaveFileDialog(ExportParams exportParams);

        /// <summary>
        /// The implementation shown opens a modal window whose controller gets the emitter and the
        /// starter, and returns false only when the dialog result is Abort.
        /// </summary>
        bool ShowLongTaskWindow(object owner, IProgressEmitter progressEmitter, Action starter);

        IntPtr GetHandle(object owner);

        String GetScreenResolution();

        String CalculateViewportSize();

        void FireApplicationException(ApplicationException ee);

        void ShowExceptionBox(object sender, Exception ex);

        object MainForm { get; set; }
    }
}
