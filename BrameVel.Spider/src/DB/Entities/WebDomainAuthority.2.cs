/*
 * Describes one authority under a `WebDomain` that owns a list of page locators. `AddPageLocator`
 * links both sides, and `DomainName` reads through to the parent domain.
 */
namespace BrameVel.Spider.DB.Entities
{
    using System.Collections.Generic;

    public class WebDomainAuthority
    {
        private IList<WebPageLocator> pageLocators = new List<WebPageLocator>();

        virtual public IList<WebPageLocator> PageLocators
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



        public virtual int Id
        {
            get;
            protected internal set;
        }

        public virtual string Name
        {
            get;
            set;
        }

        public virtual WebDomain Domain
        {
            get;
            set;
        }




        public virtual void AddPageLocator(WebPageLocator pageLocator)
        {
            // `Contains` uses reference identity because `WebPageLocator` defines no `Equals`
            // override, so adding the same instance again does nothing.
            if (pageLocators.Contains(pageLocator))
                return;
            pageLocators.Add(pageLocator);
            // The child's `DomainAuthority` is pointed at this authority only when it is newly
            // added.
            pageLocator.DomainAuthority = this;
        }


        public virtual string DomainName
        {
            get
            {
                // Returns null when no parent domain is set.
                var domain = Domain;
                if (domain == null)
                    return null;
                return domain.Name;
            }
            set
            {

            }
        }
    }
}
