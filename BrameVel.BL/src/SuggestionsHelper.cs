/*
 * Adds a crawled page to a result collection when a predicate accepts it or when a counted value
 * exceeds a threshold, and turns counts into fractions. Overloads differ in their input, either a
 * CrawledPage or a PageHolder whose Page is stored. They also differ in their target: a List, or a
 * ConcurrentBag whose Add may be called from several threads at once. The counter overloads can
 * also feed every page's count into a histogram.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BrameVel.BL.Filters;
using BrameVel.BL.Histogram;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL
{
  public static class SuggestionsHelper
  {
    #region Helper Add Methods

    /// <summary>
    /// Tests the supplied html rather than the page, and reports no result.
    /// </summary>
    public static void AddToListIfMatch(CrawledPage page, string html, List<CrawledPage> list, Func<string, bool> filter)
    {
      if (filter(html))
      {
        list.Add(page);
      }
    }

    /// <summary>
    /// Returns whether the page was added.
    /// </summary>
    public static bool AddToListIfMatch(CrawledPage page, List<CrawledPage> list, Func<CrawledPage, bool> filter)
    {
      if (filter(page))
      {
        list.Add(page);
        return true;
      }
      return false;
    }

    public static bool AddToListIfMatch(CrawledPage page, ConcurrentBag<CrawledPage> list, Func<CrawledPage, bool> filter)
    {
      if (filter(page))
      {
        list.Add(page);
        return true;
      }
      return false;
    }

    public static void AddToListIfMatch(CrawledPage page, List<CrawledPageCounter> list, Func<CrawledPage, int> counter, int max, HistoBucketCollection<CrawledPage> bucketColl = null)
    {
      // The counter runs once per call, and the page is added only when the count is strictly
      // greater than max. With max 3, a count of 3 is skipped and a count of 4 is stored with the
      // page. The histogram receives every page regardless of the threshold.
      int count = counter(page);
      if (count > max)
      {
        list.Add(new CrawledPageCounter(page, count));
      }

      if (bucketColl != null)
      {
        bucketColl.AddItem(page, count, max, null);
      }
    }

    public static void AddToListIfMatch(CrawledPage page, ConcurrentBag<CrawledPageCounter> list, Func<CrawledPage, int> counter, int max, HistoBucketCollection<CrawledPage> bucketColl = null)
    {
      int count = counter(page);
      if (count > max)
      {
        list.Add(new CrawledPageCounter(page, count));
      }

      if (bucketColl != null)
      {
        bucketColl.AddItem(page, count, max, null);
      }
    }

    public static void AddToListIfMatch(PageHolder pageHolder, List<CrawledPageCounter> list, Func<PageHolder, int> counter, int max, HistoBucketCollection<CrawledPage> bucketColl = null)
    {
      int count = counter(pageHolder);
      // The counter sees the whole holder, but the list and the histogram store only holder.Page.
      CrawledPage page = pageHolder.Page;
      if (count > max)
      {
        list.Add(new CrawledPageCounter(page, count));
      }

      if (bucketColl != null)
      {
        bucketColl.AddItem(page, count, max, null);
      }
    }

    public static void AddToListIfMatch(PageHolder pageHolder, ConcurrentBag<CrawledPageCounter> list, Func<PageHolder, int> counter, int max, HistoBucketCollection<CrawledPage> bucketColl = null)
    {
      int count = counter(pageHolder);
      CrawledPage page = pageHolder.Page;
      if (count > max)
      {
        list.Add(new CrawledPageCounter(page, count));
      }

      if (bucketColl != null)
      {
        bucketColl.AddItem(page, count, max, null);
      }
    }

    public static bool AddToListIfMatch(PageHolder pageHolder, List<CrawledPage> list, Func<PageHolder, bool> filter)
    {
      if (filter(pageHolder))
      {
        list.Add(pageHolder.Page);
        return true;
      }
      return false;
    }

    public static bool AddToListIfMatch(PageHolder pageHolder, ConcurrentBag<CrawledPage> list, Func<PageHolder, bool> filter)
    {
      if (filter(pageHolder))
      {
        list.Add(pageHolder.Page);
        return true;
      }
      return false;
    }

    #endregion

    #region Percent Helpers

    /// <summary>
    /// Returns a fraction, not a percentage: 3 of 12 gives 0.25. A zero total returns 0 instead of
    /// throwing DivideByZeroException.
    /// </summary>
    public static decimal GetPerc(int count, int totValidPages)
    {
      if (totValidPages == 0)
        return 0.0M;
      return (decimal)count / (decimal)totValidPages;
    }

    #endregion
  }
}
