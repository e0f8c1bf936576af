/*
 * Progress event data that adds the running count of image tags found to the base figures.
 */
namespace BrameVel.BL.Images
{
  public class ImageFinderProgressionEventArgs : ProgressionEventArgs
  {
    public ImageFinderProgressionEventArgs(double percentage, int total, int current)
       : base(percentage, total, current)
    {
    }

    public int ImgTagsFoundCount { get; set; }
  }
}
