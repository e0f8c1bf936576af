/*
 * Maps a four-level hierarchy: a web domain has authorities, an authority has page locators, and a
 * locator has screenshots. Each collection is inverse, so the child's reference sets the foreign
 * key. Each child loads its parent eagerly. Only domains delete orphaned authorities. Locators and
 * screenshots cascade saves and deletes from their parent but remain when simply removed from the
 * collection.
 */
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
            // AllDeleteOrphan deletes an authority once it is removed from the domain's list.
            HasMany(x => x.Authorities).Inverse().Cascade.AllDeleteOrphan();
        }
    }

    public class WebDomainAuthorityMap : ClassMap<WebDomainAuthority>
    {
        public WebDomainAuthorityMap()
        {
            Id(x => x.Id);
            Map(x => x.Name).Not.Nullable().Length(128);
            // Cascade.None means saving an authority never writes its domain.
            References(x => x.Domain).Cascade.None().Not.LazyLoad();
            // Cascade.All without orphan removal, so a locator dropped from the list stays in the
            // table.
            HasMany(x => x.PageLocators).Inverse().Cascade.All();
        }
    }

    public class WebPageLocatorMap : ClassMap<WebPageLocator>
    {
        public WebPageLocatorMap()
        {
            Id(x => x.Id);
            Map(x => x.Path).Not.Nullable().Length(1024);
            References(x => x.DomainAuthority).Not.LazyLoad();
            HasMany(x => x.Screenshots).Inverse().Cascade.All();
        }
    }

    public class PageScreenshotMap : ClassMap<PageScreenshot>
    {
        public PageScreenshotMap()
        {
            Id(x => x.Id);
            Map(x => x.FetchDate).Not.Nullable();
            Map(x => x.FetchTime).Not.Nullable();
            // No constraints are given, so the image bytes may be absent. ImgPath is still
            // required.
            Map(x => x.BitmapData);
            Map(x => x.ImgPath).Not.Nullable().Length(1024);
            Map(x => x.ZoomPercentage).Not.Nullable();
            Map(x => x.OriginalWidth).Not.Nullable();
            Map(x => x.OriginalHeight).Not.Nullable();
            Map(x => x.ScreenshotWidth).Not.Nullable();
            Map(x => x.ScreenshotHeight).Not.Nullable();
            Map(x => x.NBytes).Not.Nullable();
            // Length 3 holds a three-letter format code.
            Map(x => x.ImgFormat).Not.Nullable().Length(3);
            References(x => x.PageLocator).Not.LazyLoad();
        }
    }
}
