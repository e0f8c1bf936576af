/*
 * Runs a table export chosen by the caller and handles the dialogs around it. It rejects empty
 * tables and gets a target name, from a save dialog or, for online sheets, from the params. It
 * then calls the supplied export function, logs an app event and shows any error with its inner
 * messages. Only a successful export leads to opening the result, as a file or a browser link
 * built from the returned sheet ID, subject to a stored preference.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.ObjectModel;
using ResStrings = BrameVel.WinFormGui.Resources.Strings;

namespace BrameVel.WinFormGui.Helpers
{
    public static class TableExporterUI
    {
        public static void ExportToFormat(ExportParams exportParams, int numRows, Func<ExportParams, string, Object> func, Object owner, Object ownerParent, IntPtr formHandle)
        {
            var helper = TheApp.Instance.CommonUIHelper;
            if (numRows == 0)
            {
                helper.ShowMessageBoxHand(owner, exportParams.Title, ResStrings.MessageNoMuchToExport);
            }
            else
            {
                // An empty name, such as from a cancelled save dialog, ends the export silently.
                var fileName = exportParams.ExportType == ExportType.GoogleDrive ? exportParams.FileName : TheApp.Instance.CommonUIHelper.ShowSaveFileDialog(exportParams, ownerParent);
                if (string.IsNullOrEmpty(fileName))
                    return;

                var offerToOpen = false;
                Object driveSheetId = null;
                try
                {
                    // For online sheets the function's return value is the sheet ID; a null ID
                    // suppresses the open offer below.
                    driveSheetId = func(exportParams, fileName);
                    TheApp.Instance.RaiseAppEvent(new AppEventArgs
                    {
                        HitType = AppServiceReference.HitType.Event,
                        Category = AppServiceReference.EventCategory.UserAction,
                        Action = AppServiceReference.EventAction.ButtonClick,
                        EventLabel = exportParams.ExportType == ExportType.Csv ? "Export to CVS" : "Export to Excel"
                    });
                    if (exportParams.ExportType == ExportType.GoogleDrive)
                    {
                        if (driveSheetId != null)
                            offerToOpen = true;
                    }
                    else
                        offerToOpen = true;
                }
                catch (Exception ex)
                {
                    var msg = string.Format(System.Globalization.CultureInfo.CurrentCulture, ResStrings.MessageErrorOccurredMask, ex.Message);
                    // Appends every inner exception's message on its own line, so a wrapper with
                    // one inner cause yields the formatted outer message followed by the inner
                    // one.
                    while (ex.InnerException != null)
                    {
                        ex = ex.InnerException;
                        msg += Environment.NewLine + ex.Message;
                    }
                    TheApp.Instance.CommonUIHelper.ShowMessageBoxError( owner,ResStrings.MessageTitleError, msg);
                }
                if (!offerToOpen)
                    return;
                // The stored preference has three states: null asks each time, true opens without
                // asking, false never opens.
                if (TheApp.Instance.AppState.ExportToSheetOfferToOpen == null)
                {
                    var message = ResStrings.MessageBodyDoYouWantToOpenExportedData;
                    if (helper.ShowMessageBoxYesNo(owner, ResStrings.MessageTitleInformation, message, true))
                    {
                        if (exportParams.ExportType == ExportType.GoogleDrive)
                        {
                            // Builds a browser link to the first tab of the created spreadsheet
                            // from its ID.
                            var URL = string.Format("https://docs.google.com/spreadsheets/d/{0}/edit#gid=0", driveSheetId);
                            BrowserLauncher.Start(URL, helper.GetHandle(owner));
                        }
                        else
                            FileOpener.Start(fileName, formHandle);
                    }
                }
                else if (TheApp.Instance.AppState.ExportToSheetOfferToOpen.Value)
                {
                    if (exportParams.ExportType == ExportType.GoogleDrive)
                    {
                        var URL = string.Format("https://docs.google.com/spreadsheets/d/{0}/edit#gid=0", driveSheetId);
                        BrowserLauncher.Start(URL, helper.GetHandle(owner));
                    }
                    else
                        FileOpener.Start(fileName, formHandle);
                }
            }
        }
    }
}
