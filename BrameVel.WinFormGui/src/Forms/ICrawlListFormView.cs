/*
 * Defines the view for the URL-list crawl dialog. It supplies the entered URLs, destination
 * domain, thread count, session name and robots.txt options, and it shows errors, progress and
 * message boxes. URLs can come from the grid, from the clipboard, or from a CSV file chosen
 * through OpenCvsFileDialog and read by GetCsvUrls, and SetData takes merged import results back
 * into the form.
 */
using System.Collections.Generic;
using BrameVel.BL.CSV;
using BrameVel.BL.UrlImport;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface ICrawlListFormView
    {
        ITextProgressBarView GetTextProgressBarView();
        void SetContextMenu(List<LinksCsvDescriptor> providers);
        string TextBoxDestinationDomainText { get; }
        bool TxtDestinationDomainEnabled { get; set; }
        /// <summary>
        /// The optional focus argument defaults to false, so callers must ask for focus explicitly.
        /// </summary>
        void DestinationDomainError(int padding, string message, bool focus = false);
        IEnumerable<UrlDescriptor> GetUrlList();
        void GridUrlsError(string message);
        void ResetGridUrlsError();
        void CloseDialog();
        string GetFromClipboard();
        void ShowProgress();
        void HideProgress();
        /// <summary>
        /// IsFormAvailable goes with InvokeAction, letting a caller check the form before handing
        /// it an action to run.
        /// </summary>
        bool IsFormAvailable { get; }
        void InvokeAction(System.Action action);
        void SetControlsEnabled(bool enabled);
        void SetData(UrlsMergeResults mergeResults);
        void ShowInfoMessageBox(string message);
        void ShowWarningMessageBox(string message);
        bool ChkDestinationDomainChecked { get; }
        /// <summary>
        /// TxtDestinationDomainText is a separate read-only member from
        /// TextBoxDestinationDomainText.
        /// </summary>
        string TxtDestinationDomainText { get; }
        int NudMaxThreadsValue { get; }
        string TxtSessionNameText { get; }
        bool ChkDownloadNon200ContentsChecked { get; }
        /// <summary>
        /// These read-only check-box states carry the robots.txt handling options into the crawl
        /// settings.
        /// </summary>
        bool ChkIgnoreDisallowChecked { get; }
        bool ChkTreatRobotsTxt4xxAs404Checked { get; }
        bool ChkTreatRobotsTxtRed2RootAs404Checked { get; }
        bool ChkTreatRobotsTxtRedCrossAs404Checked { get; }
        string OpenCvsFileDialog();
        /// <summary>
        /// The descriptor is passed by ref, so the view can replace it while reading the file and
        /// the caller then holds the descriptor the view left in place.
        /// </summary>
        List<CsvRow> GetCsvUrls(string filePath, ref LinksCsvDescriptor csvDescriptor);
    }
}
