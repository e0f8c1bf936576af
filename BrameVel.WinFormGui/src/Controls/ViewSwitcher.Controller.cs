/*
 * Turns the view switcher's user actions into application commands: Home asks for session
 * management, and the other handlers ask for the crawl, index or tabular view of the session held
 * in CrawlSession. The constructor links the view back to this controller so that the view can
 * call these handlers. Each handler passes whatever CrawlSession holds at the moment it is called.
 */
using System;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.FrameworkForms;

namespace BrameVel.WinFormGui.Controls
{
    public class ViewSwitcherController
    {
        IViewSwitcher view;

        /// <summary>
        /// A null view is accepted, and in that case no view is linked back to the controller.
        /// </summary>
        public ViewSwitcherController(IViewSwitcher view)
            : base()
        {
            this.view = view;
            if (view != null)
                view.Controller = this;
        }


        public CrawlingSession CrawlSession { get; set; }


        #region user action handlers
        public void InvokeHome()
        {
            TheApp.Instance.Commands.Invoke(CommandType.ManageSessions);
        }

        public void InvokeCrawlView()
        {
            // The arguments are the session, the LoadProject start mode, -1 and nulls for the
            // rest; the three view handlers differ only in the command type.
            TheApp.Instance.Commands.Invoke(CommandType.ViewSession, this.CrawlSession, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null);
        }

        public void InvokeIndexView()
        {
            TheApp.Instance.Commands.Invoke(CommandType.ViewIndex, this.CrawlSession, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null);
        }

        public void InvokeTabularView()
        {
            TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, this.CrawlSession, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null);
        }
        #endregion

        #region View enum
        public enum Views
        {
            None,
            Crawl,
            Index,
            Tabular
        }
        #endregion

    }
}
