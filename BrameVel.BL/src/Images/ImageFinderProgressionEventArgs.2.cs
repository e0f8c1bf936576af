/*
 * Progress event args for ImageFinder, adding the running img tag count, plus the builder that
 * makes ProgressiveLauncher create that type.
 */
namespace BrameVel.BL.Images
{
    public class ImageFinderProgressionEventArgs : ProgressionEventArgs
    {
        public ImageFinderProgressionEventArgs(double percentage, int total, int current)
            : base(percentage, total, current)
        {
        }

        /// <summary>
        /// Filled by ImageFinder.OnPercentageChanged just before the event is raised.
        /// </summary>
        public int ImgTagsFoundCount { get; set; }
    }

    public class ProgressionEventArgsImageFinderBuilder : IProgressionEventArgsBuilder
    {
        public ProgressionEventArgs Build(double percentage, int total, int current)
        {
            return new ImageFinderProgressionEventArgs(percentage, total, current);
        }
    }
}
