/*
 * The filter editor's vocabulary over the crawled site: every page property has its bag, and
 * every operator the editor offers for a property is one the filter evaluators can test.
 */
using System;
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using Xunit;

namespace BrameVel.Tests.Libs
{
    [Collection("DBBuilder")]
    public class FilterVocabularyTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        public FilterVocabularyTests(CrawledSite site)
        {
            this.site = site;
        }

        [Fact]
        public void EveryOfferedOperator_EvaluatesOnAPage_WithThePropertysDefaultValue()
        {
            var holder = new PageHolder { Page = site.Page("/") };
            foreach (QuerableProperty property in Enum.GetValues(typeof(QuerableProperty)))
            {
                QuerablePropertyBag bag = QuerablePropertyBag.GetOrCreate(property);
                Assert.True(bag.PropertyValueValidator.IsValid(bag.PropertyDefaultValue), property.ToString());
                foreach (ExpressionOperator op in ExpressionOperatorsManager.GetValidOps(property))
                {
                    var row = new ExpressionRow { Property = property, Operator = op, Value = bag.PropertyDefaultValue };
                    var ex = Record.Exception(() => row.IsSatisfiedBy(holder));
                    Assert.False(ex is NotImplementedException, property + " " + op);
                }
            }
            Assert.Equal(QuerablePropertyType.Int, QuerablePropertyBag.GetOrCreate(QuerableProperty.TTFB).PropertyType);
            Assert.Contains(ExpressionOperator.IsNoindex, ExpressionOperatorsManager.GetValidOps(QuerableProperty.RobotsDirective));
        }
    }
}
