/*
 * Plain data holder that bundles a crawling session with its page list, total page count, and the
 * text and custom filters applied.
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
