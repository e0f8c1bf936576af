/*
 * Drives a tool window that lists the hreflang tags of the selected crawled page, filters them by
 * issue type and reports which robots.txt directive, if any, blocks each target. SetContent
 * records a new page and marks the window stale, loading at once only when the view is visible.
 * LoadContent looks the page up in HRefLangDic, builds the missing-language summary and passes the
 * descriptors through SetResults to BindFilteredList, which applies the view's current filter and
 * updates the shown-count text. Robots.txt checks read BotsDic by scheme and authority and
 * remember results per URL in botResDic. Row actions read the view's current row and raise events
 * for subscribers to act on.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Downloading;
using BrameVel.BL.Exporting;
using BrameVel.BL.Filters;
using BrameVel.BL.Interfaces;
using BrameVel.BL.IntSuggestions;
using BrameVel.BL.ObjectModel;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.RobotsTxt;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Properties;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools
{
    public class HRefLangWindowController : IController, ICloseController
    {
        /// <summary>
        /// Builds the resource key by appending the enum name to "HrefLangTagIssueFilter" and
        /// resolves it against Strings, so All looks up "HrefLangTagIssueFilterAll"; adding a
        /// member needs a matching resource entry.
        /// </summary>
        public class HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute : BrameVel.Spider.Helper.LocalizedDescriptionAttribute
        {
            public HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum filter)
                : base("HrefLangTagIssueFilter" + filter.ToString(), typeof(Strings))
            { }
        }

        /// <summary>
        /// Every member except All corresponds to exactly one descriptor flag tested in
        /// MatchFilter.
        /// </summary>
        public enum HrefLangTagIssueFilterEnum
        {
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.All)]
            All,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.WithUnknownLanguageCodes)]
            WithUnknownLanguageCodes,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.WithUnknownCountryCodes)]
            WithUnknownCountryCodes,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.WithUnusualLanguageCountryPairs)]
            WithUnusualLanguageCountryPairs,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.HRefLangToOutOfSessionUrls)]
            HRefLangToOutOfSessionUrls,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.HRefLangToNonCrawledUrls)]
            HRefLangToNonCrawledUrls,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.HRefLangToNonHtmlPages)]
            HRefLangToNonHtmlPages,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.HRefLangToNoIndexPages)]
            HRefLangToNoIndexPages,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.HRefLangToNonCanonicalPages)]
            HRefLangToNonCanonicalPages,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.HRefLangToHttpIssueUrls)]
            HRefLangToHttpIssueUrls,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.HRefLangToNoReturnTag)]
            HRefLangToNoReturnTag,
            [HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum.XDefaultToCachableRedirect)]
            XDefaultToCachableRedirect
        }

        private IHRefLangWindowView view;
        private PageHolder pageHolder;
        private List<HRefLangDescriptor> list;
        /// <summary>
        /// Set by SetContent when the page changes and cleared at the end of LoadContent, so a
        /// hidden window defers the work and repeated LoadContent calls for the same page do
        /// nothing.
        /// </summary>
        private bool needsToBeLoaded;
        /// <summary>
        /// Caches block results per absolute URL with ordinal comparison; entries
        /// are never cleared, so results persist across page changes for the controller's lifetime.
        /// </summary>
        private Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

        public HRefLangWindowController(IHRefLangWindowView view)
        {
            this.view = view;
            view.Controller = this;
        }

        /// <summary>
        /// Keyed by the string that Uri.GetLeftPart(UriPartial.Authority) returns (scheme, host and
        /// any non-default port), which is how GetCachedRobotsTxt looks it up; it is read without a
        /// null check, so it must be assigned before robots.txt lookups run for internal links.
        /// </summary>
        public Dictionary<string, IRobotsTxt> BotsDic { get; set; }
        /// <summary>
        /// Keyed by the page's full Uri; when unset or missing the page, LoadContent shows an empty
        /// list and a blank missing-language summary.
        /// </summary>
        public Dictionary<Uri, PageWrapper> HRefLangDic { get; set; }

        public void SetContent(PageHolder pageHolder)
        {
            // Nothing happens when both holders are null or both refer to the same Page, so
            // re-selecting the current page keeps the bound list and filter as they are.
            if ((pageHolder == null && this.pageHolder == null) || (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
            {
                return;
            }

            // The holder is stored before the disposed check, so a disposed view still remembers
            // the latest page even though no load is scheduled.
            this.pageHolder = pageHolder;

            if (view.IsSomethingDisposed())
            {
                return;
            }

            // When the tool is hidden the page stays marked stale and is only shown by a later
            // LoadContent call.
            needsToBeLoaded = true;
            if (view.IsToolVisible())
            {
                LoadContent();
            }
        }

        public void LoadContent()
        {
            if (!needsToBeLoaded)
            {
                return;
            }

            var page = pageHolder?.Page;
            List<string> missingHRefLangs = null;

            List<HRefLangDescriptor> hrefLangDescriptorList;
            PageWrapper pageWrapper;
            // All of holder, page, dictionary, wrapper, HRefLangs and its List must be present;
            // otherwise an empty list is bound and missingHRefLangs stays null, which blanks the
            // summary below.
            if (pageHolder != null && pageHolder.Page != null && HRefLangDic != null && HRefLangDic.TryGetValue(pageHolder.Page.GetPageFullUri(), out pageWrapper)
                && pageWrapper.HRefLangs != null && pageWrapper.HRefLangs.List != null)
            {
                hrefLangDescriptorList = pageWrapper.HRefLangs.List;
                missingHRefLangs = pageWrapper.HRefLangs.GenericHRefLangMissing;
                if (pageWrapper.HRefLangs.MissingXDefaultHRefLang)
                {
                    // Inserted at position 0 so the summary lists x-default first, directly in the
                    // list obtained from HRefLangs.
                    missingHRefLangs.Insert(0, "x-default");
                }
            }
            else
            {
                hrefLangDescriptorList = new List<HRefLangDescriptor>();
            }
            SetResults(hrefLangDescriptorList);

            string missingHrefLangsSummary;
            if (missingHRefLangs != null)
            {
                // With two missing entries "x-default" and "de" the text is "2: x-default, de"; an
                // empty list shows Strings.HRefLangTagViewerNone instead of "0: ".
                missingHrefLangsSummary = missingHRefLangs.Count == 0 ? Strings.HRefLangTagViewerNone : string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: {1}", missingHRefLangs.Count, String.Join(", ", missingHRefLangs));
                view.DisplayGenLangMissing(missingHrefLangsSummary);
            }
            else
            {
                view.DisplayGenLangMissing(string.Empty);
            }



            string absolutePageUrl = page != null ? page.Url : string.Empty;
            view.DisplayPageUrl(absolutePageUrl);

            // Cleared only after every display call has run, so any exception above leaves the
            // page marked for another load attempt.
            needsToBeLoaded = false;
        }

        private void SetResults(List<HRefLangDescriptor> resultList)
        {
            list = resultList;
            BindFilteredList();
        }

        /// <summary>
        /// Public so the current list can be re-filtered without reloading the page; it reads the
        /// filter from the view each time it runs.
        /// </summary>
        public void BindFilteredList()
        {
            var filterIssue = view.GetFilterIssue();
            List<HRefLangDescriptor> filteredList;
            if (filterIssue == HrefLangTagIssueFilterEnum.All)
            {
                // All binds the stored list itself rather than a copy; other filters build a new
                // list and never modify list.
                filteredList = list;
                if (filteredList == null)
                {
                    filteredList = new List<HRefLangDescriptor>();
                }
            }
            else
            {
                filteredList = new List<HRefLangDescriptor>();
                if (list != null)
                {
                    foreach (var project in list)
                    {
                        if (MatchFilter(project, filterIssue))
                        {
                            filteredList.Add(project);
                        }
                    }
                }
            }

            view.SortableBind(filteredList);

            string shownItemsNumber;
            // filteredList is never null at this point, so the count text depends only on list;
            // for 3 matches out of 10 descriptors XOutOfYItemsMask is formatted with 3 and 10.
            if (filteredList != null && list != null)
            {
                shownItemsNumber = string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.XOutOfYItemsMask, filteredList.Count, list.Count);
                view.DisplayShownItemsNumber(shownItemsNumber);
            }
            else
            {
                view.DisplayShownItemsNumber(string.Empty);
            }
        }

        /// <summary>
        /// Maps each filter to a single descriptor flag; a value outside the enum falls through to
        /// false, so it would show an empty grid.
        /// </summary>
        private static bool MatchFilter(HRefLangDescriptor descr, HrefLangTagIssueFilterEnum filterIssue)
        {
            switch (filterIssue)
            {
                case HrefLangTagIssueFilterEnum.All:
                    return true;
                case HrefLangTagIssueFilterEnum.WithUnknownLanguageCodes:
                    return descr.HasUnknownLanguageCode;
                case HrefLangTagIssueFilterEnum.WithUnknownCountryCodes:
                    return descr.HasUnknownCountryCode;
                case HrefLangTagIssueFilterEnum.WithUnusualLanguageCountryPairs:
                    return descr.HasUnusualLanguageCountryPair;
                case HrefLangTagIssueFilterEnum.HRefLangToOutOfSessionUrls:
                    return descr.PointsToOutOfSessionUrls;
                case HrefLangTagIssueFilterEnum.HRefLangToNonCrawledUrls:
                    return descr.PointsToNonCrawledUrls;
                case HrefLangTagIssueFilterEnum.HRefLangToNonHtmlPages:
                    return descr.PointsToNonHtmlPages;
                case HrefLangTagIssueFilterEnum.HRefLangToNoIndexPages:
                    return descr.PointsToNoIndexPages;
                case HrefLangTagIssueFilterEnum.HRefLangToNonCanonicalPages:
                    return descr.PointsToNonCanonicalPages;
                case HrefLangTagIssueFilterEnum.HRefLangToHttpIssueUrls:
                    return descr.PointsToHttpIssueUrls;
                case HrefLangTagIssueFilterEnum.HRefLangToNoReturnTag:
                    return descr.PointsToNoReturnTag;
                case HrefLangTagIssueFilterEnum.XDefaultToCachableRedirect:
                    return descr.XDefaultPointsToCachableRedirect;
                default:
                    break;
            }

            return false;
        }



        /// <summary>
        /// Returns null when no robots.txt is stored for the authority, which the caller treats as
        /// allowed.
        /// </summary>
        private IRobotsTxt GetCachedRobotsTxt(string authority)
        {
            IRobotsTxt robotsTxt;
            this.BotsDic.TryGetValue(authority, out robotsTxt);
            return robotsTxt;
        }

        /// <summary>
        /// Memoizes by AbsoluteUrl string: the first call computes Allowed and the blocking
        /// directive, later calls return the same stored object even if BotsDic changes afterwards.
        /// A null AbsoluteUrl returns null and is not cached.
        /// </summary>
        public RobotsTxtBlockResult GetBlockingPathDirectiveItem(HRefLangDescriptor link)
        {
            var abUrl = link.AbsoluteUrl;
            if (abUrl == null)
            {
                return null;
            }

            RobotsTxtBlockResult robotsTxtBlockResult;
            if (!botResDic.TryGetValue(abUrl, out robotsTxtBlockResult))
            {
                bool allowed;
                var rdi = GetBlockingPathDirectiveItem(link, out allowed);
                robotsTxtBlockResult = new RobotsTxtBlockResult()
                {
                    AbsoluteUrl = link.AbsoluteUrl,
                    Allowed = allowed,
                    BlockingDirective = rdi
                };
                botResDic[abUrl] = robotsTxtBlockResult;
            }

            return robotsTxtBlockResult;
        }

        /// <summary>
        /// allowed starts as true, so external links and hosts without a stored robots.txt report
        /// allowed with no directive; only internal links with a robots.txt go through
        /// IsUrlAllowed, which sets allowed and the matched directive.
        /// </summary>
        private PathDirectiveItem GetBlockingPathDirectiveItem(HRefLangDescriptor link, out bool allowed)
        {
            allowed = true;
            if (!link.Internal)
            {
                return null;
            }

            var authority = link.Url.GetLeftPart(UriPartial.Authority);
            var robotsTxt = GetCachedRobotsTxt(authority);
            if (robotsTxt == null)
            {
                return null;
            }

            PathDirectiveItem rdi = null;
            allowed = robotsTxt.IsUrlAllowed(link.Url, out rdi, null);
            return rdi;
        }

        private Uri GetBlockingRobotsTxtUri(HRefLangDescriptor linkDescriptor)
        {
            return new Uri(linkDescriptor.Url.GetLeftPart(UriPartial.Authority) + "/robots.txt");
        }

        /// <summary>
        /// No-op when no page is loaded or no row is selected; otherwise opens the row's Url with
        /// the given window handle.
        /// </summary>
        public void DoBrowseUrl(IntPtr handle)
        {
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }

            var descr = view.GetCurrentRowItem();
            if (descr == null)
            {
                return;
            }

            var url = descr.Url;
            BrowserLauncher.Start(url.ToString(), handle);
        }

        public void DoShowInCode()
        {
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }

            var descr = view.GetCurrentRowItem();
            if (descr == null)
            {
                return;
            }

            // The same coordinate calculation serves both the code and DOM actions; only the
            // raised event differs.
            var codeCoord = CodeCoord.GetCodeCoord(descr);
            OnShowInCode(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        public void DoShowInDom()
        {
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }

            var descr = view.GetCurrentRowItem();
            if (descr == null)
            {
                return;
            }

            var codeCoord = CodeCoord.GetCodeCoord(descr);
            OnShowInDom(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        public void DoShowBlockingRobotsTxt()
        {
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }

            var descr = view.GetCurrentRowItem();
            if (descr == null)
            {
                return;
            }

            // First raises GoToUrl with the host's robots.txt URI, then, if a blocking directive
            // is found, raises ShowInRobotsTxt so the directive can be located in the file just
            // navigated to. This path calls the private overload directly and does not read or
            // fill botResDic.
            GridToolsHelper.FireGoToPropertyEvent(descr, x => this.GetBlockingRobotsTxtUri(x), this.OnGoToUrl);
            bool allowed;
            var robotsLine = this.GetBlockingPathDirectiveItem(descr, out allowed);
            if (robotsLine != null)
            {
                OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(robotsLine));
            }
        }

        public event EventHandler<ItemEventArgs<Uri>> GoToUrl;

        protected virtual void OnGoToUrl(ItemEventArgs<Uri> e)
        {
            // The delegate is copied to a local so an unsubscribe between the null check and the
            // call cannot leave a null handler to invoke; the same pattern is used by the other
            // raisers.
            var handler = this.GoToUrl;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            var handler = this.ShowInCode;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            var handler = this.ShowInDom;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<ItemEventArgs<PathDirectiveItem>> ShowInRobotsTxt;

        protected virtual void OnShowInRobotsTxt(ItemEventArgs<PathDirectiveItem> e)
        {
            var handler = this.ShowInRobotsTxt;
            if (handler != null)
            {
                handler(this, e);
            }
        }



        /// <summary>
        /// Acts only when TheApp.Instance.Eto is true; afterwards view is null, so View returns
        /// null and the controller cannot load content again.
        /// </summary>
        public void CloseForm()
        {
            if (!TheApp.Instance.Eto)
                return;

            view.CloseForm();
            view.DisposeForm();
            view = null;


        }

        public void OnFormClosed()
        {
        }



        public IView View
        {
            get { return view; }
        }
    }
}
