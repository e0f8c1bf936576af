/*
 * Maps the application's own UI color enumeration onto System.Drawing colors, so WinForms controls
 * can use values chosen by code that works only with the enumeration.
 */
using System.Drawing;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public static class ColorConverter
    {
        public static Color ToWinColor(UIColor color)
        {
            switch (color)
            {
                case UIColor.Blue:
                    return Color.Blue;
                case UIColor.DarkBlue:
                    return Color.DarkBlue;
                case UIColor.Gray:
                    return Color.Gray;
                case UIColor.Green:
                    return Color.Green;
                case UIColor.Red:
                    return Color.Red;
                case UIColor.Transparent:
                    return Color.Transparent;
                // Any value not matched by a case above comes back as black instead of throwing,
                // so callers always get a usable color.
                default:
                    return Color.Black; 
            }
        }
    }
}
