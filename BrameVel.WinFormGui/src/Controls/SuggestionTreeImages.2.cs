/*
 * Declares an empty internal sealed class with only a parameterless constructor.
 */
namespace BrameVel.WinFormGui.Controls
{
    internal sealed class SuggestionTreeImages
    {
        public SuggestionTreeImages()
        {
        }
    }
}
