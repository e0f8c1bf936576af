/*
 * Shows a resource either as text with named syntax highlighting or as an image with weight, size
 * and format text; SwitchPanels picks the text or image panel by isImage.
 */
using BrameVel.BL.Helpers;

namespace BrameVel.WinFormGui.Tools
{
    public interface IHtmlWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        bool IsSomethingDisposed();
        bool IsToolVisible();
        void SetHighlighting(string syntaxName);
        void DisplayContentUrl(string resourceUrl);
        void SwitchPanels(bool isImage);
        void DisplayContentText(string html);
        void DisplayContentImage(byte[] imgBytes, ImageType imageType);
        void DisplayImageWeight(string weightTxt);
        void DisplayImageSize(string sizeTxt);
        void DisplayImageFormat(string formatTxt);
    }
}
