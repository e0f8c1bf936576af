/*
 * Lets ProgressiveLauncher create ImageFinderProgressionEventArgs, which OnPercentageChanged casts
 * to.
 */
namespace BrameVel.BL.Images
{
  public class ProgressionEventArgsImageFinderBuilder : IProgressionEventArgsBuilder
  {
    public ProgressionEventArgs Build(double percentage, int total, int current)
    {
      return new ImageFinderProgressionEventArgs(percentage, total, current);
    }
  }
}
