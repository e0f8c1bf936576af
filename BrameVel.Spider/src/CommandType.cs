/*
 * Codes each recognized command kind; Unknown is zero, the default.
 */
namespace BrameVel.Spider
{
	public enum CommandType
	{
		Unknown = 0x00,
		Comment = 0x01,
		UserAgent = 0x02,
		Disallow = 0x03,
		Allow = 0x04,
		Sitemap = 0x05,
		CrawlDelay = 0x06
	}
}
