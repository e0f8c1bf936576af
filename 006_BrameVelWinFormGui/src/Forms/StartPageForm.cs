/*
 * Runs the start page tab, which shows the product name, the current and recent projects, the
 * administered sites and the crawling sessions. Its links open site pages in a browser, and its
 * buttons send commands through TheApp.Instance.Commands. The constructor sets up the sessions
 * grid and its empty-grid prompt. Project-load events are hooked on the first idle pass and
 * unhooked in OnFormClosed. The sessions grid is rebound to TheApp.Instance.Sessions when data is
 * ready and again after each project load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public partial class StartPageForm : TabForm
    {
        #region private fields

        /// <summary>
        /// Wraps gridSessions so an empty grid shows a prompt whose link starts a new crawl. It is
        /// disposed and set to null in Dispose.
        /// </summary>
        private EmptyControlC2A<DataGridView> emptySessionsGridC2A;

        #endregion

        #region constructors

        public StartPageForm()
        {
            InitializeComponent();
            Icon = ImgResources.head_BrameVelChameleon;
            // The designer leaves MandatoryColumns null, so the four identifying session columns
            // are assigned here at runtime.
            gridSessions.MandatoryColumns = new List<DataGridViewColumn> { colID, colSessionName, colDomain, colBaseUri };
            // This stops the grid from adding a column for every public property when LoadSessions
            // binds a SessionCollection. Only the eight designer columns, matched by
            // DataPropertyName, are shown.
            gridSessions.AutoGenerateColumns = false;
            emptySessionsGridC2A = new EmptyControlC2A<DataGridView>(new RowDataGridViewWrapper(gridSessions))
            {
                LabelMessage = Resources.Strings.EmptySessionGridLabelMessage,
                LinkMessage = Resources.Strings.EmptyGridLinkMessage
            };
            emptySessionsGridC2A.AddTheFirstItem += EmptySessionsGridC2A_AddTheFirstItem;
            Application.Idle += Application_Idle;
        }

        /// <summary>
        /// Runs once: the handler removes itself before it subscribes to the project events, so
        /// later idle passes do nothing.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            Application.Idle -= Application_Idle;
            TheApp app = TheApp.Instance;
            app.BeforeProjectLoaded += Instance_BeforeProjectLoaded;
            app.ProjectLoaded += Instance_ProjectLoaded;
        }

        private void EmptySessionsGridC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            // The empty-grid link starts a new crawl in LoadProject mode.
            TheApp.Instance.Commands.Invoke(CommandType.NewCrawl, null, null, StartProjectForm.StartMode.LoadProject, null, null, null, -1, null);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // If the form closes before the first idle pass, this stops Application_Idle from
            // later subscribing a closed form to the app's project events.
            Application.Idle -= Application_Idle;
            TheApp app = TheApp.Instance;
            app.BeforeProjectLoaded -= Instance_BeforeProjectLoaded;
            app.ProjectLoaded -= Instance_ProjectLoaded;
        }

        #endregion

        #region overrides

        protected override void LoadUIOnDataReady()
        {
            // A data-ready callback can arrive after the form is disposed; the grid must not be
            // touched then.
            if (IsDisposed) return;
            LoadSessions();
            base.LoadUIOnDataReady();
        }

        private void LoadSessions()
        {
            SessionCollection sessions = TheApp.Instance.Sessions;
            
            // Replaces the design-time binding source with the app's live collection. It is called
            // on data ready and after every ProjectLoaded, so the grid always follows the current
            // project.
            gridSessions.DataSource = sessions;
        }

        #endregion//overrides

        #region event handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            recentProjectsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            TheApp.Instance.EditionChanged += Instance_EditionChanged;
            // A direct call fills the product label once at load, before any EditionChanged event
            // fires.
            Instance_EditionChanged(this, EventArgs.Empty);
            gridAdministeredSites.SetDataSource(TheApp.Instance.AdministeredSites);
            recentProjectsGridView.LoadProjectsGroup();
            txtCurrentProject.Text = TheApp.Instance.AppState.LastProject;
        }

        private void Instance_EditionChanged(object sender, EventArgs e)
        {
            IEditionMediator mediator = IocContainer.GetEditionMediator();
            lblProductName.Text = mediator.ProductName;
        }

        protected override void RefreshLocalizedContent()
        {
            base.RefreshLocalizedContent();
            // The product name and the empty-grid messages come from localized resources, so they
            // are read again after a culture change.
            Instance_EditionChanged(this, EventArgs.Empty);
            emptySessionsGridC2A.LabelMessage = Resources.Strings.EmptySessionGridLabelMessage;
            emptySessionsGridC2A.LinkMessage = Resources.Strings.EmptyGridLinkMessage;

        }

        private void lnkVssHP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BrowserLauncher.LaunchTaggedUrl(SiteURL.GetPageUrl(SiteURL.SitePage.HomePage),
                CampaignTag.StartPage, this);
        }

        private void lnkGettingStarted_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BrowserLauncher.LaunchTaggedUrl(SiteURL.GetPageUrl(SiteURL.SitePage.GettingStarted),
                CampaignTag.StartPage, this);
        }

        private void linkStartNewProject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TheApp.Instance.Commands.Invoke(CommandType.NewProject, null, null, StartProjectForm.StartMode.NewProject,
                                            null, null, null, -1, null);
        }

        private void btnAdministeredSites_Click(object sender, EventArgs e)
        {
            TheApp.Instance.Commands.Invoke(CommandType.AdministeredSites, null, null,
                                            StartProjectForm.StartMode.LoadProject, null, null, null, -1, null);
        }

        private void btnOpenSessionMng_Click(object sender, EventArgs e)
        {
            TheApp.Instance.Commands.Invoke(CommandType.ManageSessions, null, null,
                                            StartProjectForm.StartMode.LoadProject, null, null, null, -1, null);
        }

        private void Instance_BeforeProjectLoaded(object sender, EventArgs e)
        {
            // The recent-projects list stays disabled from BeforeProjectLoaded until ProjectLoaded
            // re-enables it.
            recentProjectsGridView.Enabled = false;
        }

        private void Instance_ProjectLoaded(object sender, EventArgs e)
        {
            recentProjectsGridView.Enabled = true;
            txtCurrentProject.Text = TheApp.Instance.AppState.LastProject;
            LoadSessions();
        }

        private void gridSessions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only non-null values in the completion-reason column are rewritten. The enum becomes
            // display text, and FormattingApplied stops the grid's default formatting from
            // overriding it.
            if (e.ColumnIndex == colCompletionReason.Index && e.Value != null)
            {
                CompletionReason cr = (CompletionReason)e.Value;
                e.Value = SessionHeadDescriptor.GetTextualCompletionReason(cr);
                e.FormattingApplied = true;
            }
        }
        #endregion

        /// <summary>
        /// Returning true keeps this tab open across project changes; Instance_ProjectLoaded
        /// refreshes its contents.
        /// </summary>
        public override bool CanSurvivePrjChange
        {
            get { return true; }
        }

        private void gridSessions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Every double-click, whatever the row or column, opens session management, the same
            // as btnOpenSessionMng.
            TheApp.Instance.Commands.Invoke(CommandType.ManageSessions, null, null, 
                StartProjectForm.StartMode.LoadProject, null, null, null, -1, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // EditionChanged is unhooked here because OnFormClosed removes only the idle and
                // project-load handlers.
                TheApp.Instance.EditionChanged -= Instance_EditionChanged;
                if (emptySessionsGridC2A != null)
                {
                    emptySessionsGridC2A.AddTheFirstItem -= EmptySessionsGridC2A_AddTheFirstItem;
                    emptySessionsGridC2A.Dispose();
                    emptySessionsGridC2A = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
