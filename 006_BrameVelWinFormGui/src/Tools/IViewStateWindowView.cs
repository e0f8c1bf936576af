/*
 * Contract for a view-state window that binds a tree model of items and shows the size in bytes
 * and the share of the page. For the selected item it shows the decoded text, type and value, and
 * CleanUI resets the display.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using BrameVel.WinFormGui.ViewState;

namespace BrameVel.WinFormGui.Tools
{
    public interface IViewStateWindowView
    {
        void BindModel(Aga.Controls.Tree.TreeModel model);

        void DisplaySizeBytes(int bytesNr);

        void DisplayPagePercentage(double perc);

        void DisplayViewStateDecoded(string itemDecoded);

        void DisplayTextType(string textType);

        void DisplayTextValue(string textValue);

        bool IsToolVisible();

        void CleanUI();

        ViewStateItem GetSelectedItem();
    }
}
