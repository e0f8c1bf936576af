/*
 * Wraps one value in a mutable reference object; the value can be set at construction or assigned
 * later.
 */
namespace BrameVel.BL.GWT
{
	public class Ref<T>
	{
		public Ref()
		{
		}
		public Ref(T value)
		{
			Value = value;
		}
		public T Value { get; set; }
	}
}
