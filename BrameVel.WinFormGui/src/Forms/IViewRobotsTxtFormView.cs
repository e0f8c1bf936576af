/*
 * Binds a list of robots.txt entries, maps a row index back to its entry, and takes that entry's
 * text, highlighting and fetch details through write-only fields.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Forms
{
    public interface IViewRobotsTxtFormView : ITabFormView, GuiInterfaces.ICloseView, IView
    {
        void BindData(List<BrameVel.Spider.IRobotsTxt> botList);
        BrameVel.Spider.IRobotsTxt GetItemAt(int rowIndex);
        string TextEditorText { set; }
        string TextEditorSetHighlighting { set; }
        string TextBoxAuthorityText { set; }
        string TextBoxFetchDateText { set; }
        string TextBoxStatusCodeText { set; }
    }
}
