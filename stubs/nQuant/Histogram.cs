/*
 * Stands in for nQuant's Histogram, which no package registry serves. Counts the pixels of an
 * image in 32 x 32 x 32 colour cells (5 bits a channel) and sums their channels, so that each
 * cell's mean colour is known. WuQuantizer fills it and builds the palette from it.
 */
namespace nQuant
{
    public class Histogram
    {
        internal const int Cells = 32 * 32 * 32;

        internal readonly int[] Count = new int[Cells];
        internal readonly long[] SumR = new long[Cells];
        internal readonly long[] SumG = new long[Cells];
        internal readonly long[] SumB = new long[Cells];

        /// <summary>Pixels at or below the alpha threshold, drawn transparent.</summary>
        internal int Transparent;

        internal static int CellOf(int r, int g, int b)
        {
            return ((r >> 3) << 10) | ((g >> 3) << 5) | (b >> 3);
        }

        internal void Add(int r, int g, int b)
        {
            int cell = CellOf(r, g, b);
            Count[cell]++;
            SumR[cell] += r;
            SumG[cell] += g;
            SumB[cell] += b;
        }
    }
}
