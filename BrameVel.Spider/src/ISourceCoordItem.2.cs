/*
 * Source position of an HTML tag: line, column and tag name.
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
