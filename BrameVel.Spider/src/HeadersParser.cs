/*
 * Reads the robots and link directives of an HTTP response from its header block ("Name: value"
 * lines): the X-Robots-Tag directives meant for every bot and those meant for this bot by name,
 * and the Link header's canonical and hreflang alternates, resolved against the page URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BrameVel.Spider
{
    public class HeadersParser
    {
        private static readonly string[] valuedDirectives = { "unavailable_after", "max-snippet", "max-image-preview", "max-video-preview" };
        private static readonly Regex linkRegex = new Regex(@"<([^>]*)>((?:\s*;\s*[^;,=]+\s*=\s*(?:""[^""]*""|[^;,]*))*)", RegexOptions.Compiled);
        private static readonly Regex linkParamRegex = new Regex(@";\s*([^;,=\s]+)\s*=\s*(?:""([^""]*)""|([^;,]*))", RegexOptions.Compiled);

        /// <summary>
        /// botIdentifier may be null: then no directive counts as addressed to this bot.
        /// </summary>
        public HeadersParser(string headers, BotIdentifier botIdentifier, Uri pageUrl)
        {
            Hreflangs = new List<HttpHreflang>();
            if (string.IsNullOrEmpty(headers))
                return;
            string botName = botIdentifier != null ? botIdentifier.BotName : null;
            var general = new List<string>();
            var forBot = new List<string>();
            foreach (string line in headers.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                string name = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                if (name.Equals("X-Robots-Tag", StringComparison.OrdinalIgnoreCase))
                    ReadXRobotsTag(value, botName, general, forBot);
                else if (name.Equals("Link", StringComparison.OrdinalIgnoreCase))
                    ReadLink(value, pageUrl);
            }
            XRobotsTag = general.Count > 0 ? string.Join(", ", general) : null;
            XRobotsUATag = forBot.Count > 0 ? string.Join(", ", forBot) : null;
        }

        /// <summary>
        /// The directives with no bot name before them, for example "noindex, nofollow".
        /// </summary>
        public string XRobotsTag { get; private set; }

        /// <summary>
        /// The directives after "botname:" for this bot's name.
        /// </summary>
        public string XRobotsUATag { get; private set; }

        /// <summary>
        /// The first rel="canonical" of the Link header; null when absent.
        /// </summary>
        public Uri CanonicalUrl { get; private set; }

        public List<HttpHreflang> Hreflangs { get; private set; }

        /// <summary>
        /// "a, otherbot: b, c" gives a to every bot, and b and c to otherbot: a bot name applies to
        /// the directives after it until the next bot name.
        /// </summary>
        private static void ReadXRobotsTag(string value, string botName, List<string> general, List<string> forBot)
        {
            List<string> target = general;
            foreach (string part in value.Split(','))
            {
                string directive = part.Trim();
                int colon = directive.IndexOf(':');
                if (colon > 0)
                {
                    string prefix = directive.Substring(0, colon).Trim();
                    if (!valuedDirectives.Contains(prefix, StringComparer.OrdinalIgnoreCase))
                    {
                        target = botName != null && prefix.Equals(botName, StringComparison.OrdinalIgnoreCase) ? forBot : null;
                        directive = directive.Substring(colon + 1).Trim();
                    }
                }
                if (target != null && directive.Length > 0)
                    target.Add(directive);
            }
        }

        private void ReadLink(string value, Uri pageUrl)
        {
            foreach (Match link in linkRegex.Matches(value))
            {
                string href = link.Groups[1].Value.Trim();
                string rel = null, hreflang = null;
                foreach (Match param in linkParamRegex.Matches(link.Groups[2].Value))
                {
                    string paramValue = param.Groups[2].Success ? param.Groups[2].Value : param.Groups[3].Value.Trim();
                    if (param.Groups[1].Value.Equals("rel", StringComparison.OrdinalIgnoreCase))
                        rel = paramValue;
                    else if (param.Groups[1].Value.Equals("hreflang", StringComparison.OrdinalIgnoreCase))
                        hreflang = paramValue;
                }
                if (rel == null)
                    continue;
                string[] rels = rel.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (CanonicalUrl == null && rels.Contains("canonical", StringComparer.OrdinalIgnoreCase))
                    CanonicalUrl = AbsoluteLinkBuilder.GetAbsoluteUri(pageUrl, href);
                if (hreflang != null && rels.Contains("alternate", StringComparer.OrdinalIgnoreCase))
                    Hreflangs.Add(new HttpHreflang(hreflang, href, AbsoluteLinkBuilder.GetAbsoluteUri(pageUrl, href)));
            }
        }
    }

    /// <summary>
    /// One rel="alternate" hreflang link of a Link header: the language, the address as written
    /// and the address resolved (null when it cannot be).
    /// </summary>
    public class HttpHreflang
    {
        public HttpHreflang(string hrefLang, string urlString, Uri url)
        {
            HRefLang = hrefLang;
            UrlString = urlString;
            Url = url;
        }

        public string HRefLang { get; private set; }

        public string UrlString { get; private set; }

        public Uri Url { get; private set; }
    }
}
