/*
 * Gathers, before a sitemap export, which images each crawled page shows and how often each image
 * is referenced across the site. Prepare fills four dictionaries: img tags and image-linking
 * anchors keyed by page URI, and the same descriptors regrouped by image URI so reference counts
 * can be read from list sizes. Progress is raised through PercentageChanged as pages are
 * processed, and Abort stops the loop at the next page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Descriptors;
using BrameVel.Spider.Links;

namespace BrameVel.BL.XmlSitemaps
{
    public class XmlSitemapData : IProgressEmitter
    {
        private bool aborted = false;

        /// <summary>
        /// Just to know which images appear in every PageUri
        /// </summary>
        public Dictionary<Uri, List<ImgDescriptor>> ImgTagsByPageUri { get; set; }

        /// <summary>
        /// Just to know which images are really used
        /// </summary>
        public Dictionary<Uri, List<ImgDescriptor>> ImgTagsByImageUri { get; set; }

        /// <summary>
        /// Just to know which anchor contain an image in their referece, for every PageUri
        /// </summary>
        public Dictionary<Uri, List<LinkDescriptor>> ATagsByPageUri { get; set; }

        /// <summary>
        /// Just to know which images are really used via href
        /// </summary>
        public Dictionary<Uri, List<LinkDescriptor>> ATagsByImageUri { get; set; }

        /// <summary>
        /// Only sets a flag. Prepare returns at the start of the next page, leaving the
        /// dictionaries partly filled and raising no final progress.
        /// </summary>
        public void Abort()
        {
            aborted = true;
        }

        public bool Aborted
        {
            get { return aborted; }
        }

        /// <summary>
        /// Uses the session's filtered list unless images are added with relevance filtering off;
        /// then every page is used, in Id order. The dictionaries are recreated only when AddImages
        /// is set. Otherwise they keep their earlier values and only the final progress is raised.
        /// </summary>
        public void Prepare(List<CrawledPage> pages, XmlSitemapExportOptions expOpt, SessionData sessionData)
        {
            ICollection<CrawledPage> toExport = sessionData.EditionFilteredPagesList;

            if (expOpt.AddImages && !expOpt.SkipNonRelevantImages)
            {
                toExport = pages.OrderBy(p => p.Id).ToList();
            }

            var launcher = new ProgressiveLauncher(toExport.Count, null);
            if (expOpt.AddImages)
            {
                ImgTagsByPageUri = new Dictionary<Uri, List<ImgDescriptor>>();
                ImgTagsByImageUri = new Dictionary<Uri, List<ImgDescriptor>>();
                ATagsByPageUri = new Dictionary<Uri, List<LinkDescriptor>>();
                ATagsByImageUri = new Dictionary<Uri, List<LinkDescriptor>>();
                // One contents buffer is shared by every PageHolder created in the loop.
                PageContentsBuffer buffer = new PageContentsBuffer(null);
                foreach (var page in toExport)
                {
                    if (aborted)
                        return;

                    // Only indexable HTML pages that were explored and answered with an OK-like
                    // status are read. Skipped pages still advance the progress counter.
                    if (page.PageType != EnumPageType.Page || (int)page.StatusCode < 0 || page.EunumCrawlStatus != NonExploredReason.Crawled || !HttpFetcher.IsOKLikeResponse(page.StatusCode) || !HttpFetcher.IsContentTypeHtml(page.ContentType)
                        || (page.Index != null && !page.Index.Value))
                    {
                        var skipped = launcher.Evaluate();
                        if (skipped != null)
                        {
                            OnPercentageChanged(skipped);
                        }
                        continue;
                    }

                    var uri = page.GetPageFullUri();
                    if (uri == null)
                    {
                        var noUri = launcher.Evaluate();
                        if (noUri != null)
                        {
                            OnPercentageChanged(noUri);
                        }
                        continue;
                    }

                    // Pages whose canonical differs from the crawled URL are left out of all four
                    // dictionaries. Like the skips above, they still advance the progress counter.
                    if (!string.IsNullOrEmpty(page.CanonicalPath) && page.PageHasCanonicalDifferentFromCrawledUrl(true))
                    {
                        var nonCanonical = launcher.Evaluate();
                        if (nonCanonical != null)
                        {
                            OnPercentageChanged(nonCanonical);
                        }
                        continue;
                    }

                    PageHolder ph = new PageHolder()
                    {
                        Page = page,
                        Buffer = buffer,
                    };

                    var imgs = ph.PageImages.Imgs;
                    // Assigned even when the list is null or empty, so every processed page has an
                    // entry keyed by its full URI.
                    ImgTagsByPageUri[uri] = imgs;
                    if (imgs != null && imgs.Count > 0)
                    {
                        foreach (var im in imgs)
                        {
                            var imU = im.Url;
                            if (imU == null)
                                continue;

                            List<ImgDescriptor> imgUs;
                            if (!ImgTagsByImageUri.TryGetValue(imU, out imgUs))
                            {
                                imgUs = new List<ImgDescriptor>();
                                ImgTagsByImageUri[imU] = imgUs;
                            }
                            imgUs.Add(im);
                        }
                    }

                    var links = ph.PageLinks;
                    var relevantLinks = new List<LinkDescriptor>();
                    if (links != null && links.Count > 0)
                    {
                        foreach (var lk in links)
                        {
                            var lkU = lk.Url;
                            if (lkU == null)
                                continue;

                            // Only links whose target is an image resource are kept. Each
                            // processed page gets a list, possibly empty.
                            if (!SiteDataGatherer.IsResourceImage(lkU))
                                continue;

                            relevantLinks.Add(lk);

                            List<LinkDescriptor> lksU;
                            if (!ATagsByImageUri.TryGetValue(lkU, out lksU))
                            {
                                lksU = new List<LinkDescriptor>();
                                ATagsByImageUri[lkU] = lksU;
                            }
                            lksU.Add(lk);

                        }
                    }
                    ATagsByPageUri[uri] = relevantLinks;

                    var tests = launcher.Evaluate();
                    if (tests != null)
                    {
                        OnPercentageChanged(tests);
                    }
                }
            }
            // Evaluating with the total count reports completion once the loop ends.
            var last = launcher.Evaluate(toExport.Count);
            if (last != null)
            {
                OnPercentageChanged(last);
            }
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null reference.
            EventHandler<ProgressionEventArgs> eh = PercentageChanged;
            if (eh != null)
                eh(this, e);
        }
    }
}
