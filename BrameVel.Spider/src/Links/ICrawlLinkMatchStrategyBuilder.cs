/*
 * Creates an ICrawlLinkMatchStrategy through its single Build method.
 */
namespace BrameVel.Spider.Links
{
    public interface ICrawlLinkMatchStrategyBuilder
    {
        ICrawlLinkMatchStrategy Build();
    }
}
