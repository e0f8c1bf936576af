/*
 * Maps a value inside a numeric range to a colour on a green-to-red scale. The constructor stores
 * the range and end colours and precomputes per-channel figures. GetColor clamps the value, turns
 * it into a 0–100 position, and derives red and green from sine and cosine, so one channel rises
 * as the other falls. The scale runs from green at min to red at max, and it is reversed when the
 * min colour is red.
 */
using System;
using System.Linq;

namespace BrameVel.WinFormGui.Helpers
{
    /// <summary>
    /// Discrete Color Mapping Method. Find a color if a range color variability exists
    /// eg. red-yellow-green.
    /// </summary>
    public class ColorGradient
    {
        double min;
        double max;
        VssColor minColor;
        VssColor maxColor;

        double step;

        double rStep;
        double gStep;
        double bStep;

        double rMin;
        double gMin;
        double bMin;

        public ColorGradient(double min, double max, VssColor minColor, VssColor maxColor)
        {
            this.min = min;
            this.max = max;
            this.minColor = minColor;
            this.maxColor = maxColor;

            step = max - min;

            rStep = Math.Abs((this.maxColor.R - this.minColor.R) / step);
            gStep = Math.Abs((this.maxColor.G - this.minColor.G) / step);
            bStep = Math.Abs((this.maxColor.B - this.minColor.B) / step);
            
            rMin = Math.Min(this.minColor.R, this.maxColor.R);
            gMin = Math.Min(this.minColor.G, this.maxColor.G);
            bMin = Math.Min(this.minColor.B, this.maxColor.B);
        }

        public VssColor GetColor(double val)
        {
            // Out-of-range values are clamped to the nearest end.
            if (val < min) val = min;          // range check
            if (val > max) val = max;

            double range = max - min;
            double cur = val - min;
            // Position as a percentage: with min 0, max 200 and val 50, x is round(25.0) = 25.
            int x = (int)Math.Round(100 * cur / range, 0);

            if (x < 0) x = 0;
            else if (x > 100) x = 100;

            // Reversal makes min map to red (x 100) and max to green (x 0).
            if (minColor == VssColor.Red) x = 100 - x;

            // At x 0 red is 0 and green 255; at x 100 red is 255 and green 0; at x 50 both are 255
            // * sqrt(sin(pi/4)) ≈ 214, giving yellow.
            int r = (int)(255 * Math.Sqrt(Math.Sin(x * Math.PI / 200)));
            int g = (int)(255 * Math.Sqrt(Math.Cos(x * Math.PI / 200)));
            int b = 0;
            // Blue is always 0 and alpha 255; the end colours only matter through the red test
            // above.
            return VssColor.FromArgb(r, g, b,255);
        }

    }
}
