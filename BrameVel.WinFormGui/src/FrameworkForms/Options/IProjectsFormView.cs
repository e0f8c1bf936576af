/*
 * Binds the projects panel: the folder path with default-or-custom location radios, the
 * open-last-project and start-window flags, and a three-way choice on offering to open an exported
 * sheet.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IProjectsFormView
    {
        string ProjectsFolderPathText { get; set; }
        bool RadioCustomLocationChecked { get; set; }
        bool RadioDefaultLocationChecked { get; set; }
        bool CheckOpenLastPrjChecked { get; set; }
        bool CheckShowStartWindowChecked { get; set; }
        bool GroupProjectsFolderEnabled { get; set; }
        bool RadioExportToSheetOfferToOpenAlwaysChecked{ get; set; }
        bool RadioExportToSheetOfferToOpenNeverChecked{ get; set; }
        bool RadioExportToSheetOfferToOpenAskChecked { get; set; }
        void ShowWarningMessageBox(string message, string title);
        /// <summary>
        /// The folder path goes in and comes back by ref.
        /// </summary>
        bool ShowFolderBrowserDialog(ref string projectsFolderPath);
    }
}
