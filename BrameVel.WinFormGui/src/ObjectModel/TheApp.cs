/*
 * The application object: one instance holds what the whole program shares, the saved state, the
 * command bus, the project database builder, the projects, sessions, filters and sites of the
 * loaded project, the main form, the current language and the last update check. It raises the
 * program-wide events (language and edition changes, project loading, help shown or hidden,
 * application events for telemetry, application exceptions) and shows message boxes on the main
 * form's thread.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.IPC;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class TheApp
    {
        private static readonly TheApp instance = new TheApp();
        private readonly object syncRoot = new object();
        private readonly Commands commands = new Commands();
        private AppState appState;
        private CultureInfo currentLanguage;
        private MainForm mainForm;
        private DBBuilder dbBuilder;
        private ProjectCollection projects;
        private SessionCollection sessions;
        private SessionDataPool sessionDataPool;
        private SessionDeletionService sessionDeletionService;
        private Screenshots shots;
        private AdministeredSiteCollection administeredSites;
        private CustomFilterCollection customFilters;
        private ExpressionsSetCollection expressionsSets;

        private TheApp()
        {
        }

        public static TheApp Instance
        {
            get { return instance; }
        }

        #region Events

        public event EventHandler LanguageChanged;
        /// <summary>
        /// Raised after LanguageChanged, once every view has reloaded its texts.
        /// </summary>
        public event EventHandler PostLanguageChanged;
        public event EventHandler<ItemEventArgs<IEditionMediator>> EditionChanged;
        public event EventHandler<AppEventArgs> AppEvent;
        public event EventHandler<ItemEventArgs<ApplicationException>> AppExceptionRaised;
        public event EventHandler BeforeProjectLoaded;
        public event EventHandler ProjectLoaded;
        public event EventHandler HelpOnLineShown;
        public event EventHandler HelpOnLineHidden;

        #endregion

        #region Properties

        /// <summary>
        /// The saved application state, read from disk on first use.
        /// </summary>
        public AppState AppState
        {
            get
            {
                lock (syncRoot)
                {
                    if (appState == null)
                        appState = AppState.Read();
                    return appState;
                }
            }
        }

        public ICommonUIHelper CommonUIHelper { get; set; }

        public Commands Commands
        {
            get { return commands; }
        }

        /// <summary>
        /// True when the views run on the Eto toolkit instead of Windows Forms.
        /// </summary>
        public bool Eto { get; private set; }

        /// <summary>
        /// Whether output panes write coloured text.
        /// </summary>
        public bool ColorOutput { get; set; }

        /// <summary>
        /// Setting it switches the UI culture of the program and raises LanguageChanged and then
        /// PostLanguageChanged.
        /// </summary>
        public CultureInfo CurrentLanguage
        {
            get { return currentLanguage; }
            set
            {
                currentLanguage = value;
                if (value == null)
                    return;
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
                Strings.Culture = value;
                RaiseEvent(LanguageChanged);
                RaiseEvent(PostLanguageChanged);
            }
        }

        /// <summary>
        /// The main window, created on first use.
        /// </summary>
        public MainForm MainForm
        {
            get
            {
                if (mainForm == null)
                {
                    mainForm = new MainForm();
                    if (CommonUIHelper != null)
                        CommonUIHelper.MainForm = mainForm;
                }
                return mainForm;
            }
        }

        /// <summary>
        /// The answer of the update check made at startup, or null.
        /// </summary>
        public ProductReleaseDownloadable LastUpdate { get; set; }

        public DBBuilder TheDbBuilder
        {
            get
            {
                lock (syncRoot)
                {
                    if (dbBuilder == null)
                    {
                        // The projects stand where the saved state puts them, and the last project
                        // is the one the main window asks for at startup.
                        DBBuilder.Storage = AppState.Storage;
                        DBBuilder.ProjectsPath = AppState.CustomProjectPath;
                        dbBuilder = new DBBuilder();
                        dbBuilder.ProjectsManager.ProjectName = AppState.LastProject;
                    }
                    return dbBuilder;
                }
            }
        }

        public ProjectCollection Projects
        {
            get { return projects ?? (projects = IocContainer.GetProjectCollection()); }
        }

        /// <summary>
        /// The crawl sessions of the loaded project.
        /// </summary>
        public SessionCollection Sessions
        {
            get
            {
                if (sessions == null)
                {
                    var collection = (SessionCollection)CommonUIHelper.SessionCollectionFactory();
                    collection.Init();
                    sessions = collection;
                }
                return sessions;
            }
        }

        public SessionDataPool SessionDataPool
        {
            get { return sessionDataPool ?? (sessionDataPool = new SessionDataPool()); }
        }

        public SessionDeletionService SessionDeletionHelper
        {
            get { return sessionDeletionService ?? (sessionDeletionService = new SessionDeletionService()); }
        }

        public Screenshots Shots
        {
            get { return shots ?? (shots = new Screenshots()); }
        }

        public AdministeredSiteCollection AdministeredSites
        {
            get { return administeredSites ?? (administeredSites = IocContainer.GetAdministeredSiteCollection()); }
        }

        public CustomFilterCollection CustomFilters
        {
            get { return customFilters ?? (customFilters = IocContainer.GetCustomFilterCollection()); }
        }

        public ExpressionsSetCollection ExpressionsSets
        {
            get { return expressionsSets ?? (expressionsSets = IocContainer.GetExpressionsSetCollection()); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reloads what belongs to the project after another project has been loaded.
        /// </summary>
        public void ReInitAll()
        {
            RaiseEvent(BeforeProjectLoaded);
            SessionDataPool.Clear();
            if (sessions != null)
                sessions.Init();
            customFilters = null;
            expressionsSets = null;
            projects = null;
            RaiseEvent(ProjectLoaded);
        }

        /// <summary>
        /// Runs show, which opens a message box, on the main form's thread.
        /// </summary>
        public void ShowMessageBox(Func<DialogResult> show)
        {
            var form = mainForm;
            if (form != null && !form.IsDisposed && form.InvokeRequired)
                form.Invoke(show);
            else
                show();
        }

        public void DisplayError(string message)
        {
            ShowMessageBox(() => MessageBox.Show(mainForm, message, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error));
        }

        /// <summary>
        /// Runs func with arg on the main form's thread and gives back its result.
        /// </summary>
        public void InvokeWithReturn<T>(T arg, Func<T, bool> func, out bool result)
        {
            var form = mainForm;
            if (form != null && !form.IsDisposed && form.InvokeRequired)
                result = (bool)form.Invoke(func, arg);
            else
                result = func(arg);
        }

        /// <summary>
        /// Points the help window at the topic with the given id.
        /// </summary>
        public void RaiseVSSHelpEvent(string helpId)
        {
            var ipc = MainFormIPCController.Instance;
            if (ipc != null)
                ipc.HandleHelpId(helpId);
        }

        public void RaiseHelpOnLineShown()
        {
            RaiseEvent(HelpOnLineShown);
        }

        public void RaiseHelpOnLineHidden()
        {
            RaiseEvent(HelpOnLineHidden);
        }

        public void RaiseAppEvent(AppEventArgs e)
        {
            var handler = AppEvent;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Tells every listener the edition now in force.
        /// </summary>
        public void FireOnEditionChangedEvent()
        {
            var handler = EditionChanged;
            if (handler != null)
                handler(this, new ItemEventArgs<IEditionMediator>(IocContainer.GetEditionMediator()));
        }

        public void FireAppExceptionEvent(ApplicationException exception)
        {
            var handler = AppExceptionRaised;
            if (handler != null)
                handler(this, new ItemEventArgs<ApplicationException>(exception));
        }

        /// <summary>
        /// Refreshes the views bound to the session list after the page count of a session
        /// changed.
        /// </summary>
        public void OnCrawledPageNumberHasChanged(object sender, CrawlingSession session)
        {
            if (sessions == null)
                return;
            int index = sessions.IndexOf(session);
            if (index >= 0)
                sessions.ResetItem(index);
        }

        /// <summary>
        /// Lets the user choose which columns of the grid are shown.
        /// </summary>
        public void ShowGridColumnsPicker(IDataGridViewExView grid)
        {
            using (var dialog = new GridColumsChoserDialog())
            {
                new GridColumsChoserDialogController(dialog, grid);
                dialog.ShowDialog(mainForm);
            }
        }

        private void RaiseEvent(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion
    }
}
