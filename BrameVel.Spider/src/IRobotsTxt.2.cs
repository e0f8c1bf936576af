using System;
using System.Collections.Generic;
using System.Net;

namespace BrameVel.Spider
{
    /// <summary>
    /// A parsed robots.txt file with its rules, sitemaps and the response it came from.
    /// </summary>
    public interface IRobotsTxt
    {
        /// <summary>
        /// Uri.GetLeftPart
        /// </summary>
        string UriLeftPart { get; }

        /// <summary>
        /// The address the robots.txt file was fetched from.
        /// </summary>
        Uri Uri { get; }

        /// <summary>
        /// A double, so fractional delays can be kept.
        /// </summary>
        double CrawlDelay { get; }

        /// <summary>
        /// Indicates whether the specified URL is allowed to crawl
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="crawlParams"></param>
        /// <returns></returns>
        bool IsUrlAllowed(Uri uri, CrawlingSessionParameters crawlParams = null);

        /// <summary>
        /// Indicates whether the specified URL is authorized to be crawled and returns the directive that defines the result
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="blockingDirective"></param>
        /// <param name="crawlParams"></param>
        /// <returns></returns>
        bool IsUrlAllowed(Uri uri, out RobotsTxt.PathDirectiveItem blockingDirective, CrawlingSessionParameters crawlParams = null);

        /// <summary>
        /// Sitemap URLs declared in the file.
        /// </summary>
        List<Uri> GetSitemaps();

        /// <summary>
        /// Downloads and parses the file for the site of baseUri; paramsToSkip lists query
        /// parameters to ignore.
        /// </summary>
        void ParseFromUrl(Uri baseUri, string[] paramsToSkip);

        /// <summary>
        /// The decoded text of the file before parsing.
        /// </summary>
        string OriginalText { get; }

        /// <summary>
        /// Raw response content
        /// </summary>
        byte[] Content { get; }

        /// <summary>
        /// StatusCode of download response
        /// </summary>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Content-Type header of the robots.txt response.
        /// </summary>
        string ContentType { get; }

        /// <summary>
        /// Charset found from a byte order mark, if any.
        /// </summary>
        string CharacterSetBom { get; }

        /// <summary>
        /// Charset taken from the HTTP header, if any.
        /// </summary>
        string CharacterSetHttp { get; }

        /// <summary>
        /// CharacterSet is derived from CharacterSetBom or CharacterSetHttp
        /// </summary>
        string CharacterSet { get; }

        /// <summary>
        /// Response Header text
        /// </summary>
        string Headers { get; }

        /// <summary>
        /// Value of the Location part of the Response Header
        /// </summary>
        string Location { get; }

        /// <summary>
        /// Response time
        /// </summary>
        TimeSpan FetchTime { get; }

        /// <summary>
        /// When the file was fetched.
        /// </summary>
        DateTime FetchDate { get; }

        /// <summary>
        /// Time to first byte of the robots.txt response.
        /// </summary>
        TimeSpan TTFB { get; }

        /// <summary>
        /// Indique le contenu reçu est tronqué.
        /// </summary>
        /// <remarks>
        /// Le serveur peut omettre de fournir des informations sur la taille du fichier.
        /// Le contenu reçu peut être tronqué.
        /// </remarks>
        bool Truncated { get; }

        /// <summary>
        /// La taille du contenu en octets si le serveur a pu la calculer,sinon 0.
        /// </summary>
        long ContentLength { get; }
        
        /// <summary>
        /// La quantité de données reçues depuis le serveur.
        /// </summary>
        long BytesRead { get; }
        
        /// <summary>
        /// The bot identity whose rules apply when checking URLs.
        /// </summary>
        BotIdentifier BotIdentifier { get; }
    }
}
