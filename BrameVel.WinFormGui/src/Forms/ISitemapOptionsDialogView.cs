/*
 * Lets the controller read the sitemap export options, show or hide the skip non-200 and skip
 * noindex options, and reach the shared options sub-view.
 */
using BrameVel.BL.XmlSitemaps;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface ISitemapOptionsDialogView
    {
        SitemapOptionsDialogController Controller { get; set; }

        XmlSitemapExportOptions GetSitemapOptions();

        void ShowSkipNon200Option(bool show);
        void ShowSkipNoIndexOption(bool show);

        IXmlSitemapExportOptionsUIView GetXmlSitemapExportOptionsUIView();
    }
}
