/*
 * Holds the outcome of a robots.txt check for one absolute URL: whether it is allowed and which
 * path directive decided it. Equality and hashing use only AbsoluteUrl.
 */
using System;
using BrameVel.Spider.RobotsTxt;

namespace BrameVel.BL.RobotsTxtStuff
{
    public class RobotsTxtBlockResult
    {
        public PathDirectiveItem BlockingDirective { get; set; }
        public bool Allowed { get; set; }
        public string AbsoluteUrl { get; set; }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }
            RobotsTxtBlockResult other = obj as RobotsTxtBlockResult;
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (Object.ReferenceEquals(other, this))
            {
                return true;
            }
            return this.AbsoluteUrl == other.AbsoluteUrl;
        }

        public override int GetHashCode()
        {
            // AbsoluteUrl must be set before this is called.
            return AbsoluteUrl.GetHashCode();
        }
    }
}
