/*
 * Path entity under a WebDomainAuthority that owns the screenshots taken of that page.
 * AddPageScreenshot appends a screenshot and sets its PageLocator back-reference, so
 * PageScreenshot.Path and PageScreenshot.Authority can walk back up the chain.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace BrameVel.Spider.DB.Entities
{
    public class WebPageLocator
    {
        private IList<PageScreenshot> screenshots = new List<PageScreenshot>();

        public virtual IList<PageScreenshot> Screenshots 
        {
            set
            {
                screenshots = value;
            }
            get
            {
                return screenshots;
            }
        }
        
        public virtual int Id { get; protected internal set; }

        public virtual string Path { get; set; }

        public virtual WebDomainAuthority DomainAuthority { get; set; }

        /// <summary>
        /// PageScreenshot does not override Equals, so only the same instance counts as already
        /// present, and a repeat call changes nothing.
        /// </summary>
        public virtual void AddPageScreenshot(PageScreenshot pageScreenshot)
        {
            if (Screenshots.Contains(pageScreenshot))
                return;
            Screenshots.Add(pageScreenshot);
            pageScreenshot.PageLocator = this;
        }
    }
}
