using HtmlAgilityPack;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;

namespace BrameVel.Spider
{
    /// <summary>
    /// Fetch a Web page and parse it into HTML Dom
    /// </summary>
    public interface IPageFetcher
    {
        /// <summary>
        /// The content as bytes
        /// </summary>
        byte[] Content { get; }

        /// <summary>
        /// The HTML Dom
        /// </summary>
        HtmlDocument HtmlDom { get; }

        /// <summary>
        /// HTTP Status code of the fethed page
        /// </summary>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// The exception that occured when error open web page
        /// </summary>
        Exception Exception { get; }

        /// <summary>
        /// Http Content Type Header
        /// </summary>
        string ContentType { get; }

        /// <summary>
        /// Charset read from a byte order mark in the content.
        /// </summary>
        string CharacterSetBom { get; set; }

        /// <summary>
        /// Charset read from the HTTP Content-Type header.
        /// </summary>
        string CharacterSetHttp { get; set; }

        /// <summary>
        /// Charset read from a meta tag in the HTML.
        /// </summary>
        string CharacterSetMeta { get; set; }

        /// <summary>
        /// The charset chosen for the content; it can only be read.
        /// </summary>
        string CharacterSet { get; }

        /// <summary>
        /// Http header
        /// </summary>
        string Headers { get; }

        /// <summary>
        /// The Uri of the returned page
        /// </summary>
        Uri ResponseUri { get; }

        /// <summary>
        /// Total fetching time
        /// </summary>
        TimeSpan FetchTime { get; }

        /// <summary>
        /// Fetch date
        /// </summary>
        DateTime FetchDate { get; }

        /// <summary>
        /// Downloaded Tile To First Byte
        /// </summary>
        TimeSpan TTFB { get; }

        /// <summary>
        /// Status codes met along the redirect chain, one per hop.
        /// </summary>
        List<HttpStatusCode> HopsList { get; }

        /// <summary>
        /// The result of following a redirect, or NoRedirection when none happened.
        /// </summary>
        RedirectionIssue RedirectIssue { get; }

        /// <summary>
        /// Download the specified Uri and fills the Html Dom
        /// </summary>
        /// <param name="pageUri"></param>
        void Load(Uri pageUri);

        /// <summary>
        /// Raised when a fetch meets a redirect.
        /// </summary>
        event EventHandler<RedirectEventArgs> Redirected;

        /// <summary>
        /// Raised when the server does not accept the compression the request asked for.
        /// </summary>
        event EventHandler CompressionNotAccepted;

        /// <summary>
        /// Concurrent dictionary shared between fetchers so redirect targets can be checked against
        /// URLs already visited.
        /// </summary>
        ConcurrentDictionary<string, string> VisitedUrls { get; set; }

        /// <summary>
        /// The robots.txt rules used to check redirect targets, matching the BlockedByRobotsTxt
        /// issue.
        /// </summary>
        RobotsTxtBag ItsRobotsTxtBag { get; set; }

        /// <summary>
        /// Indique le contenu reçu est tronqué.
        /// </summary>
        /// <remarks>
        /// Le serveur peut omettre de fournir des informations sur la taille du fichier.
        /// Le contenu reçu peut être tronqué.
        /// </remarks>
        bool Truncated { get; set; }

        /// <summary>
        /// La taille du contenu en octets si le serveur a pu la calculer,sinon 0.
        /// </summary>
        long ContentLength { get; set; }

        /// <summary>
        /// La quantité de données reçues depuis le serveur.
        /// </summary>
        long BytesRead { get; set; }
    }
}
