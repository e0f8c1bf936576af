/*
 * Carries one search's result to event handlers: the matching crawled pages together with the
 * criteria that produced them, both fixed at construction.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.SearchStuff
{
    public class CrawledPagesFoundEventArgs : EventArgs
    {
        public SearchPageCriteria SearchCriteria { get; private set; }
        public ICollection<CrawledPage> ResultList { get; private set; }
        public CrawledPagesFoundEventArgs(ICollection<CrawledPage> resultList, SearchPageCriteria searchCriteria)
        {
            this.ResultList = resultList;
            this.SearchCriteria = searchCriteria;
        }
    }
}
