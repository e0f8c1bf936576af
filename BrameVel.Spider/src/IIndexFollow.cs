/*
 * Gathers the robots meta tags and X-Robots-Tag headers, both general and user-agent specific,
 * next to nullable index and follow verdicts, so each can also be left unset. Page type and status
 * code are read-only.
 */
using BrameVel.Spider.DB.Entities;
using System.Net;

namespace BrameVel.Spider
{
    /// <summary>
    /// IIndexFollow provides a common structure wherein it is easy to determine if a given
    /// page or url is allowed to be indexed or followed or not and if not then because of what
    /// web directive or setting
    /// </summary>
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
