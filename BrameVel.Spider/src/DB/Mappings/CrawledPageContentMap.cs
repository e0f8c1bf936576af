using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    /// <summary>
    /// Holds each page's compressed body apart from the page row, in a table named with the same
    /// suffix.
    /// </summary>
    public class CrawledPageContentMap : ClassMap<CrawledPageContent>
    {
        public CrawledPageContentMap()
        {
            // We are not using "Table" attribute to specify table name due to
            // TABLE_NAME_SUFFIX to tell use the name of our table.
            // Base TableName = CrawledPageContent
            // TABLE_NAME_SUFFIX = supplied by the Crawler

            // The id has to match the one in TABLE_NAME_SUFFIX CrawledPage, so
            // it has to be "Assigned", not auto increment by the database.
            Id(x => x.Id).GeneratedBy.Assigned();
            // Nullable, so a page may have no stored body.
            Map(x => x.CompressedContent).Nullable();
            // Session is kept as a plain id here, not a reference, so removing pages by session
            // needs no join.
            Map(x => x.Session_id).Not.Nullable().Index("Idx_CrawledPageContent_Session_id");
        }
    }
}
