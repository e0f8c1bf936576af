/*
 * Holds the list of crawl sessions shown in a picker view. The constructor registers itself with
 * the view; SetSessionList stores the list and fills the grid; the selected session is always read
 * back from the view.
 */
namespace BrameVel.WinFormGui.Forms {
  using System.Collections.Generic;
  using BrameVel.Spider.DB.Entities;
  using BrameVel.Spider.Events;

  public class SessionPickerController {

    ISessionPickerView view;
    List<CrawlingSession> sessionsList;

    public SessionPickerController(ISessionPickerView view) {
      this.view = view;
      view.SetControl(this);
    }

    public List<CrawlingSession> SessionsList {
      get { return sessionsList; }
    }
    public void SetSessionList(List<CrawlingSession> sessionsList) {
      this.sessionsList = sessionsList;
      view.PopulateGrid(sessionsList);
    }

    public CrawlingSession SelectedSession {
      get { return view.SelectedSession; }
    }
  }
}
