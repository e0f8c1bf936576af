/*
 * Predicates that decide whether a link URL is kept, each built from one reference URL. Domain
 * strategies compare only hosts, the exclude variants return the negation of their base class's
 * result, and the URL strategies compare whole URLs either by equality or by string prefix.
 */
using System;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
    public class LinkMatchStrategyDomainExact : ILinkMatchStrategy
    {
        IDomainComparator domainComparator;
        string hostToMatch;
        public LinkMatchStrategyDomainExact(Uri urlToMatch)
        {
            domainComparator = new ExactDomainComparator();
            // Only the host is kept, so the scheme, port and path of the reference URL play no
            // part in matching.
            hostToMatch = urlToMatch.Host;
        }
        public virtual bool Matches(Uri linkUrl)
        {
            return domainComparator.Matches(linkUrl.Host, hostToMatch);
        }
    }
    /// <summary>
    /// Inverts the domain match, so links outside the given domain are kept.
    /// </summary>
    public class LinkMatchStrategyExcludeDomain : LinkMatchStrategyDomain, ILinkMatchStrategy
    {
        public LinkMatchStrategyExcludeDomain(Uri urlToMatch) : base(urlToMatch)
        {
        }
        public override bool Matches(Uri linkUrl)
        {
            return !(base.Matches(linkUrl));
        }
    } 
    public class LinkMatchStrategyExcludeDomainExact : LinkMatchStrategyDomainExact, ILinkMatchStrategy
    {
        public LinkMatchStrategyExcludeDomainExact(Uri urlToMatch) : base(urlToMatch)
        {
        }
        public override bool Matches(Uri linkUrl)
        {
            // Returns true for every link whose host the exact comparator rejects.
            return !(base.Matches(linkUrl));
        }
    }
    public class LinkMatchStrategyUrlExact : ILinkMatchStrategy
    {
        Uri urlToMatch;
        public LinkMatchStrategyUrlExact(Uri urlToMatch)
        {
            this.urlToMatch = urlToMatch;
        }
        public bool Matches(Uri linkUrl)
        {
            // Uri equality ignores the fragment, so "/a#x" equals "/a".
            return linkUrl == urlToMatch;
        }
    }
    public class LinkMatchStrategyUrlPartial : ILinkMatchStrategy
    {
        Uri urlToMatch;
        public LinkMatchStrategyUrlPartial(Uri urlToMatch)
        {
            this.urlToMatch = urlToMatch;
        }
        public bool Matches(Uri linkUrl)
        {
            return linkUrl.AbsoluteUri.StartsWith(urlToMatch.AbsoluteUri, StringComparison.InvariantCulture);
        }
    }
}
