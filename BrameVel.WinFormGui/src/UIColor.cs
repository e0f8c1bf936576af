/*
 * Named colours for the user interface, used for example as per-key pie slice colours in
 * PieChartParameters.
 */
namespace BrameVel.WinFormGui
{
  public enum UIColor
  {
    Transparent,
    Red,
    Orange,
    Blue,
    DarkBlue,
    Gray,
    LightGray,
    Green,
    Yellow,
    /// <summary>No colour of its own: text keeps the control's colour.</summary>
    Default = Transparent
  }
}
