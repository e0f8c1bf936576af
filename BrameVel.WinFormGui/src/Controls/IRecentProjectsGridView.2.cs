/*
 * Declares the recent projects grid as seen by its controller. It binds a ProjectCollection, reads
 * the Project at a row, and selects rows and cells. It also starts a cell edit, asks for deletion
 * confirmation, and maps a column index to a ProjectOperation.
 */
using System.Windows.Forms;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface IRecentProjectsGridView
    {
        void ShowErrorMessageBox(string title, string message);
        bool AskDeletionConfirmation(string title, string message);
        void BindProjects(ProjectCollection projects);
        int GetFirstColumnIndex();
        int GetRowsCount();
        Project GetProjectAtRow(int idx);
        void ClearRowsSelection();
        void SelectRowAndCell(int rowIndex, int cellIndex);
        RecentProjectsGridViewController.ProjectOperation GetProjectOperation(int colIndex);
        int GetNameColumnIndex();
        void StartEditCell(int rowIndex, int cellIndex);
    }

    #endregion
}
