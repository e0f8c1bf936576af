/*
 * Event data carrying a list of crawled pages. The list is held by reference, so later changes to
 * it remain visible.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
#endregion

namespace BrameVel.Spider.Events
{
    public class CrawledPageListEventArgs : EventArgs
    {
        public List<CrawledPage> Pages { get; private set; }
        public CrawledPageListEventArgs(List<CrawledPage> pages)
        {
            Pages = pages;
        }
    }
}
