/*
 * Reading what pages and sitemaps say: sitemap entries and sitemap indexes, a page's head data
 * (title, base, canonical, robots meta and X-Robots-Tag headers for the bot), link resolution and
 * HTML entity decoding.
 */
using System;
using System.Linq;
using System.Web.Util;
using BrameVel.Spider;
using BrameVel.Spider.Helper;
using HtmlAgilityPack;
using Xunit;

namespace BrameVel.Tests.Spider
{
    public class SitemapAndPageTests
    {
        [Fact]
        public void SitemapParse_ReadsEntriesAndTellsAnIndexApart()
        {
            // This is a plain urlset with two entries, and only the first of them has a priority.
            var sitemap = XmlSitemap.SitemapParse(
                "<?xml version=\"1.0\"?><urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">" +
                "<url><loc>http://site.test/a</loc><priority>0.8</priority></url>" +
                "<url><loc>http://site.test/b</loc></url></urlset>");
            // The sitemapindex root marks this as an Index. The loc values of its child sitemaps
            // come back in Urls.
            var index = XmlSitemap.SitemapParse(
                "<sitemapindex xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\"><sitemap><loc>http://site.test/s1.xml</loc></sitemap></sitemapindex>");

            Assert.Equal(XmlSitemap.EnumSitemapType.Normal, sitemap.SitemapType);
            Assert.Equal(new[] { "http://site.test/a", "http://site.test/b" }, sitemap.Urls.Select(u => u.Loc.ToString()));
            Assert.Equal(0.8, sitemap.Urls[0].Priority);
            Assert.Equal(XmlSitemap.EnumSitemapType.Index, index.SitemapType);
            Assert.Equal("http://site.test/s1.xml", index.Urls.Single().Loc.ToString());
        }

        [Fact]
        public void ReadHeadData_ResolvesBaseAndCanonical_AndAppliesRobotsForTheBot()
        {
            var html = new HtmlDocument();
            // The title holds an entity, the base is a relative /docs/, and the canonical link is
            // relative and contains an escaped '&'.
            html.LoadHtml("<html><head><title>Home &amp; more</title><base href=\"/docs/\">" +
                          "<link rel=\"canonical\" href=\"page?x=1&amp;y=2\"><meta name=\"robots\" content=\"index, follow\"></head><body></body></html>");
            // The X-Robots-Tag header has parts for two bots, and a Link header gives a second
            // canonical address.
            var page = new PageData
            {
                StatusCode = System.Net.HttpStatusCode.OK,
                PageType = BrameVel.Spider.DB.Entities.EnumPageType.Page,
                Headers = "Content-Type: text/html\r\nX-Robots-Tag: otherbot: noindex, Pigafetta: nofollow\r\nLink: <http://site.test/canon>; rel=\"canonical\""
            };

            page.ReadHeadData(html, BotIdentifier.Pigafetta, new Uri("http://site.test/a/b"));

            Assert.Equal("Home & more", page.Title);
            Assert.Equal(new Uri("http://site.test/docs/"), page.BaseUri);
            Assert.Equal(new Uri("http://site.test/docs/page?x=1&y=2"), page.CanonicalUri);
            Assert.Equal(new Uri("http://site.test/canon"), page.HttpCanonicalUri);
            // Only the Pigafetta part of the header is kept. Its nofollow overrides the meta tag's
            // follow, while the other bot's noindex leaves Index true.
            Assert.Equal("nofollow", page.XRobotsUATag);
            Assert.True(page.Index);
            Assert.False(page.Follow);
        }

        [Fact]
        public void HtmlTextToUnicode_DecodesNamesTheFrameworkDoesNotKnow()
        {
            // &bigstar;, &lbrack; and &rsqb; must decode just as &amp; does.
            Assert.Equal("a \u2605 [b] & c", HtmlDecoder.HtmlTextToUnicode("a &bigstar; &lbrack;b&rsqb; &amp; c"));
        }

        [Fact]
        public void HtmlTextToUnicode_LeavesTheEncoderSetElsewhereInPlace()
        {
            // The same pattern as the Moz test: decoding must not replace the process-wide
            // encoder, and the old encoder is restored in finally.
            var previous = HttpEncoder.Current;
            var custom = new HttpEncoder();
            HttpEncoder.Current = custom;
            try
            {
                Assert.Equal("a & b", HtmlDecoder.HtmlTextToUnicode("a &amp; b"));
                Assert.Same(custom, HttpEncoder.Current);
            }
            finally
            {
                HttpEncoder.Current = previous;
            }
        }
    }
}
