/*
 * Connects a recent-projects grid view to the application: it binds the project list, selects the
 * last-opened project, and maps each cell click to open, rename or delete according to the
 * column's operation. A processEvents flag gates click handling. It is cleared when the app
 * announces that a project is about to load, and set again once the list has reloaded on
 * ProjectLoaded, so clicks during loading or rebinding are ignored. currentProject tracks the row
 * treated as loaded, and editedCellOldValue holds a name while it is being renamed. Init
 * subscribes to the app events and ClearEventsRegistrations removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrameVel.BL.Utils;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Properties;

namespace BrameVel.WinFormGui.Controls
{
    public class RecentProjectsGridViewController
    {
        private readonly IRecentProjectsGridView view;
        private Project currentProject;
        private string editedCellOldValue;
        /// <summary>
        /// Starts false, so clicks are ignored until the first ProjectLoaded or LoadProjectsGroup.
        /// </summary>
        bool processEvents;

        /// <summary>
        /// Assigned only outside design mode, and used by DeleteProject to open a project's
        /// database to count its sessions, then the current project's again.
        /// </summary>
        DBBuilder dbBuilder;

        public RecentProjectsGridViewController(IRecentProjectsGridView view)
        {
            this.view = view;
        }

        public bool ProcessEvents
        {
            get { return this.processEvents; }
        }
        public string EditedCellOldValue
        {
            get { return this.editedCellOldValue; }
        }
        public Project CurrentProject
        {
            get { return this.currentProject; }
        }

        #region Init

        public void Init(bool isDesignMode)
        {
            TheApp app = TheApp.Instance;

            if (!isDesignMode)
            {
                this.dbBuilder = app.TheDbBuilder;
            }

            // Register events
            //
            app.BeforeProjectLoaded += new EventHandler(this.Instance_BeforeProjectLoaded);
            // ProjectLoaded re-enables event processing and rebinds the list, so the newly loaded
            // project becomes the selected row.
            app.ProjectLoaded += new EventHandler(this.Instance_ProjectLoaded);
        }

        private void Instance_BeforeProjectLoaded(object sender, EventArgs e)
        {
            this.processEvents = false;
        }

        private void Instance_ProjectLoaded(object sender, EventArgs e)
        {
            this.processEvents = true;

            this.LoadProjectsGroup();
        }

        public void ClearEventsRegistrations()
        {
            TheApp app = TheApp.Instance;
            // clean up
            app.BeforeProjectLoaded -= new EventHandler(this.Instance_BeforeProjectLoaded);
            // Removing with new delegate instances works because delegate equality compares the
            // target and the method.
            app.ProjectLoaded -= new EventHandler(this.Instance_ProjectLoaded);
        }
        #endregion

        /// <summary>
        /// Returns true only if the project was removed. Refuses the last-used project, reads the
        /// number of crawl sessions to choose the confirmation text, asks the user, and then
        /// removes the project through TheApp. For example, 4 sessions produce
        /// ConfirmProjectDeletionWithMoreCrawlSessions formatted with the name and 4; 1 session
        /// produces the one-session wording.
        /// </summary>
        private bool DeleteProject(Project toBeDeleted)
        {
            string lastProjectName = TheApp.Instance.AppState.LastProject;

            // The last-used project is matched case-insensitively and refused with no message
            // shown.
            if (String.Compare(toBeDeleted.Name, lastProjectName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return false;
            }

            // get session count
            //
            int sesCount = -1;
            String msg;
            try
            {
                // Set connection string on DbBuilder
                if (dbBuilder.Init(toBeDeleted.Name, false))
                {
                    List<CrawlingSession> sessions = dbBuilder.GetAllCrawlingSessions();
                    if (sessions != null)
                    {
                        sesCount = sessions.Count;
                    }
                }
            }
            catch (NullCrawlingSessionExtractedException ex)
            {
                TheApp.Instance.CommonUIHelper.ShowExceptionBox(TheApp.Instance.CommonUIHelper.MainForm, ex);
                return false;
            }
            catch (Exception ex)
            {
                this.view.ShowErrorMessageBox(Resources.Strings.MessageTitleError, String.Format(CultureInfo.InvariantCulture, Resources.Strings.ErrorOccurredWhileDeletingProject, toBeDeleted.Name, ex.Message));
                return false;
            }
            finally
            {
                // the current project is loaded again, whatever the answer
                dbBuilder.Init(lastProjectName, false);
            }

            // confirm deletion
            //
            msg = String.Format(CultureInfo.InvariantCulture, Resources.Strings.ConfirmProjectDeletionWithMoreCrawlSessions, toBeDeleted.Name, sesCount);
            if (sesCount == -1)
            {
                msg = String.Format(CultureInfo.InvariantCulture, Resources.Strings.ConfirmProjectDeletionNoCrawlSessions, toBeDeleted.Name);
            }
            else if (sesCount == 0)
            {
                msg = String.Format(CultureInfo.InvariantCulture, Resources.Strings.ConfirmProjectDeletionWithoutCrawlSessions, toBeDeleted.Name);
            }
            else if (sesCount == 1)
            {
                msg = String.Format(CultureInfo.InvariantCulture, Resources.Strings.ConfirmProjectDeletionOneCrawlSession, toBeDeleted.Name);
            }

            // Only a confirmed answer leads to removal; ProjectHandlingException is reported and
            // turned into false, while other exceptions propagate to the caller.
            bool deleteFolderAlso = this.view.AskDeletionConfirmation(Resources.Strings.MessageTitleWarning, msg);
            if (deleteFolderAlso)
            {
                try
                {
                    // remove from application
                    TheApp.Instance.Projects.RemoveProject(toBeDeleted);
                }
                catch(ProjectHandlingException ex)
                {
                    this.view.ShowErrorMessageBox(Resources.Strings.MessageTitleError, ex.Message);
                    return false;
                }

                return true;
            }

            return false;
        }


        /// <summary>
        /// Load project from db file
        /// </summary>
        public bool LoadProject(Project prj)
        {
            if (prj == null) return false;
            if (String.IsNullOrEmpty(prj.Name)) return false;
            // This check uses an exact, case-sensitive comparison, unlike the case-insensitive
            // matching in DeleteProject and LoadPrjList.
            if (TheApp.Instance.AppState.LastProject == prj.Name) return false;   // if the selected prj is already loaded, no need to reload it

            var eventArgs = new CommandEventArgs(
                    CommandType.LoadProject,
                    mode: StartProjectFormController.StartMode.LoadProject,
                    projectNameText: prj.Name
                );

            TheApp.Instance.Commands.Invoke(eventArgs);

            return !eventArgs.Failed;
        }

        /// <summary>
        /// Event processing is suspended while the list is rebound and a row selected, so cell
        /// events raised by the view meanwhile are ignored. The flag is set to true afterwards
        /// regardless of its earlier value; if LoadPrjList throws, it stays false.
        /// </summary>
        internal void LoadProjectsGroup()
        {
            this.processEvents = false;
            this.LoadPrjList();
            this.processEvents = true;
        }

        /// <summary>
        /// Binds the project collection, then scans rows for the last-used project name (ignoring
        /// case), selects the first match in the first column, and records it as currentProject. If
        /// nothing matches, currentProject keeps its previous value.
        /// </summary>
        private void LoadPrjList()
        {
            // Load Projects
            this.view.BindProjects(TheApp.Instance.Projects);

            // Select the last used project
            String lastProjectName = TheApp.Instance.AppState.LastProject;
            int nameColIndex = this.view.GetFirstColumnIndex();
            int rowsCnt = this.view.GetRowsCount();
            for (int i = 0; i < rowsCnt; i++)
            {
                var prj = this.view.GetProjectAtRow(i);
                // Rows without a project behind them are skipped.
                if (prj == null)
                {
                    continue;
                }

                if (String.Compare(prj.Name, lastProjectName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    this.view.ClearRowsSelection();
                    this.view.SelectRowAndCell(i, nameColIndex);
                    this.currentProject = prj;
                    break;
                }
            }
        }


        /// <summary>
        /// Ignores clicks while events are suspended, negative indices (header clicks), empty rows,
        /// and the row holding currentProject. As a result, the loaded project cannot be opened,
        /// deleted or renamed from the grid. The column decides the operation.
        /// </summary>
        public void gridRecentProjects_CellClick(int rowIndex, int colIndex)
        {
            if (!this.processEvents)
            {
                return;
            }

            if (rowIndex < 0)
            {
                return;
            }
            if (colIndex < 0)
            {
                return;
            }

            Project prj = this.view.GetProjectAtRow(rowIndex);
            if (prj == null)
                return;

            // if project is the same as already loaded, do nothing
            if (this.currentProject == prj)
                return;

            ProjectOperation opType = this.view.GetProjectOperation(colIndex);
            switch (opType)
            {
                case ProjectOperation.Open:
                    if (this.LoadProject(prj))
                        this.currentProject = prj;
                    break;
                case ProjectOperation.Delete:
                    ProjectCollection prjs = TheApp.Instance.Projects;
                    // With no projects in the app collection there is nothing to delete.
                    if (prjs == null || prjs.Count == 0)
                    {
                        break;
                    }

                    // ask the user and delete prj physically
                    if (this.DeleteProject(prj))
                    {
                        // Remove prj from the control
                        this.view.ClearRowsSelection();
                    }
                    break;
                case ProjectOperation.Rename:
                    // The name is kept after editing starts so that IsProjectNameValid can exempt
                    // the unchanged name during this edit.
                    string oldName = prj.Name;
                    int colName = this.view.GetNameColumnIndex();
                    this.view.StartEditCell(rowIndex, colName);
                    this.editedCellOldValue = oldName;
                    break;
            }
        }


        /// <summary>
        /// Mouse click somewhere else. we must clean up resource.
        /// </summary>
        public void EndEditCell()
        {
            // Clearing the stored name ends the exemption, so later validation applies the full
            // duplicate check.
            this.editedCellOldValue = null;
        }

        /// <summary>
        /// Loads the row's project whatever column was double-clicked; a null project falls through
        /// to LoadProject, which returns false.
        /// </summary>
        public void gridRecentProjects_CellDoubleClick(int rowIndex, int colIndex)
        {
            if (!this.processEvents)
            {
                return;
            }
            if (rowIndex < 0 || colIndex < 0)
            {
                return;
            }

            Project prj = this.view.GetProjectAtRow(rowIndex);

            // if project is the same as already loaded, do nothing
            if (this.currentProject == prj)
                return;

            // load project
            if (this.LoadProject(prj))
                this.currentProject = prj;
        }

        /// <summary>
        /// An unchanged name, compared ignoring case, is accepted without the duplicate check. For
        /// example, renaming "Shop" to "SHOP" passes here, whereas the static check would reject it
        /// because "Shop" already exists.
        /// </summary>
        public bool IsProjectNameValid(string prjName, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (!string.IsNullOrEmpty(this.editedCellOldValue) && string.Compare(this.editedCellOldValue, prjName, StringComparison.InvariantCultureIgnoreCase) == 0)
                return true;

            return IsProjectNameValid_Static(prjName, out errorMessage);
        }

        /// <summary>
        /// First validates the name as a database file name through the IoC file-system helper,
        /// then rejects any existing project with the same name ignoring case. Blank names and
        /// invalid characters get specific messages; reserved words, excessive length and any other
        /// result share InvalidProjectName.
        /// </summary>
        public static bool IsProjectNameValid_Static(string prjName, out string errorMessage)
        {
            errorMessage = String.Empty;

            IFSNameHelper nameHelper = IocContainer.GetFileSystemNameHelper();
            FSNameHelper.FileNameValidationResult fileNameResult = nameHelper.ValidateDbFileName(prjName);
            if (fileNameResult == FSNameHelper.FileNameValidationResult.Valid)
            {
                // Check if the project name already exists (case-insensitive comparison).
                ProjectCollection prjs = TheApp.Instance.Projects;
                if (prjs != null && prjs.FirstOrDefault(x => String.Compare(x.Name, prjName, StringComparison.InvariantCultureIgnoreCase) == 0) != null)
                {
                    errorMessage = Resources.Strings.StartProjectErrorMessageProjectNameAlreadyExists;
                    return false;
                }
                return true;
            }
            else
            {
                switch (fileNameResult)
                {
                    case FSNameHelper.FileNameValidationResult.Blank:
                        errorMessage = Resources.Strings.StartProjectErrorMessageProjectNameBlank;
                        break;
                    case FSNameHelper.FileNameValidationResult.InvalidChars:
                        errorMessage = Resources.Strings.StartProjectErrorMessageProjectNameInvalidChars;
                        break;
                    case FSNameHelper.FileNameValidationResult.ReservedWord:
                    case FSNameHelper.FileNameValidationResult.TooLong:
                    default:
                        errorMessage = Resources.Strings.InvalidProjectName;
                        break;
                }

                return false;
            }
        }


        /// <summary>
        /// Nop has no case in the cell-click switch, so a column mapped to it does nothing.
        /// </summary>
        public enum ProjectOperation
        {
            Nop,
            Open,
            Rename,
            Delete
        }
    }
}
