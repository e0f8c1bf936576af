/*
 * Sits between an HTTP-authentication view and the edition mediator. Before parameters reach the
 * view, it forces AuthenticationUsage to None when the licensed edition does not allow HTTP auth.
 * This changes the object the caller passed in. Reading values back goes straight to the view.
 */
using BrameVel.Spider;
using BrameVel.WinFormGui.EditionMediators;

namespace BrameVel.WinFormGui.Controls
{
    public class HttpAuthPanelController
    {
        private IHttpAuthPanelView view;
        
        public HttpAuthPanelController(IHttpAuthPanelView view)
        {
            this.view = view;
        }
        
        #region UI Functions
        public void SetCrawlParametersInUI(CrawlingSessionParameters crawlParams)
        {
            // Null input is ignored and the view is left unchanged.
            if (crawlParams == null)
                return;
            
            IEditionMediator mediator = IocContainer.GetEditionMediator();
            if (!mediator.CanUseHTTPAuth)
            {
                // Changes the caller's object too, not only what the view shows.
                crawlParams.AuthenticationUsage = HttpAuthenticationUsage.None;
            }
            view.SetCrawlParametersInUI(crawlParams);
        }

        public void SetCrawlParametersInUI(HttpAuthParams authParams)
        {
            if (authParams == null)
                return;
            
            IEditionMediator mediator = IocContainer.GetEditionMediator();
            if (!mediator.CanUseHTTPAuth)
            {
                authParams.AuthenticationUsage = HttpAuthenticationUsage.None;
            }

            view.SetCrawlParametersInUI(authParams);
        }
        
        public HttpAuthParams GetAuthParams()
        {
            // Passes on whatever the view builds, without applying the edition check again.
            HttpAuthParams authParams = view.GetAuthParams();
            return authParams;
        }

        #endregion
    }
}
