/*
 * Stands in for DockPanelSuite's VS2005 theme, which no package registry serves. DockPanelSuite
 * 3.x shows no document until its DockPanel has a theme; the 2.x panels the program was written
 * for drew themselves. This theme hands on the panes, strips, captions and indicators that the
 * served library builds for its own default theme, with that theme's skin and colours.
 */
using System;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            var builtIn = (ThemeBase)Activator.CreateInstance(typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            foreach (var factory in typeof(DockPanelExtender).GetProperties())
                factory.SetValue(Extender, factory.GetValue(builtIn.Extender));
            Skin = builtIn.Skin;
            ColorPalette = builtIn.ColorPalette;
            ImageService = builtIn.ImageService;
            PaintingService = builtIn.PaintingService;
        }
    }
}
