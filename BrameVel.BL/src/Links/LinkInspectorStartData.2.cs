/*
 * Pairs a crawling session with link-finder options as the starting input of a link inspection;
 * both are set only through the constructor.
 */
using System.Web;
using BrameVel.BL.Filters;
using BrameVel.BL.StartParameters;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.Spider.Links;
using BrameVel.Spider.Resources;

namespace BrameVel.BL.Links
{
    public class LinkInspectorStartData
    {
        public LinkInspectorStartData(CrawlingSession session,LinkFinderParams options)
        {
            this.Session = session;
            this.Options = options;
        } 
        public CrawlingSession Session { get; private set; }
        public LinkFinderParams Options { get; private set; }
    }
}
