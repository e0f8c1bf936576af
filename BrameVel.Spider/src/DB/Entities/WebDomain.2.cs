/*
 * Describes a web domain that owns a list of authorities. `AddAuthority` keeps both directions of
 * the parent–child link consistent.
 */
namespace BrameVel.Spider.DB.Entities
{
    using System.Collections.Generic;

    public class WebDomain
    {
        private  IList<WebDomainAuthority> authorities = new List<WebDomainAuthority>();


        virtual public IList<WebDomainAuthority> Authorities
        {
            get
            {
                return authorities;
            }
            set
            {
                authorities = value;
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


        public virtual void AddAuthority( WebDomainAuthority authority)
        {
            // `WebDomainAuthority` defines no `Equals` override, so `Contains` checks reference
            // identity. An authority that is already listed is left alone, including its `Domain`
            // link.
            if (authorities.Contains(authority))
                return;
            authorities.Add(authority);
            // The back-reference is set after adding, so the child points at this domain.
            authority.Domain = this;
        }

        public virtual string DisplayName
        {
            get
            {
                // For example, a `Name` of "example.com" is shown as "*.example.com".
                return "*." + Name;
            }
        } 
    }
}
