/*
 * Stands in for nQuant's WuQuantizer, which no package registry serves. QuantizeImage reduces a
 * bitmap to an 8-bit indexed image of at most maxColors colours: the histogram's colour cells are
 * split into boxes along their widest channel at the pixel-weighted median until there are enough
 * boxes, each box gives its mean colour, and every pixel takes the colour of its box. Pixels
 * whose alpha is at or below alphaThreshold take one extra transparent entry; the others are
 * drawn opaque, so alphaFader has nothing to fade.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace nQuant
{
    public class WuQuantizer
    {
        public Image QuantizeImage(Bitmap image, int alphaThreshold, int alphaFader, Histogram histogram, int maxColors)
        {
            int width = image.Width, height = image.Height;
            int[] argb = ReadPixels(image);

            foreach (int p in argb)
            {
                if (((p >> 24) & 0xFF) <= alphaThreshold)
                    histogram.Transparent++;
                else
                    histogram.Add((p >> 16) & 0xFF, (p >> 8) & 0xFF, p & 0xFF);
            }

            maxColors = Math.Max(2, Math.Min(256, maxColors));
            int opaqueColors = histogram.Transparent > 0 ? maxColors - 1 : maxColors;
            List<List<int>> boxes = SplitBoxes(histogram, opaqueColors);

            // Palette: one mean colour a box, then the transparent entry if needed.
            var cellIndex = new byte[Histogram.Cells];
            var palette = new List<Color>();
            foreach (List<int> box in boxes)
            {
                long n = 0, r = 0, g = 0, b = 0;
                foreach (int cell in box)
                {
                    n += histogram.Count[cell];
                    r += histogram.SumR[cell];
                    g += histogram.SumG[cell];
                    b += histogram.SumB[cell];
                    cellIndex[cell] = (byte)palette.Count;
                }
                palette.Add(Color.FromArgb((int)(r / n), (int)(g / n), (int)(b / n)));
            }
            int transparentIndex = palette.Count;
            if (histogram.Transparent > 0)
                palette.Add(Color.FromArgb(0, 0, 0, 0));

            var result = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette pal = result.Palette;
            for (int i = 0; i < pal.Entries.Length; i++)
                pal.Entries[i] = i < palette.Count ? palette[i] : Color.Black;
            result.Palette = pal;

            BitmapData data = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            var row = new byte[data.Stride];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int p = argb[y * width + x];
                    row[x] = ((p >> 24) & 0xFF) <= alphaThreshold
                        ? (byte)transparentIndex
                        : cellIndex[Histogram.CellOf((p >> 16) & 0xFF, (p >> 8) & 0xFF, p & 0xFF)];
                }
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
            }
            result.UnlockBits(data);
            return result;
        }

        private static int[] ReadPixels(Bitmap image)
        {
            int width = image.Width, height = image.Height;
            using (var copy = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(copy))
                    g.DrawImage(image, new Rectangle(0, 0, width, height));
                BitmapData data = copy.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                var pixels = new int[width * height];
                for (int y = 0; y < height; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * width, width);
                copy.UnlockBits(data);
                return pixels;
            }
        }

        /// <summary>
        /// Median cut over the used cells: the box with the most pixels that still holds more than
        /// one cell is split in two, until there are wanted boxes or nothing more to split.
        /// </summary>
        private static List<List<int>> SplitBoxes(Histogram h, int wanted)
        {
            var used = new List<int>();
            for (int cell = 0; cell < Histogram.Cells; cell++)
                if (h.Count[cell] > 0)
                    used.Add(cell);
            var boxes = new List<List<int>>();
            if (used.Count > 0)
                boxes.Add(used);

            while (boxes.Count < wanted)
            {
                List<int> box = null;
                long best = 0;
                foreach (List<int> candidate in boxes)
                {
                    if (candidate.Count < 2)
                        continue;
                    long pixels = 0;
                    foreach (int cell in candidate)
                        pixels += h.Count[cell];
                    if (pixels > best)
                    {
                        best = pixels;
                        box = candidate;
                    }
                }
                if (box == null)
                    break;

                // Widest channel of the box: shift 10 is red, 5 green, 0 blue.
                int shift = 0, widest = -1;
                foreach (int s in new[] { 10, 5, 0 })
                {
                    int min = 31, max = 0;
                    foreach (int cell in box)
                    {
                        int v = (cell >> s) & 31;
                        min = Math.Min(min, v);
                        max = Math.Max(max, v);
                    }
                    if (max - min > widest)
                    {
                        widest = max - min;
                        shift = s;
                    }
                }
                box.Sort((a, b) => ((a >> shift) & 31).CompareTo((b >> shift) & 31));

                long half = best / 2, seen = 0;
                int split = 1;
                for (int i = 0; i < box.Count - 1; i++)
                {
                    seen += h.Count[box[i]];
                    split = i + 1;
                    if (seen >= half)
                        break;
                }
                boxes.Remove(box);
                boxes.Add(box.GetRange(0, split));
                boxes.Add(box.GetRange(split, box.Count - split));
            }
            return boxes;
        }
    }
}
