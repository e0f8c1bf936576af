/*
 * Maps one filter row with its property, operator, required value, case-sensitivity flag and
 * owning filter.
 */
using System;
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class ExpressionRowMap : ClassMap<ExpressionRow>
    {
        public ExpressionRowMap()
        {
            Id(x => x.RowId).GeneratedBy.Identity();
            Map(x => x.Property);
            Map(x => x.Operator);
            Map(x => x.Value).Not.Nullable().Length(65535).Default(string.Empty);
            Map(x => x.CaseSensitive).Not.Nullable();
            // Saving a row never saves its filter, so the filter must already be persisted.
            References(x => x.CustomFilter).Cascade.None();
        }
    }
}
