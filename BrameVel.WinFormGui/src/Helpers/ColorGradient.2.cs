/*
 * Maps a number in a fixed range to a color running between green and red. The constructor stores
 * the range and the two end colors. GetColor clamps the value, scales it to a 0..100 percentage,
 * optionally reverses it, and feeds it into sine and cosine curves for the red and green channels,
 * with blue always zero and alpha fully opaque.
 */
using System;

namespace BrameVel.WinFormGui.Helpers
{
    public class ColorGradient
    {
        private double min;
        private double max;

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

            step = (max - min);

            rStep = Math.Abs((this.maxColor.R - this.minColor.R) / step);
            gStep = Math.Abs((this.maxColor.G - this.minColor.G) / step);
            bStep = Math.Abs((this.maxColor.B - this.minColor.B) / step);

             rMin =  Math.Min(this.minColor.R, this.maxColor.R);
             gMin =  Math.Min(this.minColor.G, this.maxColor.G);
             bMin =  Math.Min(this.minColor.B, this.maxColor.B);
        }

        public VssColor GetColor(double val)
        {
            if (val < min)
            {
                val = min;
            }

            if (val > max)
            {
                val = max;
            }

            double tmp_step = max - min;
            double tmp_val  = val - min;

            // Turns the clamped value into a whole percentage of the range; e.g. min 0, max 10 and
            // val 5 give 50.
            int scaledVal = (int)Math.Round(100 * tmp_val / tmp_step, 0);
            
            if (scaledVal < 0)
            {
                scaledVal = 0;            
            }
            else if (scaledVal > 100)
            {
                scaledVal = 100;
            }

            // Reverses the direction when the low end is red, so low values come out red and high
            // values green.
            if (minColor == VssColor.Red)
            {
                scaledVal = 100 - scaledVal;
            }

            // The percentage p becomes the angle p*PI/200 in 0..PI/2, and the square roots keep
            // the midpoint bright: p=50 gives sqrt(0.7071)=0.841, so red and green are both 214,
            // while p=0 is pure green and p=100 pure red.
            int red = (int)(255 * Math.Sqrt(Math.Sin(scaledVal*Math.PI/200)));
            int green = (int)(255 * Math.Sqrt(Math.Cos(scaledVal * Math.PI / 200)));
            int blue = 0;

            return VssColor.FromArgb(red, green, blue, 255);
        }
    }
}
