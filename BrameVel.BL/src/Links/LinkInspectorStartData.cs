/*
 * Pairs a crawling session with link finder options; both are set once in the constructor and are
 * read-only from outside.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Links
{
	public class LinkInspectorStartData
	{
		public LinkInspectorStartData(CrawlingSession session, LinkFinderParams options)
		{
			Session = session;
			Options = options;
		}

		public CrawlingSession Session { get; private set; }
		public LinkFinderParams Options { get; private set; }
	}
}
