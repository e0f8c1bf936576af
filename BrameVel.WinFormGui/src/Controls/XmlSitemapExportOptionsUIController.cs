/*
 * Drives the sitemap export options view. It shows or hides the optional skip checkboxes, keeps
 * the two ordering radio buttons mutually exclusive, and raises NeedToRefreshPreview when an
 * option that changes the preview is altered. The processEvents flag starts false, so every change
 * handler ignores events until FormLoad sets it, and setting up the controls fires no refreshes.
 * GetSitemapOptions reads the final choices back from the view.
 */
using System;
using BrameVel.BL.XmlSitemaps;

namespace BrameVel.WinFormGui.Controls
{
    public class XmlSitemapExportOptionsUIController
    {
        IXmlSitemapExportOptionsUIView view;
        /// <summary>
        /// False until FormLoad runs. It is also false for a moment while one radio handler sets
        /// the other button, so that button's CheckedChanged is ignored.
        /// </summary>
        bool processEvents;

        public XmlSitemapExportOptionsUIController(IXmlSitemapExportOptionsUIView view)
        {
            this.view = view;
            this.view.Controller = this;
        }

        public void ShowSkipNon200Option(bool show)
        {
            view.ShowSkipNon200Option(show);
        }

        public void ShowSkipNoIndexOption(bool show)
        {
            view.ShowSkipNoIndexOption(show);
        }

        public void FormLoad()
        {
            processEvents = true;
        }

        #region chkSkipNonCanonical events

        public void ChkSkipNonCanonical_CheckedChanged()
        {
            if (!processEvents)
                return;

            OnNeedToRefreshPreview(EventArgs.Empty);
        }

        #endregion

        #region rbOrderByCrawlProg events
        public void RbOrderByCrawlProg_CheckedChanged()
        {
            if (!processEvents)
                return;

            // Without clearing the flag, setting the opposite button would enter that button's
            // handler and raise a second preview refresh.
            processEvents = false;

            view.OrderByAlphabet_Checked = !view.OrderByCrawlProg_Checked;

            processEvents = true;

            OnNeedToRefreshPreview(EventArgs.Empty);
        }
        #endregion

        #region rbOrderByAlphabet events
        public void RbOrderByAlphabet_CheckedChanged()
        {
            if (!processEvents)
                return;

            processEvents = false;

            view.OrderByCrawlProg_Checked = !view.OrderByAlphabet_Checked;

            processEvents = true;

            OnNeedToRefreshPreview(EventArgs.Empty);
        }
        #endregion

        #region chkAddPriority events

        public void ChkAddPriority_CheckedChanged()
        {
            if (!processEvents)
                return;

            // This only enables or disables the level group and raises no preview refresh.
            view.SetGrpLevelEnabled(view.GetAddPriorityValue());
        }

        #endregion

        public XmlSitemapExportOptions GetSitemapOptions()
        {
            return view.GetSitemapOptions();
        }

        public event EventHandler NeedToRefreshPreview;
        private void OnNeedToRefreshPreview(EventArgs e)
        {
            EventHandler h = NeedToRefreshPreview;
            if (h != null) h(this, e);
        }
    }
}
