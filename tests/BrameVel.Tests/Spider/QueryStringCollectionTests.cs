/*
 * URL keys: two addresses that differ only in session ids, campaign tags, skipped parameters or
 * parameter order share one key, which the crawler uses to tell pages apart.
 */
using System;
using BrameVel.Spider;
using Xunit;

namespace BrameVel.Tests.Spider
{
    public class QueryStringCollectionTests
    {
        [Fact]
        public void GetUriKey_DropsSessionIdsTagsAndSkippedParameters_AndSortsTheRest()
        {
            var key = QueryStringCollection.GetUriKey(
                new Uri("http://example.test/p?utm_source=x&b=2&SID=9&skip=1&a=1"), new[] { "skip" });

            Assert.Equal("/p?a=1&b=2", key);
        }
    }
}
