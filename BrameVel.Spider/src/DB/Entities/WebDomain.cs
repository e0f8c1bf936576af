/*
 * Domain entity that owns its list of authorities. AddAuthority both appends an authority and sets
 * its Domain back-reference, keeping the two sides of the association in step.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.Spider.DB.Entities
{
    public class WebDomain
    {
        private IList<WebDomainAuthority> authorities = new List<WebDomainAuthority>();

        public virtual IList<WebDomainAuthority> Authorities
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

        public virtual int Id { get; protected internal set; }

        public virtual string Name { get; set; }

        /// <summary>
        /// WebDomainAuthority does not override Equals, so Contains compares references: adding the
        /// same instance twice is ignored, but an equal-looking second instance is added.
        /// </summary>
        public virtual void AddAuthority(WebDomainAuthority authority)
        {
            if (authorities.Contains(authority))
                return;
            authorities.Add(authority);
            authority.Domain = this;
        }

        /// <summary>
        /// For example, a Name of "example.com" gives "*.example.com", and a null Name gives "*.".
        /// </summary>
        public virtual string DisplayName
        {
            get {
                return "*." + Name;
            }
        }
    }
}
