/*
 * Maps one expression with a required name, a long required value, an action and a required
 * first-only flag.
 */
using System;
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class ExpressionMap : ClassMap<Expression>
    {
        public ExpressionMap()
        {
            Id(x => x.Id).GeneratedBy.Identity();
            Map(x => x.Name).Not.Nullable().Length(128).Default(String.Empty);
            // Defaults apply only to the column definition; NHibernate still writes the property's
            // own value.
            Map(x => x.Value).Not.Nullable().Length(65535).Default(String.Empty);
            Map(x => x.Action);
            Map(x => x.FirstOnly).Not.Nullable();
        }
    }
}
