/*
 * A custom filter over the crawled site: its rows test page properties (the HTML read back from the
 * project), and the filter keeps the pages that meet every row or any row. Every operator the
 * filter editor offers for a property is one the evaluators can test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;
using Xunit;

namespace BrameVel.Tests.BL
{
    /// <summary>
    /// xUnit runs classes of one collection one after another, so the static DBBuilder settings are
    /// never changed mid-test.
    /// </summary>
    [Collection("DBBuilder")]
    public class CustomFilterTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        /// <summary>
        /// xUnit injects the shared fixture here, so the crawl runs once for all tests of this
        /// class.
        /// </summary>
        public CustomFilterTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void GetFilteredPages_KeepsPagesMeetingEveryRow_OrAnyRow()
        {
            // Two rows: the stored HTML contains href="/", and the title exactly matches "home".
            var filter = new CustomFilter
            {
                IsAnd = true,
                ExpressionList = new List<ExpressionRow>
                {
                    new ExpressionRow { Property = QuerableProperty.Html, Operator = ExpressionOperator.Contains, Value = "href=\"/\"" },
                    new ExpressionRow { Property = QuerableProperty.Title, Operator = ExpressionOperator.ExactlyMatches, Value = "home" }
                }
            };

            // With IsAnd the result is the intersection of the rows, so only /dup meets both.
            Assert.Equal(new[] { "/dup" }, FilterQueryManager.GetFilteredPages(site.Pages, filter).Select(p => p.Path));
            filter.IsAnd = false;
            // With IsAnd false the result is the union of the rows. Its order is not part of the
            // contract, so paths are sorted ordinally before comparing.
            Assert.Equal(new[] { "/", "/dup", "/it" }, FilterQueryManager.GetFilteredPages(site.Pages, filter).Select(p => p.Path).OrderBy(p => p, System.StringComparer.Ordinal));
        }

        [Fact]
        public void EveryOfferedOperator_EvaluatesOnAPage_WithThePropertysDefaultValue()
        {
            // Every property and operator is tried on the home page.
            var holder = new PageHolder { Page = site.Page("/") };
            foreach (QuerableProperty property in Enum.GetValues(typeof(QuerableProperty)))
            {
                QuerablePropertyBag bag = QuerablePropertyBag.GetOrCreate(property);
                // A property's default value must pass its own validator, since it is reused below
                // as each row's Value.
                Assert.True(bag.PropertyValueValidator.IsValid(bag.PropertyDefaultValue), property.ToString());
                foreach (ExpressionOperator op in ExpressionOperatorsManager.GetValidOps(property))
                {
                    var row = new ExpressionRow { Property = property, Operator = op, Value = bag.PropertyDefaultValue };
                    // Record.Exception captures any throw. Only NotImplementedException fails the
                    // test, so an operator that throws for another reason on this page still
                    // counts as evaluable.
                    var ex = Record.Exception(() => row.IsSatisfiedBy(holder));
                    Assert.False(ex is NotImplementedException, property + " " + op);
                }
            }
            // Spot checks of two mappings: TTFB is typed Int, and IsNoindex is offered for the
            // robots directive.
            Assert.Equal(QuerablePropertyType.Int, QuerablePropertyBag.GetOrCreate(QuerableProperty.TTFB).PropertyType);
            Assert.Contains(ExpressionOperator.IsNoindex, ExpressionOperatorsManager.GetValidOps(QuerableProperty.RobotsDirective));
        }
    }
}
