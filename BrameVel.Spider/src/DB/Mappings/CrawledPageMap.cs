/*
 * Maps the CrawledPage entity's properties onto database columns through FluentNHibernate, setting
 * each column's nullability and, for long text fields, its length. The page's Session is mapped as
 * a reference, which gives the table a foreign key to the session.
 */
using FluentNHibernate.Mapping;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider.DB.Mappings
{
    public class CrawledPageMap : ClassMap<CrawledPage>
    {
        public CrawledPageMap()
        {
            // We are not using "Table" attribute to specify table name due to
            // TABLE_NAME_SUFFIX to tell use the name of our table.
            // Base TableName = CrawledPage
            // TABLE_NAME_SUFFIX = supplied by the Crawler

            Id(x => x.Id);
            // Length(1024) sets the column size used when the schema is generated; the other
            // 1024-length fields follow the same rule.
            Map(x => x.Path).Not.Nullable().Length(1024);
            Map(x => x.CrawlingDepth).Not.Nullable();
            Map(x => x.CrawlingProgressive).Not.Nullable();
            Map(x => x.StatusCode).Not.Nullable();
            Map(x => x.ContentType).Nullable();
            Map(x => x.CharacterSet).Nullable();
            Map(x => x.Headers).Nullable().Length(1024);
            Map(x => x.Location).Nullable().Length(1024);
            Map(x => x.Title).Nullable().Length(1024);
            Map(x => x.MetaDescription).Nullable().Length(1024);
            Map(x => x.MetaRobots).Nullable();
            Map(x => x.MetaKeywords).Nullable().Length(1024);
            Map(x => x.MetaRefresh).Nullable();
            Map(x => x.CanonicalPath).Nullable().Length(1024);
            Map(x => x.ReferrerPath).Nullable().Length(1024);
            Map(x => x.ContentLength).Not.Nullable();
            Map(x => x.Truncated).Not.Nullable();
            Map(x => x.Bytes).Not.Nullable();
            Map(x => x.BytesCompressed).Not.Nullable();
            Map(x => x.FetchTime).Not.Nullable();
            Map(x => x.FetchDate).Not.Nullable();
            Map(x => x.PageType).Not.Nullable();
            Map(x => x.MetaUARobots).Nullable();
            Map(x => x.XRobotsTag).Nullable();
            Map(x => x.XRobotsUATag).Nullable();
            // Default("0") gives the column a database default of zero, so an insert that leaves
            // TTFB out still meets the not-null rule.
            Map(x => x.TTFB).Not.Nullable().Default("0");
            Map(x => x.CharacterSetBom).Nullable();
            Map(x => x.CharacterSetHttp).Nullable();
            Map(x => x.CharacterSetMeta).Nullable();
            Map(x => x.ReferrerLeftPart).Nullable();
            Map(x => x.UriLeftPart).Nullable();
            Map(x => x.CanonicalLeftPart).Nullable();
            Map(x => x.HttpCanonicalPath).Nullable().Length(1024);
            Map(x => x.HttpCanonicalLeftPart).Nullable();
            Map(x => x.FirstH1).Nullable().Length(1024);
            Map(x => x.H1Nr).Nullable();
            Map(x => x.ExplorationReason).Nullable();
            Map(x => x.Width).Nullable();
            Map(x => x.Height).Nullable();
            Map(x => x.ImgBytes).Nullable();
            // UrlInspection and IndexingAPI get 65535-character columns, far wider than the 1024
            // used for other text fields.
            Map(x => x.UrlInspection).Nullable().Length(65535);
            Map(x => x.IndexingAPI).Nullable().Length(65535);
            // Cascade.None means saving or deleting a page leaves its Session untouched, and
            // Not.LazyLoad loads the Session together with the page.
            References(x => x.Session).Cascade.None().Not.LazyLoad().Index("Index_Session_id");
        }
    }
}
