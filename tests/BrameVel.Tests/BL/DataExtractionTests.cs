/*
 * Data extraction over the crawled site: each expression's XPath runs on every HTML page, the
 * first match of each expression shares a row and further matches get rows of their own.
 */
using System.Collections.ObjectModel;
using System.Linq;
using BrameVel.BL.DataExtraction;
using BrameVel.Spider.DB.Entities;
using Xunit;

namespace BrameVel.Tests.BL
{
    [Collection("DBBuilder")]
    public class DataExtractionTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public DataExtractionTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void Compute_MakesOneRowPerMatch()
        {
            var h1 = new Expression { Name = "H1", Value = "//h1", Action = ExpressionAction.InnerText, FirstOnly = false };
            var extractor = new DataExtractor
            {
                Options = new DataExtractionOptions { WorkingExpressions = new Collection<Expression> { h1 } }
            };

            extractor.Compute(site.Pages);

            var dupRows = extractor.Result.Where(r => r.GetPage().Path == "/dup").ToList();
            Assert.Equal(2, dupRows.Count);
            Assert.Equal(new[] { "Copy", "Second" }, dupRows.Select(r => r.GetPropertyValue("H1").ToString()));
            Assert.Single(extractor.Result, r => r.GetPage().Path == "/it");
        }
    }
}
