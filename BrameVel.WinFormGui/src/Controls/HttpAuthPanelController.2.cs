using BrameVel.Spider;
using BrameVel.WinFormGui.EditionMediators;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// The <see cref="HttpAuthPanel"/> controller.
    /// </summary>
    public class HttpAuthPanelController
    {
        /// <summary>
        /// The view.
        /// </summary>
        private IHttpAuthPanelView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpAuthPanelController"/> class.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        public HttpAuthPanelController(IHttpAuthPanelView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Sets the crawl parameters in the UI.
        /// </summary>
        /// <param name="crawlParams">The crawl parameters.</param>
        public void SetCrawlParametersInUI(CrawlingSessionParameters crawlParams)
        {
            // A null argument leaves the panel showing whatever it held before.
            if (crawlParams == null)
            {
                return;
            }

            // The edition is checked on every call, so switching edition takes effect the next
            // time the panel is filled.
            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            if (!editionMediator.CanUseHTTPAuth)
            {
                // This writes into the caller's object, so the saved settings lose their
                // authentication choice too, not just the panel.
                crawlParams.AuthenticationUsage = HttpAuthenticationUsage.NoProvided;
            }

            this.view.SetCrawlParametersInUI(crawlParams);
        }

        /// <summary>
        /// Sets the crawl parameters in the UI.
        /// </summary>
        /// <param name="authParams">The authentication parameters.</param>
        public void SetCrawlParametersInUI(HttpAuthParams authParams)
        {
            if (authParams == null)
            {
                return;
            }

            IEditionMediator editionMediator = IocContainer.GetEditionMediator();
            if (!editionMediator.CanUseHTTPAuth)
            {
                // Same edition rule as the crawl-settings overload; keep the two in step so either
                // path hides authentication alike.
                authParams.AuthenticationUsage = HttpAuthenticationUsage.NoProvided;
            }

            this.view.SetCrawlParametersInUI(authParams);
        }

        /// <summary>
        /// Gets the authentication parameters.
        /// </summary>
        /// <returns>
        /// The <see cref="HttpAuthParams" />.
        /// </returns>
        public HttpAuthParams GetAuthParams()
        {
            // Returns the view's values unchanged; the edition rule is applied only when filling
            // the panel, not here.
            HttpAuthParams authParams = this.view.GetAuthParams();

            return authParams;
        }
    }
}
