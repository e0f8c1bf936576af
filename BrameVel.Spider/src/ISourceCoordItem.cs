/*
 * Locates an item in source text by line, column position and tag name.
 */
namespace BrameVel.Spider
{
    public interface ISourceCoordItem
	{
        int LineNumber { get; }

        int LinePosition { get; }

        string TagName { get; }
    }
}
