/*
 * Wraps a crawled page into a PageHolder, which gives the filters and reports lazy access to the
 * page's stored contents.
 */
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.PageHolderStuff
{
    public interface IPageHolderBuilder
    {
        PageHolder GetPageHolder(CrawledPage page);
    }
}
