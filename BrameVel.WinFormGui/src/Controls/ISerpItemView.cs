/*
 * Fills a SERP item with a title, description and page path, and toggles its visibility.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISerpItemView : Forms.IView
    {
        void SetContent(String title, String description, String pagePath);

        void SetVisible(Boolean visible);
    }
}
