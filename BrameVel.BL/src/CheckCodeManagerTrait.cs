/*
 * Extension methods that hash an ICheckCodeManager's FieldsToCreateCheckCode into a Base64 SHA-256
 * string and compare it with its CheckCode.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BrameVel.BL
{
    public static class CheckCodeManagerTrait
    {
        public static string CreateCheckCode(this ICheckCodeManager @this)
        {
            // Field order, the "|" separator and UTF-32 all feed the hash, so changing any of them
            // invalidates stored codes.
            var byteArray = Encoding.UTF32.GetBytes(string.Join("|", @this.FieldsToCreateCheckCode));

            using (var hasher = SHA256.Create())
            {
                var hash = hasher.ComputeHash(byteArray);

                return Convert.ToBase64String(hash);
            }
        }

        public static bool CheckCodeIsValid(this ICheckCodeManager @this)
        {
            return @this.CheckCode == @this.CreateCheckCode();
        }
    }
}
