/*
 * Relays changes to the sitemap export option controls, either back to the view or to listeners.
 * The two ordering radio buttons are kept opposite to each other, and a change to ordering or to
 * non-canonical skipping raises NeedToRefreshPreview. processEvents starts false, so every change
 * handler is ignored until FormLoad runs, and setting up the controls raises no refresh.
 */
using System;
using BrameVel.BL.XmlSitemaps;

namespace BrameVel.WinFormGui.Controls
{
    public class XmlSitemapExportOptionsUIController
    {
        private IXmlSitemapExportOptionsUIView view;
        /// <summary>
        /// Also cleared while one radio button is set from the other, so the change handler that
        /// this fires returns at once instead of running again.
        /// </summary>
        private bool processEvents;

        public XmlSitemapExportOptionsUIController(IXmlSitemapExportOptionsUIView view)
        {
            this.view = view;
            // The back reference lets the view's control events call the handlers below.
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

        /// <summary>
        /// Event triggered when the skip non canonical option changes.
        /// </summary>
        public void ChkSkipNonCanonical_CheckedChanged()
        {
            if (!processEvents)
            {
                return;
            }

            OnNeedToRefreshPreview(EventArgs.Empty);
        }

        /// <summary>
        /// Event triggered when the order by crawl progression option changes.
        /// </summary>
        public void RbOrderByCrawlProg_CheckedChanged()
        {
            if (!processEvents)
            {
                return;
            }

            processEvents = false;
            // Example: checking crawl order sets alphabetical to false. Without the cleared flag,
            // the alphabetical handler would run and raise a second refresh.
            view.OrderByAlphabet_Checked = !view.OrderByCrawlProg_Checked;
            processEvents = true;

            OnNeedToRefreshPreview(EventArgs.Empty);
        }

        /// <summary>
        /// Event triggered when the alphabetical order option changes.
        /// </summary>
        public void RbOrderByAlphabet_CheckedChanged()
        {
            if (!processEvents)
            {
                return;
            }

            processEvents = false;
            view.OrderByCrawlProg_Checked = !view.OrderByAlphabet_Checked;
            processEvents = true;

            OnNeedToRefreshPreview(EventArgs.Empty);
        }

        /// <summary>
        /// Event triggered when the add priority option changes.
        /// </summary>
        public void ChkAddPriority_CheckedChanged()
        {
            if (!processEvents)
            {
                return;
            }

            // Toggling priority only enables or disables the level group and does not refresh the
            // preview.
            view.SetGrpLevelEnabled(view.GetAddPriorityValue());
        }

        public XmlSitemapExportOptions GetSitemapOptions()
        {
            // Options are read from the view's controls at the time of the call.
            return view.GetSitemapOptions();
        }

        public event EventHandler NeedToRefreshPreview;

        private void OnNeedToRefreshPreview(EventArgs e)
        {
            NeedToRefreshPreview?.Invoke(this, e);
        }
    }
}
