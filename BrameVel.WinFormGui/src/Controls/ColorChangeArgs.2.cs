/*
 * Declares the handler signature for color changes carrying ColorChangeArgs.
 */
namespace BrameVel.WinFormGui.Controls
{
    public delegate void ColorChangedHandler(object sender, ColorChangeArgs e);
}
