/*
 * Scans crawled HTML pages once to index the img tags, and the links that point at image
 * resources, both per page and per image URL, so a later sitemap export can list images and judge
 * how often each image is referenced. Prepare picks the page set and fills four dictionaries only
 * when images are requested. It raises PercentageChanged as each page is counted. Abort sets a
 * flag that Prepare checks before every page. The dictionaries are settable properties whose key
 * and value shapes match the image parameters of XmlSitemapManager.ExportPagesToXmlSitemap.
 */
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.BL.XmlSitemaps
{
    public class XmlSitemapData : IProgressEmitter
    {
        /// <summary>
        /// Set by Abort and never cleared in this class, so after an abort any later Prepare call
        /// stops before its first page.
        /// </summary>
        bool aborted;

        /// <summary>
        /// Filled only when AddImages is set; otherwise it keeps whatever value it had, which is
        /// null on a new instance.
        /// </summary>
        public Dictionary<Uri, List<ImgDescriptor>> ImgTagsByPageUri { get; set; }
        /// <summary>
        /// Each occurrence of an image on a scanned page adds one entry, so the list length works
        /// as a reference count: a logo found on 30 pages gives a list of 30.
        /// </summary>
        public Dictionary<Uri, List<ImgDescriptor>> ImgTagsByImageUri { get; set; }

        public Dictionary<Uri, List<LinkDescriptor>> ATagsByPageUri { get; set; }
        /// <summary>
        /// Holds only links whose URL counts as an image resource; as with the img lists, the list
        /// length counts references across pages.
        /// </summary>
        public Dictionary<Uri, List<LinkDescriptor>> ATagsByImageUri { get; set; }


        public void Abort()
        {
            aborted = true;
        }

        public bool Aborted
        {
            get
            {
                return aborted;
            }
        }

        public void Prepare(List<CrawledPage> pages, XmlSitemapExportOptions expOpt, SessionData sessionData)
        {
            // By default the edition-filtered pages are scanned; when images are requested and
            // non-relevant images are not skipped, the full pages argument, sorted by Id, is
            // scanned instead.
            ICollection<CrawledPage> pagesProcessed = sessionData.EditionFilteredPagesList;
            if (expOpt.AddImages && !expOpt.SkipNonRelevantImages)
            {// las imagenes no relevantes no se omnitiran...  por lo cual hay que invesitgar si son relevantes o no..
                pagesProcessed = pages.OrderBy(p => p.Id).ToList();
            }
            // The launcher is sized on the chosen set, so every page, scanned or skipped, calls
            // Evaluate once to keep progress in step with the count.
            ProgressiveLauncher progressLauncher = new ProgressiveLauncher(pagesProcessed.Count, null); 
            
            if (expOpt.AddImages)
            {// se necesita buscar las imagenes... por eso se hace el escaneo inicial
                ImgTagsByPageUri = new Dictionary<Uri, List<ImgDescriptor>>();
                ImgTagsByImageUri = new Dictionary<Uri, List<ImgDescriptor>>();
                ATagsByPageUri = new Dictionary<Uri, List<LinkDescriptor>>();
                ATagsByImageUri = new Dictionary<Uri, List<LinkDescriptor>>();

                // One buffer is shared by every PageHolder built in the loop.
                PageContentsBuffer buffer = new PageContentsBuffer(null);
                foreach (CrawledPage page in pagesProcessed)
                {
                    // Returning here also skips the closing progress report at the end of the
                    // method.
                    if (aborted)
                    {
                        return;
                    }
                    // Only analysed HTML pages with an OK-like status, an HTML content type and no
                    // explicit false Index are scanned; a null Index counts as indexable.
                    if (page.PageType != EnumPageType.Html 
                        || page.StatusCode < 0 || page.EunumCrawlStatus != NonExploredReason.ANALYZED || !HttpFetcher.IsOKLikeResponse( page.StatusCode)
                        || !HttpFetcher.IsContentTypeHtml(page.ContentType) || (page.Index != null && !page.Index.Value) )
                    {
                        var prLn1 = progressLauncher.Evaluate();
                        if (prLn1 != null) {
                            OnPercentageChanged(prLn1);
                        }
                        continue;
                    }
                    // A page without a full URI gets no dictionary entries but still advances
                    // progress below.
                    var pageFullUri = page.GetPageFullUri();
                    if (pageFullUri != null)
                    {
                        // A page whose canonical differs from its crawled URL is skipped and only
                        // advances progress.
                        if (!string.IsNullOrEmpty(page.CanonicalPath) && page.PageHasCanonicalDifferentFromCrawledUrl(true))
                        {
                            var prLnCn = progressLauncher.Evaluate();
                            if (prLnCn != null)
                            {
                                OnPercentageChanged(prLnCn);
                            }
                            continue;
                        }
                        PageHolder pgHolder = new PageHolder { Page = page, Buffer = buffer };
                        var pimgs = pgHolder.PageImages;
                        var imgs = pimgs.Imgs;
                        // Plain assignment: if two pages share a full URI, the later page's list
                        // replaces the earlier one, and a null image list is stored as is.
                        ImgTagsByPageUri[pageFullUri] = imgs;
                        if (imgs != null && imgs.Count > 0)
                        {
                            foreach (var img in imgs)
                            {
                                var imgUrl = img.Url;
                                if (imgUrl == null)
                                {
                                    continue;
                                }
                                // Keyed by image URL, so the same image found on several pages
                                // gathers all its descriptors in one list.
                                if (!ImgTagsByImageUri.TryGetValue(imgUrl, out List<ImgDescriptor> al))
                                {
                                    al = new List<ImgDescriptor>();
                                    ImgTagsByImageUri[imgUrl] = al;
                                }
                                al.Add(img);
                            }
                        }
                        var aTags = pgHolder.PageLinks;
                        // An empty list is still stored for the page below, recording it as
                        // scanned even when it links to no images.
                        var relevantATags = new List<LinkDescriptor>();
                        if (aTags != null && aTags.Count > 0)
                        {
                            foreach (var link in aTags)
                            {
                                var linkUrl = link.Url;
                                if (linkUrl == null || !SiteDataGatherer.IsResourceImage(linkUrl))
                                {
                                    continue;
                                }
                                relevantATags.Add(link);
                                if (!ATagsByImageUri.TryGetValue(linkUrl, out List<LinkDescriptor> al))
                                {
                                    al = new List<LinkDescriptor>();
                                    ATagsByImageUri[linkUrl] = al;
                                }
                                al.Add(link);
                            }
                        }
                        ATagsByPageUri[pageFullUri] = relevantATags;
                    }
                    var prLn = progressLauncher.Evaluate();
                    if (prLn != null )
                    {
                        OnPercentageChanged(prLn);
                    }
                }
            }

            // Passes the total count so a closing progress event can fire; when AddImages is false
            // this is the method's only progress call.
            var prFn =  progressLauncher.Evaluate( pagesProcessed.Count );
            if (prFn != null)
            {
                OnPercentageChanged(prFn);
            }             
        }


        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot make the invocation fail.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            EventHandler<ProgressionEventArgs> handler = this.PercentageChanged;
            handler?.Invoke(this, e);
        }

    }
}
