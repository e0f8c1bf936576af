/*
 * Maps a host authority with its required name, its owning domain and its page locators.
 */
using System;
using System.Linq;
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class WebDomainAuthorityMap : ClassMap<WebDomainAuthority>
    {
        public WebDomainAuthorityMap()
        {
            Id(x => x.Id);
            Map(x => x.Name).Not.Nullable().Length(128);

            References(x => x.Domain).Cascade.None().Not.LazyLoad();
            // Cascade.All without orphan deletion: removing a locator from this collection leaves
            // its row in place.
            HasMany(x => x.PageLocators).Inverse().Cascade.All();
        }
    }
}
