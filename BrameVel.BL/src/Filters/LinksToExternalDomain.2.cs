/*
 * Checks whether a page has any link whose host falls outside the crawl session's domain. The
 * three factories differ only in which links count: all of them, only those without the nofollow
 * flag, or only those with it. The row's own values are not read; the page holder supplies both
 * the links and the session domain.
 */
namespace BrameVel.BL.Filters {
    using Spider.DB.Entities;
    using Spider.Links;

    public class LinksToExternalDomain : IExpressionEvaluator {
        /// <summary>
        /// Host-to-domain matching is left entirely to this comparator, so a link counts as
        /// external only when the comparator rejects its host.
        /// </summary>
        private IDomainComparator domainComparator = new DomainComparator();
        private LinksToDomain.RelFollowBehaviour relFollowBehaviour;

        internal static IExpressionEvaluator GetLinksToExternalDomain() {
            return new LinksToExternalDomain(LinksToDomain.RelFollowBehaviour.All);
        }

        internal static IExpressionEvaluator GetLinksToExternalDomainFollow() {
            return new LinksToExternalDomain(LinksToDomain.RelFollowBehaviour.Follow);
        }

        internal static IExpressionEvaluator GetLinksToExternalDomainNoFollow() {
            return new LinksToExternalDomain(LinksToDomain.RelFollowBehaviour.NoFollow);
        }

        private LinksToExternalDomain(LinksToDomain.RelFollowBehaviour relFollowBehaviour) {
            this.relFollowBehaviour = relFollowBehaviour;
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder) {
            string pageDomain = null;
            if (pageHolder != null && pageHolder.Page != null && pageHolder.Page.Session != null) {
                pageDomain = pageHolder.Page.Session.Domain;
            }

            // Without a session domain there is nothing to compare against, so the page fails
            // instead of treating every link as external.
            if (pageDomain == null) {
                return false;
            }

            // A page with no recorded links fails; PageLinks being null is treated the same as an
            // empty list.
            if ((pageHolder == null) || (pageHolder.PageLinks == null) || (pageHolder.PageLinks.Count == 0)) {
                return false;
            }

            foreach (var link in pageHolder.PageLinks) {
                if (!domainComparator.Matches(link.Url.Host, pageDomain)) {
                    // The first external link that fits the chosen rel behaviour ends the search.
                    // With Follow, an external nofollow link is skipped and the search goes on,
                    // and NoFollow works the other way round.
                    if (relFollowBehaviour == LinksToDomain.RelFollowBehaviour.All) {
                        return true;
                    }

                    if ((relFollowBehaviour == LinksToDomain.RelFollowBehaviour.Follow) && !link.NoFollow) {
                        return true;
                    }

                    if ((relFollowBehaviour == LinksToDomain.RelFollowBehaviour.NoFollow) && link.NoFollow) {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
