/*
 * The page screenshots of the loaded project, grouped as the screenshot views ask for them: of one
 * page, of one host (domain authority), of one domain, or of every home page. Views listen to
 * ScreenShot for new shots and to ScreenshotRemoved for deleted ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class Screenshots
    {
        public event EventHandler<ItemEventArgs<PageScreenshot>> ScreenShot;
        public event EventHandler<ItemEventArgs<PageScreenshot>> ScreenshotRemoved;

        /// <summary>
        /// Tells the views that a screenshot has been taken and stored.
        /// </summary>
        public void OnScreenShot(PageScreenshot screenshot)
        {
            var handler = ScreenShot;
            if (handler != null)
                handler(this, new ItemEventArgs<PageScreenshot>(screenshot));
        }

        /// <summary>
        /// Deletes the screenshot from the project; the views hear of it once it is gone.
        /// </summary>
        public void RemoveScreenshot(PageScreenshot screenshot)
        {
            var item = new DBBuilder.StorableItem(screenshot, DBBuilder.StorableItem.StoreOp.Delete);
            item.Stored += (sender, e) =>
            {
                var handler = ScreenshotRemoved;
                if (handler != null)
                    handler(this, new ItemEventArgs<PageScreenshot>(screenshot));
            };
            TheApp.Instance.TheDbBuilder.StoreItem(item);
        }

        public List<PageScreenshot> GetByPage(CrawledPage page)
        {
            Uri uri = page.GetPageFullUri();
            string authority = uri.GetLeftPart(UriPartial.Authority);
            return Where(s => s.Authority == authority && s.Path == uri.PathAndQuery);
        }

        public List<PageScreenshot> GetByDomainAuthority(WebDomainAuthority authority)
        {
            return Where(s => s.Authority == authority.Name);
        }

        public List<PageScreenshot> GetByDomain(WebDomain domain)
        {
            return Where(s => s.PageLocator != null && s.PageLocator.DomainAuthority != null && s.PageLocator.DomainAuthority.DomainName == domain.Name);
        }

        public List<PageScreenshot> GetHomePages()
        {
            return Where(s => s.Path == "/");
        }

        private static List<PageScreenshot> Where(Func<PageScreenshot, bool> predicate)
        {
            return TheApp.Instance.TheDbBuilder.GetAllScreenshots().Where(predicate).OrderByDescending(s => s.FetchDate).ToList();
        }
    }
}
