/*
 * XML sitemap export options UI. The controller shows or hides the skip-non-200 and skip-noindex
 * options, enables the level group, reads the priority flag and the two order choices, and
 * collects everything as XmlSitemapExportOptions.
 */
using BrameVel.BL.XmlSitemaps;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public interface IXmlSitemapExportOptionsUIView
    {
        XmlSitemapExportOptionsUIController Controller { get; set; }

        void ShowSkipNon200Option(bool show);

        void ShowSkipNoIndexOption(bool show);

        void SetGrpLevelEnabled(bool enabled);

        bool GetAddPriorityValue();

        bool OrderByCrawlProg_Checked { get; set; }

        bool OrderByAlphabet_Checked { get; set; }

        XmlSitemapExportOptions GetSitemapOptions();
    }
}
