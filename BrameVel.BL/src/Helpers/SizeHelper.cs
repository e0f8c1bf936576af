/*
 * Formats a byte count as a size in units of 1024, with the unit text taken from localized
 * resources up to GB. Number formatting follows the current culture.
 */
using System.Globalization;

namespace BrameVel.BL.Helpers
{
    public static class SizeHelper
    {
        /// <summary>
        /// Member order matches the power of 1024, because GetBeatifiedSizeText casts the magnitude
        /// straight to this enum.
        /// </summary>
        private enum SizeSuffixes
        { Bytes, KB, MB, GB, TB, PB, EB, ZB, YB };

        public static string GetBeatifiedSizeText(long value)
        {
            // The base-1024 logarithm is truncated to an integer. For 1536 it is about 1.06, which
            // gives magnitude 1. Zero and negative values skip the logarithm and are shown as
            // bytes.
            int mag = value > 0 ? (int)System.Math.Log(value, 1024) : 0;
            // Shifting by mag*10 gives 1024^mag. Even for long.MaxValue the magnitude is 6, so the
            // shift of 60 stays within a long.
            decimal adjustedSize = (decimal)value / (1L << (mag * 10));
            // Plain bytes show no decimals, while larger units show one. For example, 1536 prints
            // as 1.5 with the KB symbol.
            string precision = (mag == 0) ? "{0:n0} {1}" : "{0:n1} {1}";

            SizeSuffixes szSuffix = (SizeSuffixes)mag;
            string symbol = GetSizeSymbolLocalized(szSuffix);

            return string.Format(CultureInfo.CurrentCulture, precision, adjustedSize, symbol);
        }

        /// <summary>
        /// Only Bytes through GB have localized symbols. TB and larger fall back to the enum name,
        /// such as "TB".
        /// </summary>
        private static string GetSizeSymbolLocalized(SizeSuffixes sizeSuffix)
        {
            switch (sizeSuffix)
            {
                case SizeSuffixes.Bytes:
                    return BLStrings.SymbolBytes;
                case SizeSuffixes.KB:
                    return BLStrings.SymbolKB;
                case SizeSuffixes.MB:
                    return BLStrings.SymbolMB;
                case SizeSuffixes.GB:
                    return BLStrings.SymbolGB;

                default:
                    return sizeSuffix.ToString();
            }
        }
    }
}
