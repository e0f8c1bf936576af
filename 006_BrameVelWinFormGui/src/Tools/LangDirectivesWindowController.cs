/*
 * Shows the hreflang data found for one page in a tool window. SetContent records which page to
 * show and marks the content stale. LoadContent runs only when content is stale; it looks the page
 * up in HRefLangDic and binds the view. Loading happens at once when the tool is visible, and
 * otherwise waits for a later LoadContent call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.IntSuggestions;
using BrameVel.ConfigProvider;
using BrameVel.Spider;
using BrameVel.Spider.DAL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Tools
{
    public class LangDirectivesWindowController : IController
    {
        private ILangDirectivesWindowView view;
        private PageHolder pageHolder;
        private List<HRefLangHolder> list;
        private bool needsToBeLoaded;
        private bool processEvents;

        public LangDirectivesWindowController(ILangDirectivesWindowView view)
        {
            this.view = view;
            view.Controller = this;
        }

        /// <summary>
        /// Keyed by the full page URI; LoadContent reads it and finds nothing while it is null.
        /// </summary>
        public Dictionary<Uri, PageWrapper> HRefLangDic { get; set; }

        /// <summary>
        /// Shows the hreflang data found for one page. Content is loaded only when the tool is
        /// visible; otherwise loading is deferred through a flag until LoadContent is called.
        /// </summary>
        public void SetContent(PageHolder pageHolder)
        {
            // Returns early when both holders are null or both hold the same page by ==, so the
            // view is not rebound needlessly.
            if (pageHolder == null && this.pageHolder == null ||
                pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page)
            {
                return;
            }

            // The new holder is stored before the disposed check, so a later load still sees the
            // latest page.
            this.pageHolder = pageHolder;

            if (view.IsSomethingDisposed())
            {
                return;
            }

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

            CrawledPage page = (pageHolder != null) ? pageHolder.Page : null;

            List<HRefLangHolder> resultList = new List<HRefLangHolder>();

            PageWrapper suggestions;
            // Every link in the chain must be present; otherwise an empty list is bound. The list
            // never holds more than one holder.
            if (pageHolder != null &&
                pageHolder.Page != null &&
                HRefLangDic != null &&
                HRefLangDic.TryGetValue(pageHolder.Page.GetPageFullUri(), out suggestions) &&
                suggestions.HRefLangs != null &&
                suggestions.HRefLangs.List != null
                )
            {
                resultList.Add(suggestions.HRefLangs);
            }

            SetResults(resultList);

            string displayUrl = (page != null) ? page.Url : string.Empty;
            view.DisplayPageUrl(displayUrl);

            // Cleared only after binding and showing the URL, so repeated calls do nothing until
            // SetContent marks new content.
            needsToBeLoaded = false;
        }

        private void SetResults(List<HRefLangHolder> resultList)
        {
            list = resultList;
            view.BindList(list);
        }

        public string GetLanguageName(string lang)
        {
            // Null or empty input gives null. Otherwise the code is followed by " - " and the
            // parser's language name.
            if (string.IsNullOrEmpty(lang))
            {
                return null;
            }

            HrefLangAttributeParser parser = new HrefLangAttributeParser(lang);

            return lang + " - " + parser.LanguageName ;
        }

        public IView View
        {
            get { return view; }
        }
    }
}
