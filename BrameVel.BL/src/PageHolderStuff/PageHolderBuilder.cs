/*
 * Builds PageHolder objects that wrap a crawled page, and gives every holder the one
 * PageContentsBuffer this builder created.
 */
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.PageHolderStuff
{
    public class PageHolderBuilder : IPageHolderBuilder
    {
        private readonly PageContentsBuffer buffer;

        public PageHolderBuilder()
        {
            buffer = new PageContentsBuffer(null);
        }

        public PageHolder GetPageHolder(CrawledPage page)
        {
            // Each call creates a new holder, but all holders from this builder share one buffer
            // instance.
            return new PageHolder
            {
                Page = page,
                Buffer = buffer
            };
        }
    }
}
