/*
 * Holds the outcome of checking one absolute URL against robots.txt: whether it is allowed, and
 * the path directive involved. Two results are equal when their AbsoluteUrl strings match exactly,
 * whatever their directive or Allowed value. The hash follows the same URL, so hashed collections
 * keep one result per URL.
 */
using PathDirectiveItem = BrameVel.Spider.RobotsTxt.PathDirectiveItem;

namespace BrameVel.BL.RobotsTxtStuff
{
    public class RobotsTxtBlockResult
    {
        public PathDirectiveItem BlockingDirective { get; set; }
        public bool Allowed { get; set; }
        public string AbsoluteUrl { get; set; }
        #region [====== GHC ======]
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            RobotsTxtBlockResult other = obj as RobotsTxtBlockResult;
            if (other == null)
                return false;
            if (other == this)
                return true;
            return this.AbsoluteUrl == other.AbsoluteUrl;
        }
        public override int GetHashCode()
        {
            return AbsoluteUrl.GetHashCode();
        }
        #endregion
    }
}
