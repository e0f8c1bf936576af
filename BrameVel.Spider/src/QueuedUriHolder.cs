namespace BrameVel.Spider
{
	/// <summary>
	/// Pairs a queued address with the robots, page and page data it resolves to while it moves
	/// through the crawl.
	/// </summary>
	public class QueuedUriHolder
	{
		public QueuedUriHolder(QueuedUri qUri)
		{
			Item = qUri;
		}




		/// <summary>
		/// Contains connected robot info
		/// </summary>
		public RobotsTxtHolder RobotsHolder { get; set; }


		/// <summary>
		/// Connects to the unique page by Url
		/// </summary>
		public string PageUriKey { get; set; }

		/// <summary>
		/// Connects to the unique page data by Url (pagedata uri could be different because of redirection)
		/// </summary>
		
		public string PageDataUriKey { get; set; }


		/// <summary>
		/// Only set by the constructor, so the queued address cannot be swapped after the holder is
		/// created.
		/// </summary>
		public QueuedUri Item { get; private set; }
		
		

		
		public PageData ItsPageData { get; set; }
		
	}
}
