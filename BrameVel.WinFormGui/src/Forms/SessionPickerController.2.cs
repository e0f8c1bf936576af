/*
 * Links a session picker view to a list of crawl sessions. The constructor registers itself with
 * the view, SetSessionList keeps the list and fills the view's grid, and the selection is read
 * straight from the view each time.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public class SessionPickerController
    {
        private ISessionPickerView view;
        private List<CrawlingSession> sessionsList;

        public SessionPickerController(ISessionPickerView view)
        {
            this.view = view;

            view.SetControl(this);
        }

        public List<CrawlingSession> SessionsList
        {
            get { return sessionsList; }
        }

        public void  SetSessionList(List<CrawlingSession> sessionsList)
        {
            this.sessionsList = sessionsList;
            view.PopulateGrid(sessionsList);
        }

        public CrawlingSession SelectedSession
        {
            get
            {
                return view.SelectedSession;
            }
        }
    }
}
