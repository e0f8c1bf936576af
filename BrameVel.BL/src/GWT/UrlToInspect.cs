/*
 * Pairs a URL to inspect with the site it belongs to.
 */
namespace BrameVel.BL.GWT
{
	public class UrlToInspect
	{
		public string Url { get; set; }
		public string Site { get; set; }
	}
}
