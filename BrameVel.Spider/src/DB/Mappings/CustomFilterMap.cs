/*
 * Maps a custom filter with a required name and description, a required IsAnd flag and its rows.
 */
using System;
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class CustomFilterMap : ClassMap<CustomFilter>
    {
        public CustomFilterMap()
        {
            Id(x => x.Id).GeneratedBy.Identity();
            Map(x => x.Name).Not.Nullable().Length(128).Default(String.Empty);
            Map(x => x.Description).Not.Nullable().Length(65535).Default(String.Empty);
            Map(x => x.IsAnd).Not.Nullable();

            // Not inverse, so the filter side writes each row's link; rows load eagerly and
            // removed rows are deleted.
            HasMany(x => x.ExpressionList).Cascade.AllDeleteOrphan().Not.LazyLoad();
        }
    }
}
