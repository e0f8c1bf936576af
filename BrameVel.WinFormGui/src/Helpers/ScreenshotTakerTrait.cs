/*
 * Screenshot rules shared by the windows that take screenshots: whether the running edition allows
 * only home pages, and whether an address is a home page (root path, no query).
 */
using System;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Helpers
{
    public static class ScreenshotTakerTrait
    {
        /// <summary>
        /// True when the edition allows screenshots of home pages only.
        /// </summary>
        public static bool OnlyHomePageScreenshot(this IScreenshotTaker taker)
        {
            return IocContainer.GetEditionMediator().OnlyHomePageScreenshot;
        }

        /// <summary>
        /// True when the address is a site's home page.
        /// </summary>
        public static bool IsAHomePage(this IScreenshotTaker taker, Uri uri)
        {
            return uri.AbsolutePath == "/" && String.IsNullOrEmpty(uri.Query);
        }
    }
}
