/*
 * The settings of one crawl as the crawler reads them: what to crawl (a start URL, a list, a
 * sitemap or robots.txt), the limits, the robots.txt and nofollow handling and the HTTP options,
 * plus the run-time objects a stored session cannot hold (bot, credentials, proxy, URL list).
 * It converts to and from a CrawlingSession, which stores the same settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;

namespace BrameVel.Spider
{
    public class CrawlingSessionParameters
    {
        /// <summary>
        /// The defaults of the new-crawl form, with the URL limit of the smallest edition.
        /// </summary>
        public CrawlingSessionParameters()
        {
            CrawlType = EnumCrawlType.Explore;
            BotIdentifier = BotIdentifier.Pigafetta;
            MaximumCrawlDepth = 5;
            MaximumNumberOfUrls = 500;
            MaximumDownloadSizePerUrl = 512;
            MaximumNumberOfRedirectsToFollow = 5;
            MaxThreads = 1;
            AddReferrer = true;
            DownloadNonOKContent = true;
            TreatRobotsTxtRedCrossAs404 = true;
            UseCompression = true;
            UseCookies = true;
            CrossProtocol = true;
            CrawlExternalLinks = true;
            CrawlImages = true;
            AdditionalDisallowPaths = new string[0];
        }

        public Uri BaseUri { get; set; }

        /// <summary>
        /// The URLs of a list crawl.
        /// </summary>
        public List<Uri> List { get; set; }

        /// <summary>
        /// For a list crawl, the domain whose links are looked for.
        /// </summary>
        public Uri DomainLinkedTo { get; set; }

        public string SessionName { get; set; }

        public EnumCrawlType CrawlType { get; set; }

        public BotIdentifier BotIdentifier { get; set; }

        /// <summary>
        /// The User-Agent the bot sends, as a session stores it.
        /// </summary>
        public string UserAgent
        {
            get { return BotIdentifier != null ? BotIdentifier.BotAgent : null; }
        }

        public bool OverrideCrawlDelay { get; set; }

        /// <summary>
        /// Seconds between requests when OverrideCrawlDelay is set.
        /// </summary>
        public double ForcedCrawlDelay { get; set; }

        public int MaxThreads { get; set; }

        public int MaximumCrawlDepth { get; set; }

        public int MaximumNumberOfUrls { get; set; }

        /// <summary>
        /// In kilobytes.
        /// </summary>
        public int MaximumDownloadSizePerUrl { get; set; }

        public int MaximumNumberOfRedirectsToFollow { get; set; }

        public bool UseCompression { get; set; }

        public bool UseCookies { get; set; }

        public bool AddReferrer { get; set; }

        public bool DownloadNonOKContent { get; set; }

        public bool CrossProtocol { get; set; }

        public bool SkipSubDomains { get; set; }

        public bool NavigateWithinStartFolder { get; set; }

        public bool CaseSensitive { get; set; }

        public bool IgnoreDisallow { get; set; }

        public bool IgnoreMetaNoFollow { get; set; }

        public bool IgnoreRelNoFollow { get; set; }

        public string[] AdditionalDisallowPaths { get; set; }

        public string AcceptLanguage { get; set; }

        public HttpAuthenticationUsage AuthenticationUsage { get; set; }

        public bool UseBasicAuth { get; set; }

        public bool UseDigestAuth { get; set; }

        public bool UseNegotiate { get; set; }

        public CredentialCache CredentialCache { get; set; }

        public IWebProxy Proxy { get; set; }

        public bool TreatRobotsTxt4xxAs404 { get; set; }

        public bool TreatRobotsTxtRed2RootAs404 { get; set; }

        public bool TreatRobotsTxtRedCrossAs404 { get; set; }

        public bool CrawlExternalLinks { get; set; }

        public bool CrawlImages { get; set; }

        public bool StoreImages { get; set; }

        /// <summary>
        /// The default settings, crawling from the given URL (null for a list crawl).
        /// </summary>
        public static CrawlingSessionParameters CreateGeneric(Uri baseUri)
        {
            return new CrawlingSessionParameters { BaseUri = baseUri };
        }

        /// <summary>
        /// The settings a stored session ran with, to crawl it again. Credentials, proxy and URL
        /// list are not stored, so they stay unset.
        /// </summary>
        public static CrawlingSessionParameters CreateFromCrawlSession(CrawlingSession session)
        {
            return new CrawlingSessionParameters
            {
                BaseUri = string.IsNullOrEmpty(session.BaseUri) ? null : new Uri(session.BaseUri),
                DomainLinkedTo = string.IsNullOrEmpty(session.DomainLinkedTo) ? null : new Uri(session.DomainLinkedTo),
                SessionName = session.SessionName,
                CrawlType = session.CrawlType,
                BotIdentifier = BotIdentifierFromUserAgent(session.UserAgent),
                OverrideCrawlDelay = session.OverrideCrawlDelay,
                ForcedCrawlDelay = session.ForcedCrawlDelay,
                MaxThreads = session.MaxThreads,
                MaximumCrawlDepth = session.MaximumCrawlDepth,
                MaximumNumberOfUrls = session.MaximumNumberOfUrls,
                MaximumDownloadSizePerUrl = session.MaximumDownloadSizePerUrl,
                MaximumNumberOfRedirectsToFollow = session.MaximumNumberOfRedirectsToFollow,
                UseCompression = session.UseCompression,
                UseCookies = session.UseCookies,
                AddReferrer = session.AddReferrer,
                DownloadNonOKContent = session.DownloadNonOKContent,
                CrossProtocol = session.CrossProtocol,
                SkipSubDomains = session.SkipSubDomains,
                NavigateWithinStartFolder = session.NavigateWithinStartFolder,
                CaseSensitive = session.CaseSensitive,
                IgnoreDisallow = session.IgnoreDisallow,
                IgnoreMetaNoFollow = session.IgnoreMetaNoFollow,
                IgnoreRelNoFollow = session.IgnoreRelNoFollow,
                AdditionalDisallowPaths = GetAdditionalDisallowPaths(session.SpiderTrapPath),
                AcceptLanguage = session.AcceptLanguage,
                AuthenticationUsage = session.AuthenticationUsage,
                UseBasicAuth = session.UseBasicAuth,
                UseDigestAuth = session.UseDigestAuth,
                UseNegotiate = session.UseNegotiate,
                TreatRobotsTxt4xxAs404 = session.TreatRobotsTxt4xxAs404,
                TreatRobotsTxtRed2RootAs404 = session.TreatRobotsTxtRed2RootAs404,
                TreatRobotsTxtRedCrossAs404 = session.TreatRobotsTxtRedCrossAs404,
                CrawlImages = session.CrawlImages,
                StoreImages = session.StoreImages,
                CrawlExternalLinks = session.CrawlExternalLinks,
            };
        }

        /// <summary>
        /// Copies the settings into the session that stores them. Domain comes from the start URL,
        /// or from the first URL of a list.
        /// </summary>
        public static void DecorateCrawlSessionWithCrawlParameters(CrawlingSession session, CrawlingSessionParameters crawlParams)
        {
            Uri first = crawlParams.BaseUri ?? (crawlParams.List != null ? crawlParams.List.FirstOrDefault() : null);
            session.BaseUri = crawlParams.BaseUri != null ? crawlParams.BaseUri.ToString() : string.Empty;
            session.Domain = first != null ? LinkHelper.GetDomainFromUri(first) : string.Empty;
            session.DomainLinkedTo = crawlParams.DomainLinkedTo != null ? crawlParams.DomainLinkedTo.ToString() : null;
            session.SessionName = crawlParams.SessionName;
            session.CrawlType = crawlParams.CrawlType;
            session.UserAgent = crawlParams.UserAgent;
            session.OverrideCrawlDelay = crawlParams.OverrideCrawlDelay;
            session.ForcedCrawlDelay = crawlParams.ForcedCrawlDelay;
            session.MaxThreads = crawlParams.MaxThreads;
            session.MaximumCrawlDepth = crawlParams.MaximumCrawlDepth;
            session.MaximumNumberOfUrls = crawlParams.MaximumNumberOfUrls;
            session.MaximumDownloadSizePerUrl = crawlParams.MaximumDownloadSizePerUrl;
            session.MaximumNumberOfRedirectsToFollow = crawlParams.MaximumNumberOfRedirectsToFollow;
            session.UseCompression = crawlParams.UseCompression;
            session.UseCookies = crawlParams.UseCookies;
            session.AddReferrer = crawlParams.AddReferrer;
            session.DownloadNonOKContent = crawlParams.DownloadNonOKContent;
            session.CrossProtocol = crawlParams.CrossProtocol;
            session.SkipSubDomains = crawlParams.SkipSubDomains;
            session.NavigateWithinStartFolder = crawlParams.NavigateWithinStartFolder;
            session.CaseSensitive = crawlParams.CaseSensitive;
            session.IgnoreDisallow = crawlParams.IgnoreDisallow;
            session.IgnoreMetaNoFollow = crawlParams.IgnoreMetaNoFollow;
            session.IgnoreRelNoFollow = crawlParams.IgnoreRelNoFollow;
            session.SpiderTrapPath = GetAdditionalDisallowPathsMultiLine(crawlParams.AdditionalDisallowPaths);
            session.AcceptLanguage = crawlParams.AcceptLanguage;
            session.AuthenticationUsage = crawlParams.AuthenticationUsage;
            session.UseBasicAuth = crawlParams.UseBasicAuth;
            session.UseDigestAuth = crawlParams.UseDigestAuth;
            session.UseNegotiate = crawlParams.UseNegotiate;
            session.TreatRobotsTxt4xxAs404 = crawlParams.TreatRobotsTxt4xxAs404;
            session.TreatRobotsTxtRed2RootAs404 = crawlParams.TreatRobotsTxtRed2RootAs404;
            session.TreatRobotsTxtRedCrossAs404 = crawlParams.TreatRobotsTxtRedCrossAs404;
            session.CrawlImages = crawlParams.CrawlImages;
            session.StoreImages = crawlParams.StoreImages;
            session.CrawlExternalLinks = crawlParams.CrawlExternalLinks;
        }

        /// <summary>
        /// The known bot whose agent string is the given one; Pigafetta when none is.
        /// </summary>
        public static BotIdentifier BotIdentifierFromUserAgent(string userAgent)
        {
            return BotIdentifier.KnownBots.FirstOrDefault(b => b.BotAgent == userAgent) ?? BotIdentifier.Pigafetta;
        }

        /// <summary>
        /// One path a line; blank lines are dropped and each path trimmed.
        /// </summary>
        public static string[] GetAdditionalDisallowPaths(string text)
        {
            if (string.IsNullOrEmpty(text))
                return new string[0];
            return text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
        }

        public static string GetAdditionalDisallowPathsMultiLine(string[] paths)
        {
            return paths == null ? string.Empty : string.Join(Environment.NewLine, paths);
        }
    }
}
