/*
 * The controller is handed to the view, fills the grid with crawling sessions, and reads back the
 * session the user selected.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public interface ISessionPickerView
    {
        void SetControl(SessionPickerController control);

        CrawlingSession SelectedSession { get; }

        void PopulateGrid(List<CrawlingSession> sessionsList);
    }
}
