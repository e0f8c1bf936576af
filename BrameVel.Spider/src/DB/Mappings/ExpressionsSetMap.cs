/*
 * Maps an expression set to a table with a required name of up to 128 characters and its
 * expressions.
 */
using System;
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class ExpressionsSetMap : ClassMap<ExpressionsSet>
    {
        public ExpressionsSetMap()
        {
            Id(x => x.Id).GeneratedBy.Identity();
            Map(x => x.Name).Not.Nullable().Length(128).Default(String.Empty);
            // Expressions load eagerly with the set, save and delete with it, and are deleted when
            // removed from it.
            HasMany(x => x.Expressions).Cascade.AllDeleteOrphan().Not.LazyLoad();
        }
    }
}
