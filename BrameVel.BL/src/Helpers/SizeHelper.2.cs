/*
 * Formats a byte count as readable text with a unit that is a power of 1024. GetBeatifiedSizeText
 * takes the power from a base-1024 logarithm and scales the value by it. It shows bytes with no
 * decimals and larger units with one decimal, in the current culture. GetSizeSymbolLocalized gives
 * localized symbols up to GB and the enum name for larger units.
 */
using System;
using System.Globalization;
using Newtonsoft.Json.Bson;

namespace BrameVel.BL.Helpers
{
    // https://stackoverflow.com/questions/281640/how-do-i-get-a-human-readable-file-size-in-bytes-abbreviation-using-net
    public static class SizeHelper
    {
        enum SizeSuffixes
        {
            Bytes,
            KB,
            MB,
            GB,
            TB,
            PB,
            EB,
            ZB,
            YB
        }

        public static string GetBeatifiedSizeText(long value)
        { 
            // Zero and negative values skip the logarithm and stay in bytes. For 1536 the
            // logarithm is about 1.06, which truncates to 1, and 1536 / 1024 gives "1.5 KB" in an
            // English culture.
            int pow = value > 0 ? (int)Math.Log(value, 1024) : 0;
            decimal pow1024 = (decimal)value / (1L << (pow * 10));
            string forma = pow == 0 ? "{0:n0} {1}" : "{0:n1} {1}";
            SizeSuffixes sizeSuffixes = (SizeSuffixes)pow;

            var symbolLocalized = GetSizeSymbolLocalized(sizeSuffixes);
            return string.Format(CultureInfo.CurrentCulture, forma, pow1024, symbolLocalized);
        }

        private static string GetSizeSymbolLocalized(SizeSuffixes sizeSuffix)
        {
            switch (sizeSuffix)
            {
                case SizeSuffixes.Bytes:
                    return BL.BLStrings.SymbolBytes;
                case SizeSuffixes.KB:
                    return BL.BLStrings.SymbolKB;
                case SizeSuffixes.MB:
                    return BL.BLStrings.SymbolMB;
                case SizeSuffixes.GB:
                    return BL.BLStrings.SymbolGB;
                default:
                    return sizeSuffix.ToString();
            }
        }
    }
}
