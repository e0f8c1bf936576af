/*
 * Adapter over a tab page that exposes a settable Tag object and read-only text.
 */
namespace BrameVel.BL
{
    public interface ITabPageAdapter
    {
        object Tag { get; set; }
        string Text { get; }
    }
}
