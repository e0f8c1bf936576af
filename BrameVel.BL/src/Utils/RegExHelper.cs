/*
 * Tests a pattern by matching it against an empty string; any exception counts as invalid.
 */
using System.Text.RegularExpressions;
namespace BrameVel.BL.Utils
{
    public class RegExHelper
    {
        public static bool IsRegexPatternValid(string pattern)
        {
            try
            {
                Regex.IsMatch("", pattern);
                return true;
            }
            catch { }
            return false;
        }
    }
}
