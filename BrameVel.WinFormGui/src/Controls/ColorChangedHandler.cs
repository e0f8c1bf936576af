/*
 * Delegate signature for events that report a colour change through ColorChangeArgs.
 */
namespace BrameVel.WinFormGui.Controls
{
  public delegate void ColorChangedHandler(object sender, ColorChangeArgs e);
}
