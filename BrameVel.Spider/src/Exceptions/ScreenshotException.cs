/*
 * Taking or saving a page screenshot failed; it wraps the cause and tells which address was shot.
 */
using System;

namespace BrameVel.Spider.Exceptions
{
    public class ScreenshotException : ControlledException
    {
        public ScreenshotException(Exception innerException)
            : base("The screenshot could not be taken.", innerException)
        {
        }

        public Uri ScreenshotUri { get; set; }

        public override string GetDetails()
        {
            return "ScreenshotUri: " + ScreenshotUri;
        }
    }
}
