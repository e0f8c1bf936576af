/*
 * Thin controller for a sitemap options dialog: it registers itself on its view, wires an options
 * UI controller to the embedded options control, and forwards option reads and the visibility of
 * the skip options to the view.
 */
using BrameVel.BL.XmlSitemaps;

namespace BrameVel.WinFormGui.Forms
{
    public class SitemapOptionsDialogController
    {
        #region fields

        private ISitemapOptionsDialogView view = null;

        #endregion

        #region constructor

        public SitemapOptionsDialogController(ISitemapOptionsDialogView view)
        {
            this.view = view;
            this.view.Controller = this;

            // Linking XmlSitemapExportOptionsUIController with its UserControl
            new BrameVel.WinFormGui.Controls.XmlSitemapExportOptionsUIController(view.GetXmlSitemapExportOptionsUIView());
        }

        #endregion

        #region public functions

        public XmlSitemapExportOptions GetSitemapOptions()
        {
            return view.GetSitemapOptions();
        }

        public void ShowSkipNon200Option(bool show)
        {
            view.ShowSkipNon200Option(show);
        }

        public void ShowSkipNoIndexOption(bool show)
        {
            view.ShowSkipNoIndexOption(show);
        }

        #endregion
    }
}
