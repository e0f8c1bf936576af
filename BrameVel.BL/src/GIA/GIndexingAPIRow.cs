/*
 * One indexing result row, pairing a URL with its verdict string.
 */
using BrameVel.BL.GWT;

namespace BrameVel.BL.GIA
{
	public class GIndexingAPIRow
	{
		public string Url { get; set; }
		public string Verdict { get; set; }
	}
}
