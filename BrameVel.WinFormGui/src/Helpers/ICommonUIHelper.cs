/*
 * Gathers shared interface services behind one contract. It offers factories for the session,
 * site, expression set and custom filter collections, plus message and exception boxes, file
 * dialogs, screen measures, a long task window and bitmap helpers. Owners and windows are passed
 * as object, so callers need no Windows Forms types to use them.
 */
using System;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using System.Resources;
using System.Security.Principal;

namespace BrameVel.WinFormGui.Helpers
{
    public interface ICommonUIHelper
    {
        //UI widgets
        ISessionCollection<CrawlingSession> SessionCollectionFactory();
        IAdministeredSiteCollection<AdministeredSite> AdministeredSiteCollectionFactory();
        IExpressionsSetCollection<ExpressionsSet> ExpressionsSetCollectionFactory();
        ICustomFilterCollection<CustomFilter> CustomFilterCollectionFactory();

        //MB
        void ShowMessageBoxInfo(object owner, string caption, string message);
        void ShowMessageBoxWarning(object owner, string caption, string message);
        void ShowMessageBoxHand(object owner, string caption, string message);
        void ShowMessageBoxError(object owner, string caption, string message);
        /// <summary>
        /// This is the only box method with a result, so callers branch on the returned bool.
        /// </summary>
        bool ShowMessageBoxYesNo(object owner, string caption, string message, bool defaultBtnYes);
        void FireApplicationException(System.ApplicationException ee);
        void ShowExceptionBox(object sender, Exception ex);

        /// <summary>
        /// Both dialogs take the same ExportParams and return their result as a string.
        /// </summary>
        string ShowSaveFileDialog(ExportParams exportParams, object parentWindow);
        string ShowOpenFileDialog(ExportParams exportParams, object parentWindow);

        IntPtr GetHandle(object owner);
        string CalculateViewportSize();
        string GetScreenResolution();

        /// <summary>
        /// Typed object and settable, like the owner parameters elsewhere in this contract.
        /// </summary>
        object MainForm { get; set; }

        /// <summary>
        /// canAbort defaults to true, so callers that leave it out get an abortable task; the work
        /// is handed over as an Action along with its progress emitter.
        /// </summary>
        bool ShowLongTaskWindow(object owner, BL.IProgressEmitter progressEmitter, System.Action starter, bool canAbort = true);

        BrameVel.WinFormGui.Forms.IGwtOAuthInputView CreateGwtOAuthInputView();
        /// <summary>
        /// Both bitmap helpers take object, so a value can be tested with IsBitmap before its bytes
        /// are requested.
        /// </summary>
        bool IsBitmap(object obj);
        byte[] GetBitmapByteArray(object obj);
    }
}
