/*
 * Keeps a language-directives tool view in step with the currently selected page. SetContent
 * records the page and marks the content as stale, loading at once only when the tool is visible.
 * LoadContent, called then or later, looks up the page's full URI in HRefLangDic, binds at most
 * one hreflang holder to the view and shows the page URL. The needsToBeLoaded flag links the two,
 * so each page change triggers one load.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.IntSuggestions;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
public class LangDirectivesWindowController : IController, ICloseController
{
    private ILangDirectivesWindowView view;
    private PageHolder pageHolder;
    private List<HRefLangHolder> list;
    private bool needsToBeLoaded;
    private bool processEvents;

    public LangDirectivesWindowController(ILangDirectivesWindowView view)
    {
        this.view = view;
        ((IView)view).Controller = this;
    }

    public Dictionary<Uri, PageWrapper> HRefLangDic { get; set; }

    public void SetContent(PageHolder pageHolder)
    {
        // Returns early when the old and new holders are both null, or both wrap the same Page
        // object, so reselecting the same page causes no reload.
        if (pageHolder == null && this.pageHolder == null || pageHolder != null &&
            this.pageHolder != null && pageHolder.Page == this.pageHolder.Page)
        {
            return;
        }

        this.pageHolder = pageHolder;
        // The new holder is stored even when the view is disposed, but the content is then not
        // marked as stale.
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

        var currentPage = pageHolder != null ? pageHolder.Page : null;

        var resultList = new List<HRefLangHolder>();
        // Any missing link (no page, no dictionary, no entry for the URI, or a null List) leaves
        // resultList empty. The empty list is still bound, so the view drops the previous page's
        // entries.
        if (pageHolder != null && pageHolder.Page != null && HRefLangDic != null &&
            HRefLangDic.TryGetValue(pageHolder.Page.GetPageFullUri(), out var wrap) && wrap.HRefLangs != null &&
            wrap.HRefLangs.List != null)
        {
            resultList.Add(wrap.HRefLangs);
        }

        SetResults(resultList);
        // With no page, an empty URL is displayed.
        var url = currentPage != null ? currentPage.Url : string.Empty;
        view.DisplayPageUrl(url);
        needsToBeLoaded = false;
    }

    private void SetResults(List<HRefLangHolder> resultList)
    {
        list = resultList;
        view.BindList(list);
    }

    public string GetLanguageName(string lang)
    {
        // Returns the code followed by " - " and the parser's language name. Null or empty input
        // yields null.
        if (string.IsNullOrEmpty(lang))
        {
            return null;
        }

        var p = new HrefLangAttributeParser(lang);

        return lang + " - " + p.LanguageName;
    }

    public void CloseForm()
    {
        // The view is closed, disposed and released only when TheApp.Instance.Eto is set.
        // Otherwise the call does nothing.
        if (!TheApp.Instance.Eto)
        {
            return;
        }

        ((ICloseView)view).CloseForm();
        ((ICloseView)view).DisposeForm();

        view = null;
    }

    public void OnFormClosed()
    {
    }

    public IView View => (IView)view;
}
}
