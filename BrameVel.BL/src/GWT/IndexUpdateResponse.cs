/*
 * Carries an index update's notify time, typed only as object, together with a type string.
 */
namespace BrameVel.BL.GWT
{
	public class IndexUpdateResponse
	{
		public object NotifyTime { get; set; }
		public string Type { get; set; }
	}
}
