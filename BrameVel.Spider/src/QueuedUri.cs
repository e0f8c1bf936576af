/*
 * Queue entries for the crawl: a target URL with its referrer, depth, refProg and exploration
 * reason, all fixed at construction, plus a holder that pairs one entry with per-fetch data.
 */
using System;

namespace BrameVel.Spider
{
	public class QueuedUri
	{
		readonly System.Uri uri;
		readonly System.Uri referrer;
		readonly int depth;
		readonly int refProg;

		public QueuedUri(System.Uri uri, System.Uri referrer, int depth, int refProg, EnumExplorationReason explorationReason)
		{
			this.uri = uri;
			this.referrer = referrer;
			this.depth = depth;
			this.refProg = refProg;
			this.ExplorationReason = explorationReason;
		}

		public Uri Url => uri;
		public Uri Referrer => referrer;
		public int Depth => depth;
		public int RefProg => refProg;

		public EnumExplorationReason ExplorationReason { get; private set; }
	}

	/// <summary>
	/// Only Item is fixed at construction; the robots data, both keys and ItsPageData start null
	/// and are assigned afterwards.
	/// </summary>
	public class QueuedUriHolder
	{
		public QueuedUriHolder(QueuedUri qUri)
		{
			Item = qUri;
		}

		public QueuedUri Item { get; private set; }
		public RobotsTxtHolder RobotsHolder { get; set; }
		public string PageUriKey { get; set; }
		public string PageDataUriKey { get; set; }
		public PageData ItsPageData  { get; set; }
	}
}
