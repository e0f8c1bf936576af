/*
 * Computes a check code as the Base64 SHA-256 hash of the UTF-32 bytes of the object's fields
 * joined with '|', and validates it against the stored code.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BrameVel.BL
{
    public static class CheckCodeManagerTrait
    {
        public static string CreateCheckCode(this ICheckCodeManager @this)
        {
            byte[] bytes = System.Text.Encoding.UTF32.GetBytes(string.Join("|", @this.FieldsToCreateCheckCode));
            using (SHA256 shA256 = SHA256.Create())
                return Convert.ToBase64String(shA256.ComputeHash(bytes));
        }

        public static bool CheckCodeIsValid(this ICheckCodeManager @this)
        {
            // Uses ordinal string equality, so a change to any field, or to the field order, gives
            // a different hash.
            return @this.CheckCode == @this.CreateCheckCode();
        }
    }
}
