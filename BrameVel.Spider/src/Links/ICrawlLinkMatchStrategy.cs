/*
 * A link matcher that also carries a settable page Uri.
 */
using System;

namespace BrameVel.Spider.Links
{
    public interface ICrawlLinkMatchStrategy : ILinkMatchStrategy
    {
        Uri PageUri { set; get; }
    }
}
