/*
 * Importing URL lists: a backlinks CSV export read through its provider preset, with the URL
 * column found by name and repeated URLs counted as discarded.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BrameVel.BL.UrlImport;
using Xunit;

namespace BrameVel.Tests.BL
{
    public class UrlImportTests
    {
        [Fact]
        public void GetUrlListFromCsvStream_ReadsTheUrlColumnAndDropsDuplicates()
        {
            // The header row puts Source URL at index 1. The quoted "about, us" field holds a
            // comma, so the row must be split by CSV quoting for its URL to stay in that column.
            // The third row repeats the first row's source URL.
            string csv = "Anchor,Source URL,Target\r\n" +
                         "home,http://a.test/x,http://me.test/\r\n" +
                         "\"about, us\",http://b.test/y?p=1,http://me.test/about\r\n" +
                         "again,http://a.test/x,http://me.test/\r\n";
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(csv)))
            {
                // Each URL cell is turned into a Uri by the lambda. The last argument is an empty
                // array.
                var result = UrlImporter.GetUrlListFromCsvStream(stream, LinksCsvDescriptor.BWT, s => new Uri(s), new string[0]);

                Assert.Equal(1, result.UrlColumnIndex);
                Assert.Equal(new[] { "http://a.test/x", "http://b.test/y?p=1" }, result.UrlList.Select(u => u.Url.ToString()));
                // Three data rows hold two distinct URLs, so one row is counted as a discarded
                // duplicate and only the first occurrence is kept.
                Assert.Equal(1, result.DiscardedDupes);
            }
        }

        [Fact]
        public void GetUrlListFromCsvStream_KeepsPercentEncodedCharactersOfThePath()
        {
            string csv = "Anchor,Source URL,Target\r\n" +
                         "faq,http://a.test/why%3F/now,http://me.test/\r\n";
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(csv)))
            {
                var result = UrlImporter.GetUrlListFromCsvStream(stream, LinksCsvDescriptor.BWT, s => new Uri(s), new string[0]);

                UrlDescriptor url = Assert.Single(result.UrlList);
                // %3F is an encoded question mark. The path must keep it encoded and the query
                // must stay empty, because a decoded one would split the URL into the path /why
                // and a query.
                Assert.Equal("/why%3F/now", url.Url.AbsolutePath);
                Assert.Equal("", url.Url.Query);
            }
        }
    }
}
