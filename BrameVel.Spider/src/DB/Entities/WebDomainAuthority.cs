/*
 * Authority entity that sits between a WebDomain and the WebPageLocator paths under it.
 * AddPageLocator both appends a locator and sets its back-reference, and DomainName is always read
 * through the owning domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.Spider.DB.Entities
{
    public class WebDomainAuthority
    {
        private IList<WebPageLocator> pageLocators = new List<WebPageLocator>();

        public virtual IList<WebPageLocator> PageLocators
        {
            get
            {
                return pageLocators;
            }
            set
            {
                pageLocators = value;
            }
        }

        public virtual int Id { get; protected internal set; }

        public virtual string Name { get; set; }

        public virtual WebDomain Domain { get; set; }

        /// <summary>
        /// WebPageLocator does not override Equals, so the duplicate check is by reference; an
        /// already-added instance is not added again and its back-reference is not reset.
        /// </summary>
        public virtual void AddPageLocator(WebPageLocator pageLocator)
        {
            if (pageLocators.Contains(pageLocator))
                return;
            pageLocators.Add(pageLocator);
            pageLocator.DomainAuthority = this;
        }

        /// <summary>
        /// The setter discards its value; the name always comes from Domain and is null when there
        /// is no domain.
        /// </summary>
        public virtual string DomainName
        {
            get
            {
                WebDomain webDomain = Domain;
                return webDomain != null ? webDomain.Name : null;
            }
            set
            {
                //nothing
            }
        }
    }
}
