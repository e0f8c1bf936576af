/*
 * Describes one page path under a `WebDomainAuthority` together with the screenshots taken of it.
 * `AddPageScreenshot` adds each screenshot once and links it back to this locator.
 */
namespace BrameVel.Spider.DB.Entities
{
    using System.Collections.Generic;

    public class WebPageLocator
    {
        private IList<PageScreenshot> screenshots = new List<PageScreenshot>();


        virtual public IList<PageScreenshot> Screenshots
        {
            get
            {
                return screenshots;
            }
            set
            {
                screenshots = value;
            }
        }



        public virtual int Id
        {
            get;
            protected internal set;
        }

        public virtual string Path
        {
            get;
            set;
        }



        public virtual WebDomainAuthority DomainAuthority
        {
            get;
            set;
        }



        public virtual void AddPageScreenshot(PageScreenshot pageScreenshot)
        {
            // The check goes through the `Screenshots` property, so it uses whatever list was last
            // assigned. Matching is by reference.
            if (Screenshots.Contains(pageScreenshot) == true)
                return;
            Screenshots.Add(pageScreenshot);
            // This back-reference is what `PageScreenshot.Path` and `Authority` read from.
            pageScreenshot.PageLocator = this;
        }
    }
}
