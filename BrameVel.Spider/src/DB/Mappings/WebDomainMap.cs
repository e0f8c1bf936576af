/*
 * Maps a crawled domain with a required name of up to 128 characters and its authorities.
 */
using System;
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class WebDomainMap : ClassMap<WebDomain>
    {
        public WebDomainMap()
        {
            Id(x => x.Id);
            Map(x => x.Name).Not.Nullable().Length(128);
            
            // Inverse: each authority's Domain reference sets the key, and removed authorities are
            // deleted.
            HasMany(x => x.Authorities).Inverse().Cascade.AllDeleteOrphan();
        }
    }
}
