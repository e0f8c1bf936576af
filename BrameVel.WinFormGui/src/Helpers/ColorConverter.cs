/*
 * Maps the application's UIColor values onto System.Drawing colours with a stateless switch, one
 * named colour per value.
 */
namespace BrameVel.WinFormGui.Helpers
{
    public static class ColorConverter
    {
        /// <summary>
        /// Each listed value maps to the System.Drawing colour of the same name, so a new UIColor
        /// needs a case here to get its own colour.
        /// </summary>
        public static System.Drawing.Color ToWinColor(UIColor color)
        {
            switch(color)
            {
                case UIColor.Blue:
                    return System.Drawing.Color.Blue;
                case UIColor.DarkBlue:
                    return System.Drawing.Color.DarkBlue;
                case UIColor.Gray:
                    return System.Drawing.Color.Gray;
                case UIColor.LightGray:
                    return System.Drawing.Color.LightGray;
                case UIColor.Green:
                    return System.Drawing.Color.Green;
                case UIColor.Red:
                    return System.Drawing.Color.Red;
                case UIColor.Orange:
                    return System.Drawing.Color.Orange;
                case UIColor.Yellow:
                    return System.Drawing.Color.Yellow;
                
                case UIColor.Transparent:
                    return System.Drawing.Color.Transparent;
                // Any UIColor value without a case above renders as black.
                default:
                    return System.Drawing.Color.Black;

            }
        }
    }
}
