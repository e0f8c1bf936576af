using System;

namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Decides whether a link URL is accepted.
    /// </summary>
    public interface ILinkMatchStrategy
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="linkUrl"></param>
        /// <returns></returns>
        bool Matches(Uri linkUrl);
    }
}
