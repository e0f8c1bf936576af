/*
 * Describes a span of text by its start offset and its length, and both can be set.
 */
namespace BrameVel.WinFormGui.Controls.SearchPanelStuff
{
    public interface ITextRange
    {
        int Offset { get; set; }
        int Length { get; set; }
        
    }
}
