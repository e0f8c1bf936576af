/*
 * A custom filter over the crawled site: its rows test page properties (the HTML read back from the
 * project), and the filter keeps the pages that meet every row or any row.
 */
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;
using Xunit;

namespace BrameVel.Tests.BL
{
    [Collection("DBBuilder")]
    public class CustomFilterTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public CustomFilterTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void GetFilteredPages_KeepsPagesMeetingEveryRow_OrAnyRow()
        {
            var filter = new CustomFilter
            {
                IsAnd = true,
                ExpressionList = new List<ExpressionRow>
                {
                    new ExpressionRow { Property = QuerableProperty.Html, Operator = ExpressionOperator.Contains, Value = "href=\"/\"" },
                    new ExpressionRow { Property = QuerableProperty.Title, Operator = ExpressionOperator.ExactlyMatches, Value = "home" }
                }
            };

            Assert.Equal(new[] { "/dup" }, FilterQueryManager.GetFilteredPages(site.Pages, filter).Select(p => p.Path));
            filter.IsAnd = false;
            Assert.Equal(new[] { "/", "/dup", "/it" }, FilterQueryManager.GetFilteredPages(site.Pages, filter).Select(p => p.Path).OrderBy(p => p, System.StringComparer.Ordinal));
        }
    }
}
