/*
 * Internal class holding no state; its constructor does nothing.
 */
namespace BrameVel.WinFormGui.Forms
{
    internal class ExpressionNameChooser
    {
        public ExpressionNameChooser()
        {
        }
    }
}
