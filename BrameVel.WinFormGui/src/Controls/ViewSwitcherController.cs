/*
 * Turns view-switch requests into application commands. Each Invoke method sends one command
 * through TheApp.Instance.Commands with the load-project start mode, -1 and otherwise null
 * arguments. The crawl, index and tabular commands carry CrawlSession, and the home command
 * carries no session. The constructor registers itself as the view's controller so the view can
 * call these methods.
 */
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public class ViewSwitcherController
    {
        public enum Views
        {
            None, Crawl, Index, Tabular
        }

        #region private vars

        private IViewSwitcher view;

        #endregion

        #region public constructor(s)

        /// <summary>
        /// A null view is accepted; the back reference is then not set.
        /// </summary>
        public ViewSwitcherController(IViewSwitcher view)
        {
            this.view = view;

            if (view != null)
            {
                view.Controller = this;
            }
        }

        #endregion

        /// <summary>
        /// Session passed to the crawl, index and tabular commands; while it is unset they receive
        /// null.
        /// </summary>
        public CrawlingSession CrawlSession { get; set; }

        /// <summary>
        /// Opens session management without a session, unlike the three view commands.
        /// </summary>
        public void InvokeHome()
        {
            TheApp.Instance.Commands.Invoke(
                CommandType.ManageSessions,
                null,
                null,
                StartProjectFormController.StartMode.LoadProject,
                null,
                null,
                null,
                -1,
                null);
        }

        public void InvokeCrawlView()
        {
            TheApp.Instance.Commands.Invoke(
                CommandType.ViewSession,
                this.CrawlSession,
                null,
                StartProjectFormController.StartMode.LoadProject,
                null,
                null,
                null,
                -1,
                null);
        }

        public void InvokeIndexView()
        {
            TheApp.Instance.Commands.Invoke(
                CommandType.ViewIndex,
                this.CrawlSession,
                null,
                StartProjectFormController.StartMode.LoadProject,
                null,
                null,
                null,
                -1,
                null);
        }

        public void InvokeTabularView()
        {
            TheApp.Instance.Commands.Invoke(
                CommandType.ViewTabular,
                this.CrawlSession,
                null,
                StartProjectFormController.StartMode.LoadProject,
                null,
                null,
                null,
                -1,
                null);
        }
    }
}
