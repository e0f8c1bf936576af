/*
 * Feeds a headings tool window with the headings of the selected page and passes the heading the
 * user picks on to listeners as code coordinates. SetContent records the new page and marks it for
 * loading. LoadContent then binds the heading list and page URL to the view, at once if the tool
 * is visible or later when it is called again. Only HTML page types yield headings. DoShowInCode
 * and DoShowInDom turn the current row into a CodeCoord and raise ShowInCode or ShowInDom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    public class HeadingsWindowController : IController, ICloseController
    {
        IHeadingsWindowView view;
        /// <summary>
        /// Set by SetContent and cleared by LoadContent, so repeated LoadContent calls do nothing
        /// until the page changes.
        /// </summary>
        bool needsToBeLoaded = false;
        PageHolder pageHolder = null;
        List<HeadingDescriptor> headingDescriptors;

        public HeadingsWindowController(IHeadingsWindowView view)
        {
            this.view = view;
            view.Controller = this;
            headingDescriptors = new List<HeadingDescriptor>();
            this.view.SortableBind(headingDescriptors);
        }

        public void SetContent(PageHolder pageHolder)
        {
            // Nothing changes when old and new are both null, or when both hold the same Page
            // object, even if the holder itself is a new instance.
            if ((pageHolder == null && this.pageHolder == null) || (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
                return;
            this.pageHolder = pageHolder;
            if (view.IsSomethingDisposed())
                return;
            needsToBeLoaded = true;
            // While the tool is hidden, the page stays marked for loading until LoadContent is
            // called later.
            if (view.IsToolVisible())
                LoadContent();
        }
        public void LoadContent()
        {
            if (!needsToBeLoaded) return;
            var page = pageHolder?.Page;
            // No page, or a page of any other type, binds a new empty list, so the view shows a
            // count of 0.
            List<HeadingDescriptor> hdList = page != null && (page.PageType == BrameVel.Spider.DB.Entities.EnumPageType.HtmlPage
                || page.PageType == BrameVel.Spider.DB.Entities.EnumPageType.Html) ? pageHolder.HeadingDescriptors :
                new List<HeadingDescriptor>();            
            SetResults(hdList);
            string url = page?.Url;
            view.DisplayPageURL(url);
            needsToBeLoaded = false;
        }
        void SetResults(List<HeadingDescriptor> resultList)
        {
            // The field is given the passed list in place of the old one before it is bound, so
            // the count comes from that list.
            headingDescriptors = resultList;            
            view.SortableBind(headingDescriptors);
            view.DisplayHeadingsCount(headingDescriptors.Count);
        }
        public void DoShowInCode()
        {
            HeadingDescriptor hd = GetCurrentRowItem();
            if (hd == null)
                return;
            CodeCoord cc = CodeCoord.GetCodeCoord(hd);
            OnShowInCode(new ItemEventArgs<CodeCoord>(cc));
        }
        public void DoShowInDom()
        {
            HeadingDescriptor hd = GetCurrentRowItem();
            if (hd == null)
                return;
            CodeCoord cc = CodeCoord.GetCodeCoord(hd);
            OnShowInDom(new ItemEventArgs<CodeCoord>(cc));
        }
        HeadingDescriptor GetCurrentRowItem()
        {
            // With no page, no row is read from the view, so DoShowInCode and DoShowInDom return
            // without raising an event.
            if (pageHolder == null || pageHolder.Page == null)
                return null;
            return view.GetCurrentRowItemInView();
        }
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            // Copy to a temporary variable to be thread-safe. 
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInCode;
            if (handler != null)
                handler(this, e);
        }
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInDom;
            if (handler != null)
                handler(this, e) ;
        }
        public void CloseForm()
        {
            // The view is closed and disposed only when TheApp.Instance.Eto is set; afterwards the
            // view field is null.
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
