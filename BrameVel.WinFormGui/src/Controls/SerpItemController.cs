/*
 * Decides whether a crawled page is shown as a search-result preview, and feeds the view the
 * page's title, meta description and decoded address. It also opens that address in a browser when
 * asked. The constructor registers the controller with its view. SetContent keeps the last page it
 * was given, and LinkClicked works on that page, so SetContent must run first or a click does
 * nothing.
 */
using System;
using BrameVel.Spider;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls
{
    public class SerpItemController : IController
    {
        #region Fields
        private ISerpItemView view;
        /// <summary>
        /// The page from the last SetContent call; null means the preview is cleared.
        /// </summary>
        private Spider.DB.Entities.CrawledPage page;
        #endregion

        #region Constructor
        public SerpItemController(ISerpItemView view)
        {
            this.view = view;
            // The view gets a back-reference so its link can call LinkClicked.
            view.Controller = this;
        }
        #endregion

        #region Public methods
        public void SetContent(Spider.DB.Entities.CrawledPage page)
        {
            // Si la página no cambia, no hacemos nada
            if (page == this.page)
                return;
            this.page = page;
     
            // Si page es null, entonces es que hay que limpiar la informacion
            view.SetVisible(page != null);

            string title, metaDescription, url;
            if (page != null)
            {
                int status = (int)page.StatusCode;
                // The preview stays visible only if every test passes: status 2xx, HTML content
                // type, Index true, and page type HtmlOrXhtml or Unknown. For example, status 301
                // or an Index of null hides it.
                if (status < 200 || status >= 300)
                    view.SetVisible(false);
                else if (!(HttpFetcher.IsContentTypeHtml(page.ContentType)))
                    view.SetVisible(false);
                else if ((!page.Index.HasValue) || (!page.Index.Value))
                {
                    view.SetVisible(false);
                }
                else if ((page.PageType != Spider.DB.Entities.EnumPageType.HtmlOrXhtml) &&
                         (page.PageType != Spider.DB.Entities.EnumPageType.Unknown))
                        view.SetVisible(false);
                else
                    view.SetVisible(true);
            }

            // The texts are pushed even when the preview is hidden; a null page gives empty
            // strings.
            title = (page == null) ? string.Empty : page.Title;
            metaDescription = (page == null) ? string.Empty : page.MetaDescription;
            url = GetPagePath(page);
            // Percent-escapes are decoded for display, so "a%20b" shows as "a b".
            url = System.Web.HttpUtility.UrlDecode(url);

            view.SetContent(title, metaDescription, url);
        }
       
        /// <summary>
        /// Devuelve el URL de la página, sin el prefijo http:// (es poco elegante, pero no aporta nada)
        /// </summary>
        private static string GetPagePath(Spider.DB.Entities.CrawledPage page)
        {
            if (page == null)
                return string.Empty;
            Uri fullUri = page.GetPageFullUri();
            if (fullUri == null)
                return string.Empty;

            string url = fullUri.ToString();
            string prefix = "http://";
            if (url.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
                url = url.Substring(prefix.Length);
            return url;
        }
        
        public void LinkClicked(IntPtr handle)
        {
            if (page == null)
                return;
            Uri fullUri = page.GetPageFullUri();
            if (fullUri == null)
                return;
            
            BrowserLauncher.Start(fullUri.ToString(), handle);
        }
        #endregion

        #region Public properties
        public IView View
        {
            get { return view; }
        }
        #endregion
    }
}
