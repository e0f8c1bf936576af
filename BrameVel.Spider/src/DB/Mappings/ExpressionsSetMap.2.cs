/*
 * Maps ExpressionsSet and its Expression items. The set owns the items and loads them eagerly.
 */
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class ExpressionsSetMap : ClassMap<ExpressionsSet>
    {
        public ExpressionsSetMap()
        {
            Id(x => x.Id).GeneratedBy.Identity();

            Map(x => x.Name).Not.Nullable().Length(128).Default(string.Empty);

            // Expressions removed from the set are deleted. Saves and deletes cascade from the
            // set.
            HasMany(x => x.Expressions).Cascade.AllDeleteOrphan().Not.LazyLoad();
        }
    }

    public class ExpressionMap : ClassMap<Expression>
    {
        public ExpressionMap()
        {
            Id(x => x.Id).GeneratedBy.Identity();

            Map(x => x.Name).Not.Nullable().Length(128).Default(string.Empty);
            // Long text is allowed, with an empty default to satisfy not null.
            Map(x => x.Value).Not.Nullable().Length(65535).Default(string.Empty);
            // No nullability is declared here, unlike FirstOnly.
            Map(x => x.Action);
            Map(x => x.FirstOnly).Not.Nullable();
        }
    }
}
