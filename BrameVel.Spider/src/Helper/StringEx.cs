/*
 * Adds a char overload of EndsWith that returns false for null or empty strings and compares the
 * last character exactly.
 */
namespace BrameVel.Spider.Helper
{
    public static class StringEx
    {
        public static bool EndsWith(this string str, char c)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            return str[str.Length - 1] == c;
        }
    }
}
