/*
 * Contract for the start page. The controller loads the session list and the administered sites,
 * sets the header texts, and passes itself in through InitSessionsGrid.
 * Instance_BeforeProjectLoaded and Instance_ProjectLoaded are separate calls, one for each stage
 * of a project load.
 */
using BrameVel.BL.Sites;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public interface IStartPageFormView : GuiInterfaces.ICloseView
    {
        void LoadSessions(ISessionCollection<CrawlingSession> sessionsList);

        void SetAdministeredSitesData(IAdministeredSiteCollection<AdministeredSite> data);

        void SetCurrentProjectText(string text);
        void SetProductNameText(string text);

        void RefreshLocalizedContent();
        void Instance_BeforeProjectLoaded();

        void Instance_ProjectLoaded();

        void InitSessionsGrid(StartPageFormController controller);
        CrawlingSession GetCurrentSession();
    }
}
