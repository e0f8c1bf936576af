/*
 * Holds one queued crawl target: its URL, the page that linked to it, its crawl depth, a RefProg
 * value and why it was explored. Every value is set once in the constructor and is then only
 * exposed through getters.
 */
using System;

namespace BrameVel.Spider
{
	/// <summary>
	/// Contains additional Url metadata
	/// </summary>
	public class QueuedUri
	{
		private readonly Uri uri;
	    private readonly Uri referrer;
		private readonly int depth;
		private readonly int refProg;
		public QueuedUri(Uri uri,Uri referrer, int depth, int refProg, EnumExplorationReason explorationReason)
		{
			this.uri = uri;
		    this.referrer = referrer;
			this.depth = depth;
			this.refProg = refProg;
			this.ExplorationReason = explorationReason;
		}



		public Uri Url
		{
			get { return uri; }
		}

	    public Uri Referrer
		{
            get { return referrer; }
		}

		public int Depth
		{
			get { return depth; }
		}

		public int RefProg
		{
			get { return refProg; }
		}


        public EnumExplorationReason ExplorationReason { get; private set; }
	}
}
