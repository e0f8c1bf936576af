/*
 * Sits between the recent-projects grid, reached through IRecentProjectsGridView, and the
 * application instance. It binds the project list to the grid, selects the row of the loaded
 * project, and turns cell clicks into open, delete or rename actions depending on the column
 * clicked. Init hooks the application's project-loading events and ClearEventsRegistrations
 * unhooks them. Click handling is gated by processEvents, which is false until a project finishes
 * loading, during BeforeProjectLoaded, and while the list is being rebound. Because of this, grid
 * events raised by the rebinding itself are ignored. A rename only starts the cell edit and stores
 * the old name, so IsProjectNameValid accepts an unchanged name until EndEditCell clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Helpers;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class RecentProjectsGridViewController
    {
        #region Constructors
        public RecentProjectsGridViewController(IRecentProjectsGridView view)
        {
            this.view = view;
        }

        #endregion ///////// Constructors /////////

        /// <summary>
        /// The view maps each column index to one of these values; Nop, or any value the switch
        /// does not handle, leads to no action.
        /// </summary>
        public enum ProjectOperation
        {
            Nop = 0,
            Open = 1,
            Rename = 2,
            Delete = 3
        }

        #region Private variables
        readonly IRecentProjectsGridView view;
        /// <summary>
        /// Project of the selected or last-loaded row; clicks on this project are ignored.
        /// </summary>
        Project currentProject;
        /// <summary>
        /// Name before the rename edit started, or null when no rename is in progress.
        /// </summary>
        string editedCellOldValue;
        /// <summary>
        /// Gate for view events, see Init and LoadProjectsGroup.
        /// </summary>
        bool processEvents = false;

        /// <summary>
        /// Set only when Init runs outside design mode. If it is still null, the call in
        /// DeleteProject's try block fails and ends in its general error message.
        /// </summary>
        BrameVel.Spider.DB.DBBuilder dbBuilder = null;
        #endregion ///////// Private variables /////////

        #region Public properties
        public bool ProcessEvents
        {
            get { return processEvents; }
        }
        public string EditedCellOldValue { get { return this.editedCellOldValue; } }
        public Project CurrentProject { get { return this.currentProject; } }
        #endregion ///////// Public properties /////////


        #region Init and events
        // Initializes the controller.
        public void Init(bool isDesignMode)
        {
            TheApp app = TheApp.Instance;
            if (!isDesignMode) {
                this.dbBuilder = app.TheDbBuilder;
            }
            // Subscribed on the application instance; ClearEventsRegistrations removes these same
            // handlers.
            app.BeforeProjectLoaded += Instance_BeforeProjectLoaded; 
            app.ProjectLoaded += Instance_ProjectLoaded;
        }


        /// <summary>
        /// Blocks grid events while a project switch is in progress.
        /// </summary>
        void Instance_BeforeProjectLoaded(object sender, EventArgs e)
        {
            processEvents = false;
        }
        /// <summary>
        /// Turns events back on and rebinds the grid so that the row of the new project gets
        /// selected.
        /// </summary>
        void Instance_ProjectLoaded(object sender, EventArgs e)
        {
            processEvents = true;
            LoadProjectsGroup();
        }

        public void ClearEventsRegistrations()
        {
            TheApp.Instance.BeforeProjectLoaded -= Instance_BeforeProjectLoaded;
            TheApp.Instance.ProjectLoaded -= Instance_ProjectLoaded;
        }
        #endregion ///////// Init and events  /////////

        
        #region Private methods

        // This method is used by the view to delete a Project.
        bool DeleteProject(Project toBeDeleted)
        {
            string currentPrjName = TheApp.Instance.AppState.LastProject;
            // The loaded project can never be deleted; the name comparison ignores case, so "Shop"
            // blocks "SHOP".
            if (String.Compare(toBeDeleted.Name, currentPrjName, StringComparison.InvariantCultureIgnoreCase) == 0) {
                return false;
            }

            // -1 means the count is unknown: the database is missing or returned no session list.
            int crSesCount = (-1);
            List<CrawlingSession> sessions;
            try {
                // If the database of this project does not exist, this will return false,
                // in which case we delete the project anyway.
                if (this.dbBuilder.Init(toBeDeleted.Name, false)) {
                    sessions = this.dbBuilder.GetAllCrawlingSessions();
                    if (sessions != null) {
                        crSesCount = sessions.Count;
                    }
                }
            }
            catch (BrameVel.Spider.Exceptions.NullCrawlingSessionExtractedException exCr) {
                TheApp.Instance.CommonUIHelper.ShowExceptionBox(TheApp.Instance.CommonUIHelper.MainForm, exCr);
                return false;
            }
            catch (Exception ex) {
                view.ShowErrorMessageBox(Strings.MessageTitleError, String.Format(System.Globalization.CultureInfo.InvariantCulture, Strings.ErrorOccurredWhileDeletingProject, toBeDeleted.Name, ex.Message));
                return false;
            }
            




            // The default message is for two or more sessions, e.g. count 5 shows the text with 5
            // filled in; the branches below replace it for -1, 0 and 1.
            string msg = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                Strings.ConfirmProjectDeletionWithMoreCrawlSessions,
                toBeDeleted.Name, crSesCount);
            if (crSesCount == -1) {
                msg = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    Strings.ConfirmProjectDeletionNoCrawlSessions, toBeDeleted.Name);
            } else if (crSesCount == 0) {
                msg = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    Strings.ConfirmProjectDeletionWithoutCrawlSessions, toBeDeleted.Name);
            } else if (crSesCount == 1) {
                msg = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    Strings.ConfirmProjectDeletionOneCrawlSession, toBeDeleted.Name);
            }

            bool askConf = view.AskDeletionConfirmation(Strings.MessageTitleWarning, msg);
            if (askConf) { 
                // delete it
                try {
                    TheApp.Instance.Projects.RemoveProject(toBeDeleted);
                }
                catch (Helpers.ProjectHandlingException ex) {
                    view.ShowErrorMessageBox(Strings.MessageTitleError, ex.Message);
                    return false;
                }
                return true;
            } else {
                return false;
            }
        }


        // This method is used by the view to load a Project.
        public bool LoadProject(Project prj)
        {
            if (prj == null) {
                return false;
            }
            if (string.IsNullOrEmpty(prj.Name)) {
                return false;
            }

            String currentPrjName = TheApp.Instance.AppState.LastProject;
            // If already loaded, return
            if (currentPrjName == prj.Name) {
                return false;
            }

            CommandEventArgs commandArg = new CommandEventArgs(CommandType.LoadProject,
                null,
                null,
                FrameworkForms.StartProjectFormController.StartMode.LoadProject,
                prj.Name, null, null, -1,
                null);
            // Failed is read as soon as Invoke returns, so the result depends on the command
            // having set it before returning.
            TheApp.Instance.Commands.Invoke(commandArg);

            // The function returns false if the project failed to be loaded
            return !commandArg.Failed;
        }

        // This method loads the group of projects in the view.
        internal void LoadProjectsGroup()
        {
            processEvents = false;
            LoadPrjList();
            processEvents = true;
        }

        // This method loads the list of projects in the view.
        void LoadPrjList()
        {
            // After binding, looks for the first row whose name matches the loaded project,
            // ignoring case. It selects that row's first-column cell and records it as
            // currentProject; if no row matches, currentProject keeps its old value.
            view.BindProjects(TheApp.Instance.Projects);

            string loadedProjectName = TheApp.Instance.AppState.LastProject;
            int nameColInd = view.GetFirstColumnIndex();

            int rowsCount = view.GetRowsCount();
            for (int i = 0; i < rowsCount; i++) {
                Project prjEntrance = view.GetProjectAtRow(i);
                if (prjEntrance != null && 
                    string.Compare(prjEntrance.Name, loadedProjectName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    view.ClearRowsSelection();
                    view.SelectRowAndCell(i, nameColInd);
                    this.currentProject = prjEntrance;
                    break;
                }
            }
        }
        #endregion //////// Private methods ////////

        #region Public methods
        // This method is called by the view when a cell is clicked.
        // It is used to check if the action performed requires a project operation
        // and calls the correspondig method to perform that operation.
        // Project operations: Open, delete, rename.
        public void gridRecentProjects_CellClick(int rowIndex, int colIndex)
        {
            if (!this.processEvents) {
                return;
            }
            if (rowIndex < 0) {
                return;
            }
            if (colIndex < 0) {
                return;
            }
            Project pr = view.GetProjectAtRow(rowIndex);
            if (pr == null) {
                return;
            }

            // Reference comparison with the project object held from the last selection or load.
            if (this.currentProject == pr) {
                return;
            }


            ProjectOperation operation = view.GetProjectOperation(colIndex);
            switch (operation) {
                case ProjectOperation.Open:
                    if (LoadProject(pr)) {
                        this.currentProject = pr;
                    }
                    break;
                case ProjectOperation.Delete:
                    // Must delete the project from the list and must
                    // delete the project dir.
                    ProjectCollection projs = TheApp.Instance.Projects;
                    // With an empty or missing collection there is nothing to delete, and the
                    // method returns before calling DeleteProject.
                    if (projs == null || projs.Count == 0) {
                        return;
                    }
                    bool del = DeleteProject(pr);
                    if (del) {
                        // A successful delete leaves no row selected.
                        view.ClearRowsSelection();
                    }
                    break;
                case ProjectOperation.Rename:

                    // The edit opens in the name column, whichever column was clicked.
                    string cellOldValue = pr.Name; 
                    int nameColInd = this.view.GetNameColumnIndex();

                    this.view.StartEditCell(rowIndex, nameColInd);
                    // Save the old cell value so we can compare it in the scope of cell validation.
                    this.editedCellOldValue = cellOldValue;
                    break;
            }
        }

        /// <summary>
        /// Ends the rename state, so unchanged-name shortcuts in IsProjectNameValid stop applying.
        /// </summary>
        public void EndEditCell()
        {
            this.editedCellOldValue = null;
        }

        // This method is called by the view when a cell is double-clicked.
        // It is used to check if the action performed requires a project operation.
        // Project operations: Opening.
        public void gridRecentProjects_CellDoubleClick(int rowIndex, int colIndex)
        {
            if (!this.processEvents) {
                return;
            }
            if (rowIndex < 0 || colIndex < 0) {
                return;
            }

            Project pr = view.GetProjectAtRow(rowIndex);
            if (this.currentProject == pr) {
                return;
            }

            if (LoadProject(pr)) {
                this.currentProject = pr;
            }
        }
        
        /// <summary>
        /// During a rename, a name equal to the old one ignoring case is accepted without further
        /// checks: editing "Shop" to "shop" returns true even though "Shop" is in the collection.
        /// Any other name goes through the full check.
        /// </summary>
        public bool IsProjectNameValid(string prjName, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (!string.IsNullOrEmpty(editedCellOldValue) &&
                string.Compare(editedCellOldValue, prjName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // No operation was done, so this is a good name
                return true;
            }

            return IsProjectNameValid_Static(prjName, out errorMessage);
        }

        /// <summary>
        /// First checks that the name is valid as a file name, then that no existing project has
        /// it, ignoring case. errorMessage is empty only when the method returns true.
        /// </summary>
        public static bool IsProjectNameValid_Static(string prjName, out string errorMessage)
        {
            errorMessage = string.Empty;
            IFSNameHelper hlp = IocContainer.GetFileSystemNameHelper();
            FSNameHelper.FileNameValidationResult valRes = hlp.ValidateFileName(prjName);
            if (valRes == FSNameHelper.FileNameValidationResult.OK) {
                // Check if the project already exists
                ProjectCollection progCol = TheApp.Instance.Projects;
                if (progCol != null) {
                    var prj = progCol.FirstOrDefault(x => String.Compare(x.Name, prjName, StringComparison.InvariantCultureIgnoreCase) == 0);
                    if (prj != null) {
                        errorMessage = Strings.StartProjectErrorMessageProjectNameAlreadyExists;
                        return false;
                    }
                }

                return true;
            }

            // Only blank names and invalid characters get their own message; reserved words, names
            // that are too long, and any other result share the generic one.
            switch (valRes) {
                case FSNameHelper.FileNameValidationResult.Blank:
                    errorMessage = Strings.StartProjectErrorMessageProjectNameBlank;
                    break;
                case FSNameHelper.FileNameValidationResult.InvalidChars:
                    errorMessage = Strings.StartProjectErrorMessageProjectNameInvalidChars;
                    break;
                case FSNameHelper.FileNameValidationResult.ReservedWord:
                    errorMessage = Strings.InvalidProjectName;
                    break;
                case FSNameHelper.FileNameValidationResult.TooLong:
                    errorMessage = Strings.InvalidProjectName;
                    break;
                default:
                    errorMessage = Strings.InvalidProjectName;
                    break;
            }
            return false;
        }
        #endregion ///////// Public methods /////////
    }
}
