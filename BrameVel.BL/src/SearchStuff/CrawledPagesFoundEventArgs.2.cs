/*
 * Event payload pairing a collection of crawled pages with a SearchPageCriteria; both are set only
 * by the constructor.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.RobotsTxt;

namespace BrameVel.BL.SearchStuff
{
    public class CrawledPagesFoundEventArgs : EventArgs
    {
        public SearchPageCriteria SearchCriteria { get; private set; }
        public ICollection<CrawledPage> ResultList { get; private set; }

        public CrawledPagesFoundEventArgs(ICollection<CrawledPage> resultList, SearchPageCriteria searchCriteria)
        {
            ResultList = resultList;
            SearchCriteria = searchCriteria;
        }
    }
}
