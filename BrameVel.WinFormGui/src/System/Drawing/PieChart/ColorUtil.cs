using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Drawing.PieChart
{
    /// <summary>
    /// Works on the R, G and B channels only; alpha is copied unchanged from the input.
    /// </summary>
    public struct ColorUtil
    {
        /// <summary>
        /// Correct the lightness correction of input color.
        /// </summary>
        /// <param name="color">a Color that denotes a base color which to be adjusted for its lightning property</param>
        /// <param name="correctionFactor">
        /// A positive value denotes making the specified color lighter by 
        /// that factor. Negative value makes the color darker by that
        /// factor
        /// 
        /// A value -0.3 will give you color 30% darker than the specified color.
        ///
        /// A value of 0..255 will give you the same effect as an alpha 
        /// blending color on WHITE background.
        /// </param>
        /// <returns>The lightness corrected color.</returns>
        public static Color CreateColorWithCorrectedLightness(Color color, float correctionFactor)
        {
            if (correctionFactor == 0)
                return color;


            float red = (float)color.R;
            float green = (float)color.G;
            float blue = (float)color.B;

            // Negative factors scale each channel toward black, e.g. -0.3 turns 200 into 200 * 0.7
            // = 140. Positive factors move it toward 255, e.g. 0.5 turns 100 into (255 - 100) *
            // 0.5 + 100 = 177.5, truncated to 177.
            if (correctionFactor < 0)
            {
                correctionFactor = 1 + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                red = (255f - red) * correctionFactor + red;
                green = (255f - green) * correctionFactor + green;
                blue = (255f - blue) * correctionFactor + blue;
            }


            // The casts truncate, and nothing clamps the result, so factors outside -1..1 give
            // channels outside 0..255, which Color.FromArgb rejects.
            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }

        public readonly static float BrightnessEnhancementFactor1 = 0.3f;
        public readonly static float BrightnessEnhancementFactor2 = 0.5f;
    }
}
