/*
 * Controller for the saved crawl sessions window. It mirrors the application's session collection
 * in the view and carries out commands on the selected row. The constructor subscribes to
 * collection, project-load, deletion and edition events, and OnFormClosed removes them again,
 * except the edition handler. While a project loads, collection events are ignored and the list is
 * reloaded once afterwards. Commands on a session with open clients are refused with a message.
 */
using System;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms {
   public class ManageSessionsFormController : TabFormController,
      ICrawlSessionViewer, ICloseController {
      IManageSessionsFormView view;
      /// <summary>
      /// False between BeforeProjectLoaded and ProjectLoaded; while it is false, collection change
      /// events are not passed to the view.
      /// </summary>
      bool processEvents;
      private DBBuilder db = TheApp.Instance.TheDbBuilder;

      public ManageSessionsFormController(IManageSessionsFormView view) : base(view) {
         this.view = view;
         DontUseLoadProgress = true;
         TheApp theApp = TheApp.Instance;
         ISessionCollection<CrawlingSession> sessions = theApp.Sessions;
         sessions.ItemAdded += Sessions_ItemAdded;
         sessions.ItemRemoved += Sessions_ItemRemoved;
         sessions.ItemsCleared += Sessions_ItemsCleared;
         theApp.BeforeProjectLoaded += Instance_BeforeProjectLoaded;
         theApp.ProjectLoaded += Instance_ProjectLoaded;
         processEvents = true;
         SessionDeletionService sessionDeletionHelper = theApp.SessionDeletionHelper;
         sessionDeletionHelper.DeletionStarted += sessionDeletionHelper_DeletionStarted;
         // The view handler is subscribed directly and is also called once with null, so the view
         // shows the current edition before any change event arrives.
         TheApp.Instance.EditionChanged += view.instance_editionChanged;
         view.instance_editionChanged(this, null);
      }

      private void sessionDeletionHelper_DeletionStarted(object sender, EventArgs e) {
         view.sessionDeletionHelper_DeletionStarted(sender, e);
      }

      /// <summary>
      /// Closes and disposes the form, then clears the view reference; after this call, members
      /// that read the view must not be used.
      /// </summary>
      public void CloseForm() {
         view.CloseForm();
         view.DisposeForm();
         this.view = null;
         this.Dispose(true);
      }

      /// <summary>
      /// Must run when the form closes so that the application singletons stop referencing this
      /// controller.
      /// </summary>
      public void OnFormClosed() {
         TheApp theApp = TheApp.Instance;
         ISessionCollection<CrawlingSession> sessions = theApp.Sessions;
         sessions.ItemAdded -= Sessions_ItemAdded;
         sessions.ItemRemoved -= Sessions_ItemRemoved;
         sessions.ItemsCleared -= Sessions_ItemsCleared;
         theApp.BeforeProjectLoaded -= Instance_BeforeProjectLoaded;
         theApp.ProjectLoaded -= Instance_ProjectLoaded;
         theApp.EditionChanged -= view.instance_editionChanged;
         SessionDeletionService sessionDeletionHelper = theApp.SessionDeletionHelper;
         sessionDeletionHelper.DeletionStarted -= sessionDeletionHelper_DeletionStarted;
      }

      /// <summary>
      /// Loading is skipped when the form is already disposed or CloseForm has cleared the view.
      /// </summary>
      protected override void LoadUIOnDataReady() {
         if (view == null || view.IsFormDisposed)
            return;
         view.LoadSessions();
         base.LoadUIOnDataReady();
      }

      private void Sessions_ItemAdded(object sender, ItemChangedEventArgs<CrawlingSession> e) {
         if (!processEvents) return;
         view.Sessions_ItemAdded(sender, e);
      }

      private void Sessions_ItemRemoved(object sender, ItemChangedEventArgs<CrawlingSession> e) {
         if (!processEvents) return;
         view.Sessions_ItemRemoved(sender, e);
      }

      private void Sessions_ItemsCleared(object sender, ItemChangedEventArgs<CrawlingSession> e) {
         if (!processEvents) return;
         view.Sessions_ItemsCleared(sender, e);
      }

      /// <summary>
      /// Works with Instance_ProjectLoaded: events raised while the project's sessions are being
      /// replaced are dropped, and the whole list is rebuilt once the load ends.
      /// </summary>
      private void Instance_BeforeProjectLoaded(object sender, EventArgs e) {
         processEvents = false;
      }

      private void Instance_ProjectLoaded(object sender, EventArgs e) {
         processEvents = true;
         view.LoadSessions();
      }

      public void UpdateItem(CrawlingSession crawlSession) {
         var item = new DBBuilder.StorableItem(crawlSession,
            DBBuilder.StorableItem.StoreOp.UpdateFreeParams);
         db.StoreItem(item);
      }

      /// <summary>
      /// Does nothing when no row is selected; otherwise it runs the command on the selected
      /// session in LoadProject start mode.
      /// </summary>
      public void LaunchCommand(CommandType cmd) {
         CrawlingSession session = view.GetRowCrawlSession();
         if (session == null)
            return;
         TheApp.Instance.Commands.Invoke(cmd,
                                         session, null,
                                         StartProjectFormController.StartMode.LoadProject,
                                         null, null);
      }

      public void NewCrawl() {
         TheApp.Instance.Commands.Invoke(CommandType.NewCrawl);
      }

      /// <summary>
      /// Checks the selected session's crawl type against the edition: a URL list needs
      /// CanCrawlFreeUrlList, and both sitemap and robots crawls need CanCrawlSitemap and share one
      /// warning. A refused crawl only shows the warning; any other crawl type always goes ahead.
      /// </summary>
      public void CrawlAgain() {
         CrawlingSession session = view.GetRowCrawlSession();
         if (session == null)
            return;
         IEditionMediator medi = IocContainer.GetEditionMediator();
         if(session.CrawlType == EnumCrawlType.UrlList && !medi.CanCrawlFreeUrlList) {
            view.ShowWarningMessageBox(Strings.MessageTitleWarning,
                                       Strings.CommunityEditionCannotCrawlUrlsList);
         } else if(session.CrawlType == EnumCrawlType.Sitemap && !medi.CanCrawlSitemap) {
            view.ShowWarningMessageBox(Strings.MessageTitleWarning,
                                       Strings.CommunityEditionCannotCrawlSitemapsOrRobots);
         } else if (session.CrawlType == EnumCrawlType.Robots && !medi.CanCrawlSitemap) {
            view.ShowWarningMessageBox(Strings.MessageTitleWarning,
                                       Strings.CommunityEditionCannotCrawlSitemapsOrRobots);
         } else
            TheApp.Instance.Commands.Invoke(CommandType.CrawlAgain,
                                            session, null,
                                            StartProjectFormController.StartMode.LoadProject,
                                            null, null);
      }

      /// <summary>
      /// Renaming is refused while the session data pool reports open clients for the session; the
      /// view carries out the rename itself.
      /// </summary>
      public void RenameSession() {
         CrawlingSession session = view.GetRowCrawlSession();
         if(session == null)
            return;
         if(TheApp.Instance.SessionDataPool.HasClientsOpen(session)) {
            view.ShowStopMessageBox(Strings.MessageTitleCannotRenameCrawlSession,
                                    Strings.MessageBodyCannotRenameCrawlSession);
         }
         else view.DoRenameSession();
      }

      /// <summary>
      /// Deletion needs no open clients for the session and a Yes answer; the removal itself is
      /// left to the application's deletion service.
      /// </summary>
      public void RemoveSession() {
         CrawlingSession session = view.GetRowCrawlSession();
         if (session == null)
            return;
         if(TheApp.Instance.SessionDataPool.HasClientsOpen(session)) {
            view.ShowStopMessageBox(Strings.MessageTitleCannotRemoveCrawlSession,
                                    Strings.MessageBodyCannotRemoveCrawlSession);
         } else if (view.ShowYesNoMessageBox(Strings.MessageTitleRemoveCrawlSession,
                                        Strings.MessageConfirmRemoveCrawlSession)) {
            TheApp.Instance.SessionDeletionHelper.DeleteSession(session);
         }
      }

      public CrawlingSession CrawlSession {
         get {return view.CrawlSession; }
      }

      /// <summary>
      /// Always returns null; this viewer exposes a session but no crawler.
      /// </summary>
      public BrameVel.Spider.ISiteCrawler Crawler {
         get { return null; }
      }

      public event EventHandler<CrawlCountsEventArgs> CountsComputed;
      /// <summary>
      /// Handlers are started with BeginInvoke, so the raiser does not wait for them and they run
      /// on a thread-pool thread; OnSessionChanged raises its event the same way.
      /// </summary>
      protected void OnCountsComputed(CrawlCountsEventArgs e) {
         var handler = CountsComputed;
         if (handler != null)
            handler.BeginInvoke(this, e, null, null);
      }

      public event EventHandler<BrameVel.Spider.ItemEventArgs<CrawlingSession>> SessionChanged;
      public void OnSessionChanged(BrameVel.Spider.ItemEventArgs<CrawlingSession> e) {
         var handler = SessionChanged;
         if(handler != null)
            handler.BeginInvoke(this, e, null, null);
      }

      protected override void RefreshLocalizedContent() {
         base.RefreshLocalizedContent();
         view.RefreshLocalizedContent();
      }

      /// <summary>
      /// Any object that is not a CrawlingSession sets the view's session to null.
      /// </summary>
      public void SetStartingData(object data) {
         view.CrawlSession = data as CrawlingSession;
      }
   }
}
