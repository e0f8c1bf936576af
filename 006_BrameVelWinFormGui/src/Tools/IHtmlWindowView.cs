/*
 * Contract for a source-text window that shows a resource's content text using a syntax
 * highlighting chosen by name.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Tools
{
    public interface IHtmlWindowView
    {
        bool IsSomethingDisposed();

        bool IsToolVisible();

        void SetHighlighting(string syntaxName);

        void DisplayContentText(string resourceUrl, string html);
    }
}
