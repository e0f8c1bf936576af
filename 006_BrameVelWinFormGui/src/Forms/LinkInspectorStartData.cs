/*
 * Bundles a crawling session with link-finder options into one object whose two properties are set
 * once in the constructor and can only be changed privately afterwards.
 */
using BrameVel.BL.Links;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

namespace BrameVel.WinFormGui.Forms
{
    public class LinkInspectorStartData
    {

        public LinkInspectorStartData(CrawlingSession session, LinkFinderParams options)
        {
            this.Session = session;
            Options = options;
        }

        public CrawlingSession Session { get; private set; }

        public LinkFinderParams Options { get; private set; }
    }
}
