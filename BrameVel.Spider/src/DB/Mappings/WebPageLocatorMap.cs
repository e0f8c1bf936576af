/*
 * Maps a page location with a required path of up to 1024 characters, its authority and its
 * screenshots.
 */
using System;
using System.Linq;
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class WebPageLocatorMap : ClassMap<WebPageLocator>
    {
        public WebPageLocatorMap()
        {
            Id(x => x.Id);
            Map(x => x.Path).Not.Nullable().Length(1024);

            References(x => x.DomainAuthority).Not.LazyLoad();
            // Inverse, so each screenshot's own reference stores the link; saves and deletes
            // cascade.
            HasMany(x => x.Screenshots).Inverse().Cascade.All();
        }
    }
}
