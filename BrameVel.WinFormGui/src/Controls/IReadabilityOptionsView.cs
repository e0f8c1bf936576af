/*
 * Only ties a readability options view to its read-only controller.
 */
namespace BrameVel.WinFormGui.Controls
{
    public interface IReadabilityOptionsView
    {
        ReadabilityOptionsController Controller { get; }
    }
}
