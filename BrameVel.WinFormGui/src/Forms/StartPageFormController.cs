/*
 * Drives the start page: it lists the crawl sessions, shows the product name, the current project
 * and the administered sites, and turns link and button clicks into application commands or help
 * events. Subscriptions come in two pairs. Project-load events are attached in the constructor and
 * removed in OnFormClosed. EditionChanged is attached in OnLoad and removed in OnDispose. The
 * sessions grid is reloaded on data ready and after every project load.
 */
using System;
using System.Windows.Forms;

using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

using BrameVel.BL;

using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Forms
{
	public class StartPageFormController : TabFormController, ICloseController
	{
		private IStartPageFormView view;

		public StartPageFormController(IStartPageFormView view)
			: base(view)
		{
			this.view = view;
			view.InitSessionsGrid(this);
			// The start page skips the load-progress display.
			this.DontUseLoadProgress = true;

			// Called directly, not from an idle event; it only attaches the project-load handlers.
			Application_Idle(this, EventArgs.Empty);
		}

		public void OnDispose()
		{
			TheApp app = TheApp.Instance;
			app.EditionChanged -= Instance_EditionChanged;
		}
		private void Application_Idle(object sender, EventArgs e)
		{
			TheApp app = TheApp.Instance;
			app.BeforeProjectLoaded += Instance_BeforeProjectLoaded;
			app.ProjectLoaded += Instance_ProjectLoaded;
		}

		public void EmptySessionsGridC2A_AddTheFirstItem(object sender, EventArgs e)
		{
			TheApp.Instance.Commands.Invoke(CommandType.NewCrawl);
		}

		#region ICloseController Members

		public void CloseForm()
		{
			view.CloseForm();
			view.DisposeForm();
			view = null;
			Dispose(true);
		}

		public void OnFormClosed()
		{
			TheApp app = TheApp.Instance;
			app.BeforeProjectLoaded -= Instance_BeforeProjectLoaded;
			app.ProjectLoaded -= Instance_ProjectLoaded;
		}

		#endregion

		protected override void LoadUIOnDataReady()
		{
			// Unlike SitemapCreateController, there is no null check on view here, so this must
			// not run after CloseForm.
			if (this.view.IsFormDisposed)
				return;

			LoadSessions();
			
			base.LoadUIOnDataReady();
		}
		private void LoadSessions()
		{
			ISessionCollection<CrawlingSession> sessions = TheApp.Instance.Sessions;
			view.LoadSessions(sessions);
		}

		public void OnLoad()
		{
			TheApp app = TheApp.Instance;

			app.EditionChanged += Instance_EditionChanged;
			// Called once by hand with null args so the product name is filled in before any
			// edition change.
			Instance_EditionChanged(this, null);
			view.SetAdministeredSitesData(app.AdministeredSites);
			view.SetCurrentProjectText(app.AppState.LastProject);
		}

		/// <summary>
		/// Shows the product name of the current edition.
		/// </summary>
		public void Instance_EditionChanged(object sender, ItemEventArgs<IEditionMediator> e)
		{
			// With null args, as from OnLoad, the edition comes from the IoC container.
			IEditionMediator edition = (e != null && e.Item != null) ? e.Item : IocContainer.GetEditionMediator();

			this.view.SetProductNameText(edition.ProductName);
		}

		public void VssHP_LinkClicked(IntPtr handle)
		{
			BrowserLauncher.LaunchTaggedUrl(SiteURL.GetPageUrl(SiteURL.SitePage.HomePage), CampaignTag.StartPage, handle);
		}
		public void GettingStarted_LinkClicked(IntPtr handle)
		{
			BrowserLauncher.LaunchTaggedUrl(SiteURL.GetPageUrl(SiteURL.SitePage.GettingStarted), CampaignTag.StartPage, handle);
		}
		internal void ViewHelp_LinkClicked()
		{
			// HelpJustShow opens help without any project action; the remaining arguments are
			// neutral placeholders.
			TheApp.Instance.Commands.Invoke(new CommandEventArgs(CommandType.ViewHelp, null, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null) { HelpJustShow = true });
		}

		public void StartNewProject_LinkClicked()
		{
			TheApp.Instance.Commands.Invoke(CommandType.NewProject, null, null, StartProjectFormController.StartMode.NewProject, null, null, null, -1, null);
		}

		public void AdministeredSites_Click()
		{
			TheApp.Instance.Commands.Invoke(CommandType.AdministeredSites);
		}

		public void OpenSessionMng_Click()
		{
			CrawlingSession crawlSession = view.GetCurrentSession();
			// Passes the session selected in the grid, so session management can start on it.
			TheApp.Instance.Commands.Invoke(CommandType.ManageSessions, crawlSession, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null);
		}

		private void Instance_BeforeProjectLoaded(object sender, EventArgs e)
		{
			view.Instance_BeforeProjectLoaded();
		}
		/// <summary>
		/// A new project brings new sessions, so the project label and the grid are both refreshed.
		/// </summary>
		private void Instance_ProjectLoaded(object sender, EventArgs e)
		{
			view.SetCurrentProjectText(TheApp.Instance.AppState.LastProject);
			view.Instance_ProjectLoaded();
			LoadSessions();
		}
		public void GridSessions_CellDoubleClick()
		{
			// Unlike OpenSessionMng_Click, no session is passed here.
			TheApp.Instance.Commands.Invoke(CommandType.ManageSessions);
		}
		#region Help events
		internal void RaiseVSSHelpEvent_Projects()
		{
			TheApp.Instance.RaiseVSSHelpEvent("StartPage_Projects");
		}

		internal void RaiseVSSHelpEvent_CurrentProject()
		{
			TheApp.Instance.RaiseVSSHelpEvent("StartPage_CurrentProject");
		}
		internal void RaiseVSSHelpEvent_RecentProjects()
		{
		}

		internal void RaiseVSSHelpEvent_Sessions()
		{
			TheApp.Instance.RaiseVSSHelpEvent("StartPage_Sessions");
		}

		internal void RaiseVSSHelpEvent_VerifiedSites()
		{
			TheApp.Instance.RaiseVSSHelpEvent("StartPage_AdministeredSites");
		}
		#endregion
	}
}
