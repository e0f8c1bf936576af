/*
 * Grid of recent projects driven by RecentProjectsGridViewController. It binds a
 * ProjectCollection, reads projects back by row index, maps a column index to a ProjectOperation,
 * and selects cells or starts editing them.
 */
using System;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public interface IRecentProjectsGridView
    {
        void ShowErrorMessageBox(string title, String message);

        bool AskDeletionConfirmation(string title, string message);

        void BindProjects(BrameVel.WinFormGui.ObjectModel.ProjectCollection projects);

        int GetFirstColumnIndex();

        int GetRowsCount();

        Project GetProjectAtRow(int idx);

        void ClearRowsSelection();

        void SelectRowAndCell(int rowIndex, int cellIndex);
        RecentProjectsGridViewController.ProjectOperation GetProjectOperation(int colIndex);

        int GetNameColumnIndex();

        void StartEditCell(int rowIndex, int cellIndex);
    }
}
