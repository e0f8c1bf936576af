/*
 * Holds the colour theme the program shows (the themes are in ThemeManager.cs and WinForm.cs) and
 * the logo colours some themes take their action colour from, and paints action buttons with a
 * theme colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.ObjectModel
{
    public static class ThemeManager
    {
        internal static Color logoDarkGreen = Color.FromArgb(0x4F, 0xAA, 0x22);
        internal static Color logoLightGreen = Color.FromArgb(0x8D, 0xC6, 0x3F);
        internal static Color logoLighPastel = Color.FromArgb(0xC6, 0xE4, 0xA0);

        /// <summary>
        /// The theme in force.
        /// </summary>
        public static IVssTheme CurrentTheme { get; set; } = new VssLogoLightPastel();

        /// <summary>
        /// Paints the button with the colour, which replaces the visual style background.
        /// </summary>
        public static void SetActionButtomTheme(ButtonBase button, Color color)
        {
            button.UseVisualStyleBackColor = false;
            button.BackColor = color;
        }
    }
}
