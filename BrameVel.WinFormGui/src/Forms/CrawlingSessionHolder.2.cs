/*
 * Holds one crawling session together with its filter text, custom filter, crawled pages and total
 * page count as a single settable object.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public class CrawlingSessionHolder
    {
        public CrawlingSession CrawlingSession { get; set; }
        public string FilterText { get; set; }
        public ICollection<CrawledPage> CrawledPages { get; set; }
        public int TotPages { get; set; }
        public CustomFilter CustomFilter { get; set; }
    }
}
