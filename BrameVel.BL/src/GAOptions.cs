/*
 * Carries a new and an old GA code string plus a crawling session.
 */
using BrameVel.Spider.DB.Entities;


namespace BrameVel.BL
{
    public class GAOptions
    {
        public string GACodeNew { get; set; }
        public string GACodeOld { get; set; }
        public CrawlingSession Session { get; set; }
    }
}
