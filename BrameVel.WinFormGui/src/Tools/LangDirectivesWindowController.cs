/*
 * Keeps a panel that shows the alternate-language link annotations of one selected page in step
 * with the current selection. SetContent stores the page and marks the content as stale. The list
 * is built only while the tool is visible, so a hidden panel waits until LoadContent is called.
 * LoadContent looks up the page's full URI in HRefLangDic, which must be set from outside. It then
 * binds a list of zero or one HRefLangHolder to the view, together with the page URL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.HRefLangStuff;
using static BrameVel.BL.IntSuggestions;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    public class LangDirectivesWindowController : IController, ICloseController
    {
        /// <summary>
        /// Keyed by each page's full URI. LoadContent treats a null dictionary or a missing key as
        /// having no annotations.
        /// </summary>
        public Dictionary<Uri, PageWrapper> HRefLangDic { get; set; }
        private ILangDirectivesWindowView view;
        private PageHolder pageHolder;
        private List<HRefLangHolder> list;
        /// <summary>
        /// SetContent sets this and the end of LoadContent clears it, so repeated LoadContent calls
        /// for the same page do nothing.
        /// </summary>
        private bool needsToBeLoaded;
        private bool processEvents;

        public LangDirectivesWindowController(ILangDirectivesWindowView view)
        {
            this.view = view;
            ((IView)view).Controller = this;
        }

        #region actions
        public void SetContent(PageHolder pageHolder)
        {
            // If both pages are null, or both hold the same Page object, nothing has changed and
            // the view is not rebound.
            if (pageHolder == null && this.pageHolder == null)
                return;

            if (pageHolder != null && this.pageHolder != null)
            {
                if (pageHolder.Page == this.pageHolder.Page)
                    return;
            }

            this.pageHolder = pageHolder;
            if (view.IsSomethingDisposed())
                return;

            needsToBeLoaded = true;
            // When the tool is hidden the flag stays set, so the list is built on the next
            // LoadContent call instead.
            if (view.IsToolVisible())
                LoadContent();
        }

        public void LoadContent()
        {
            if (!needsToBeLoaded)
                return;

            var page = pageHolder?.Page;
            
            var list = new List<HRefLangHolder>();
            PageWrapper pw;
            // If any link in this chain is missing, the list stays empty, and binding it clears
            // the entries of the previous page.
            if (pageHolder != null && pageHolder.Page != null
                && HRefLangDic != null
                && HRefLangDic.TryGetValue(pageHolder.Page.GetPageFullUri(), out pw)
                && pw.HRefLangs != null && pw.HRefLangs.List != null)
            {
                list.Add(pw.HRefLangs);
            }

            SetResults(list);
            
            // When there is no page, an empty URL is shown.
            var pageUrl = page != null ? page.Url : string.Empty;
            view.DisplayPageUrl(pageUrl);

            needsToBeLoaded = false;
        }


        void SetResults(List<HRefLangHolder> resultList)
        {
            list = resultList;

            view.BindList(list);
        }
        #endregion

        #region Utility
        /// <summary>
        /// For example, "de" gives "de - " followed by the parser's LanguageName. A null or empty
        /// code returns null.
        /// </summary>
        public string GetLanguageName(string lang)
        {
            if (string.IsNullOrEmpty(lang))
                return null;

            var pars = new HrefLangAttributeParser(lang);
            return lang + " - " + pars.LanguageName;
        }
        #endregion

        #region IController Members

        public void CloseForm()
        {
            // The view is closed and disposed only when TheApp.Instance.Eto is true. After that
            // view is null, so the View property returns null.
            if (TheApp.Instance.Eto)
            {
                ((ICloseView)view).CloseForm();
                ((ICloseView)view).DisposeForm();
                view = null;
            }
        }

        public void OnFormClosed()
        {
        }

        public IView View
        {
            get { return (IView)view; }
        }
        #endregion

#region Help
        internal void RaiseVSSHelpEvent_PageUrl()
        {
            TheApp.Instance.RaiseVSSHelpEvent("LangDirectives_PageUrl");
        }
        #endregion
    }
}
