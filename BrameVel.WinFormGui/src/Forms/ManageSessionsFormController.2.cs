/*
 * Controller for the tab that lists stored crawl sessions. It forwards changes in the app-wide
 * session collection, deletion events and edition changes to the view. It also turns the view's
 * row selection into commands: new crawl, crawl again, rename, remove and update. Session
 * collection events are muted while a project loads, and the full list is reloaded once loading
 * ends. CloseForm drops the view, and OnFormClosed detaches the handlers attached in the
 * constructor.
 */
using System;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Resources;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.EditionMediators;

namespace BrameVel.WinFormGui.Forms
{
	public class ManageSessionsFormController : TabFormController, ICrawlSessionViewer, ICloseController
	{
		IManageSessionsFormView view;
		private BrameVel.Spider.DB.DBBuilder db = TheApp.Instance.TheDbBuilder;
		/// <summary>
		/// True except between BeforeProjectLoaded and ProjectLoaded. While false, per-item session
		/// events are ignored.
		/// </summary>
		bool processEvents;

		public ManageSessionsFormController(IManageSessionsFormView view)
			: base(view)
		{
			this.view = view;

			this.DontUseLoadProgress = true;

			var theApp = TheApp.Instance;
			var sessions = theApp.Sessions;
			sessions.ItemAdded += Sessions_ItemAdded;
			sessions.ItemRemoved += new EventHandler<ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemRemoved);
			sessions.ItemsCleared += new EventHandler<ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemsCleared);
			theApp.BeforeProjectLoaded += new EventHandler(Instance_BeforeProjectLoaded);
			theApp.ProjectLoaded += new EventHandler(Instance_ProjectLoaded);
			this.processEvents = true;

			theApp.SessionDeletionHelper.DeletionStarted += new EventHandler<EventArgs>(sessionDeletionHelper_DeletionStarted);

			TheApp.Instance.EditionChanged += view.instance_editionChanged;
			// Pushes the current edition to the view once so that it starts in the right state
			// before any change event arrives.
			view.instance_editionChanged(this, null);
		}

		void sessionDeletionHelper_DeletionStarted(object sender, EventArgs e)
		{
			view.sessionDeletionHelper_DeletionStarted(sender, e);
		}

		#region ICloseController members
		public void CloseForm()
		{
			view.CloseForm();
			view.DisposeForm();
			// Clearing the view lets LoadUIOnDataReady return early if data arrives after the form
			// is closed.
			this.view = null;

			this.Dispose(true);
		}
		#endregion

		/// <summary>
		/// Detaches the session, project, deletion and edition handlers attached in the constructor.
		/// Otherwise these app-wide objects would keep calling into a closed view.
		/// </summary>
		public void OnFormClosed()
		{
			var theApp = TheApp.Instance;
			var sessions = theApp.Sessions;
			sessions.ItemAdded -= new EventHandler<ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemAdded);
			sessions.ItemRemoved -= new EventHandler<ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemRemoved);
			sessions.ItemsCleared -= new EventHandler<ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemsCleared);
			theApp.BeforeProjectLoaded -= new EventHandler(Instance_BeforeProjectLoaded);
			theApp.ProjectLoaded -= new EventHandler(Instance_ProjectLoaded);
			theApp.EditionChanged -= view.instance_editionChanged;

			theApp.SessionDeletionHelper.DeletionStarted -= new EventHandler<EventArgs>(sessionDeletionHelper_DeletionStarted);
		}

		protected override void LoadUIOnDataReady()
		{
			// Data may become ready after the form has been closed or disposed, so there is
			// nothing to load then.
			if (this.view == null || this.view.IsFormDisposed)
			{
				return;
			}

			this.view.LoadSessions();

			base.LoadUIOnDataReady();
		}

		private void Sessions_ItemAdded(object sender, ItemChangedEventArgs<CrawlingSession> e)
		{
			if (!this.processEvents)
			{
				return;
			}

			// Each collection handler forwards the event to the view unchanged, but only while
			// events are being processed.
			this.view.Sessions_ItemAdded(sender, e);
		}

		private void Sessions_ItemRemoved(object sender, ItemChangedEventArgs<CrawlingSession> e)
		{
			if (!this.processEvents)
			{
				return;
			}

			this.view.Sessions_ItemRemoved(sender, e);
		}

		private void Sessions_ItemsCleared(object sender, ItemChangedEventArgs<CrawlingSession> e)
		{
			if (!this.processEvents)
			{
				return;
			}

			this.view.Sessions_ItemsCleared(sender, e);
		}

		private void Instance_BeforeProjectLoaded(object sender, EventArgs e)
		{
			this.processEvents = false;
		}

		private void Instance_ProjectLoaded(object sender, EventArgs e)
		{
			this.processEvents = true;
			// Collection events during the load were skipped, so the whole list is reloaded
			// instead of patched.
			this.view.LoadSessions();
		}

		public void UpdateItem(CrawlingSession crawlSession)
		{
			// Queues an update operation for the session through the shared DBBuilder from TheApp.
			var storableItem = new DBBuilder.StorableItem(crawlSession, DBBuilder.StorableItem.StoreOp.Update);
			this.db.StoreItem(storableItem);
		}


		#region ICrawlSessionViewer members

		/// <summary>
		/// Provides a command mechanism to set off the creation of a new crawl session
		/// </summary>
		public void LaunchCommand(BrameVel.WinFormGui.ObjectModel.CommandType cmd)
		{
			// Commands act on the session in the selected row. With no selection, nothing is
			// invoked.
			var session = this.view.GetRowCrawlSession();

			if (session == null) return;

			TheApp.Instance.Commands.Invoke(cmd,		// command to launch
				session											// crawl to load					
				);
		}

		public void NewCrawl()
		{
			TheApp.Instance.Commands.Invoke(CommandType.NewCrawl, null, null);
		}

		public void CrawlAgain()
		{
			CrawlingSession crawl = this.view.GetRowCrawlSession();

			if (crawl == null)
			{
				return;
			}

			// The edition mediator can refuse some crawl types. URL lists need
			// CanCrawlFreeUrlList, and both XML and HTML sitemaps need CanCrawlSitemap. Those two
			// sitemap types share one warning message.
			var editionMediator = IocContainer.GetEditionMediator();
			if (crawl.CrawlType == EnumCrawlType.UrlList && !editionMediator.CanCrawlFreeUrlList)
			{
				this.view.ShowWarningMessageBox(Strings.MessageTitleWarning, Strings.CommunityEditionCannotCrawlUrlsList);
				return;
			}
			if (crawl.CrawlType == EnumCrawlType.Sitemap && !editionMediator.CanCrawlSitemap)
			{
				this.view.ShowWarningMessageBox(Strings.MessageTitleWarning, Strings.CommunityEditionCannotCrawlSitemapsOrRobots);
				return;
			}
			if (crawl.CrawlType == EnumCrawlType.HtmlSitemap && !editionMediator.CanCrawlSitemap)
			{
				this.view.ShowWarningMessageBox(Strings.MessageTitleWarning, Strings.CommunityEditionCannotCrawlSitemapsOrRobots);
				return;
			}

			TheApp.Instance.Commands.Invoke(CommandType.CrawlAgain, crawl, null);
		}

		public void RenameSession()
		{
			CrawlingSession crawl = this.view.GetRowCrawlSession();

			if (crawl == null)
			{
				return;
			}

			// A session that the data pool reports as having open clients cannot be renamed. The
			// same rule blocks removal below.
			if (TheApp.Instance.SessionDataPool.HasClientsOpen(crawl))
			{
				this.view.ShowStopMessageBox(Strings.MessageTitleCannotRenameCrawlSession, Strings.MessageBodyCannotRenameCrawlSession);

				return;
			}

			this.view.DoRenameSession();
		}

		public void RemoveSession()
		{
			CrawlingSession crawl = this.view.GetRowCrawlSession();

			if (crawl == null)
			{
				return;
			}

			if (TheApp.Instance.SessionDataPool.HasClientsOpen(crawl))
			{
				this.view.ShowStopMessageBox(Strings.MessageTitleCannotRemoveCrawlSession,
					Strings.MessageBodyCannotRemoveCrawlSession);

				return;
			}

			// Deletion goes through the shared deletion helper only after the user answers yes.
			// That helper raises DeletionStarted, which is forwarded to the view.
			var result = this.view.ShowYesNoMessageBox(Strings.MessageTitleRemoveCrawlSession, Strings.MessageConfirmRemoveCrawlSession);
			if (result)
			{
				TheApp.Instance.SessionDeletionHelper.DeleteSession(crawl);
			}
		}

		public CrawlingSession CrawlSession
		{
			get { return this.view.CrawlSession; }
		}

		public ISiteCrawler Crawler
		{
			// This viewer lists stored sessions and exposes no crawler.
			get { return null; }
		}

		public event EventHandler<CrawlCountsEventArgs> CountsComputed;

		protected void OnCountsComputed(CrawlCountsEventArgs e)
		{
			// BeginInvoke runs the handlers asynchronously on a thread-pool thread, so they must
			// marshal any control access themselves.
			var eh = this.CountsComputed; if (eh != null) eh.BeginInvoke(this, e, null, null);
		}

		public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

		public void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
		{
			var eh = this.SessionChanged; if (eh != null) eh.BeginInvoke(this, e, null, null);
		}
		#endregion

		protected override void RefreshLocalizedContent()
		{
			base.RefreshLocalizedContent();
			view.RefreshLocalizedContent();
		}

		public void SetStartingData(object data)
		{
			// Any data that is not a CrawlingSession becomes null through the as cast.
			view.CrawlSession = data as CrawlingSession;
		}
	}
}
