/*
 * Exposes a page's robots data: nullable Index and Follow flags, which can also stay unknown, two
 * meta-robots strings and two X-Robots-Tag strings, plus read-only page type and HTTP status.
 */
using System.Net;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider
{
    public interface IIndexFollow
    {
        bool? Index { get; set; }
        bool? Follow { get; set; }
        string MetaRobots { get; set; }
        string MetaUARobots { get; set; }
        string XRobotsTag { get; set; }
        string XRobotsUATag { get; set; }
        EnumPageType PageType { get; }
        HttpStatusCode StatusCode { get; }
    }
}
