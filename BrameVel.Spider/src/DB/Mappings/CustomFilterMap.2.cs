/*
 * Maps CustomFilter and its ExpressionRow children. The filter owns the rows' lifecycle, and each
 * row points back to its filter.
 */
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class CustomFilterMap : ClassMap<CustomFilter>
    {
        public CustomFilterMap()
        {
            Id(x => x.Id).GeneratedBy.Identity();

            Map(x => x.Name).Not.Nullable().Length(128).Default(string.Empty);
            // Length 65535 lets the description hold long text. The empty-string default keeps the
            // column not null.
            Map(x => x.Description).Not.Nullable().Length(65535).Default(string.Empty);
            Map(x => x.IsAnd).Not.Nullable();
            // Saving or deleting the filter cascades to its rows, rows removed from the list are
            // deleted, and the list loads together with the filter.
            HasMany(x => x.ExpressionList).Cascade.AllDeleteOrphan().Not.LazyLoad();
        }
    }

    public class ExpressionRowMap : ClassMap<ExpressionRow>
    {
        public ExpressionRowMap()
        {
            Id(x => x.RowId).GeneratedBy.Identity();

            Map(x => x.Property);
            Map(x => x.Operator);
            Map(x => x.Value).Not.Nullable().Default(string.Empty);
            Map(x => x.CaseSensitive).Not.Nullable();

            // Cascade.None means saving a row never saves or updates its filter.
            References(x => x.CustomFilter).Cascade.None();
        }
    }
}
