/*
 * Adds a lookup of a crawled page by URI to page-node selection, plus an event asking for a
 * referrer-link search.
 */
using System;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    internal interface IReferrerLinkFinder: IPageNodeSelector
    {
        CrawledPage GetPage(Uri uri);

        event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink;
    }
}
