/*
 * Treats a status code as success when it is zero or positive, so every negative value counts as
 * failure.
 */
namespace BrameVel.Bootstrapper
{
    internal static class Hresult
    {
        public static bool Succeeded(int status)
        {
            return status >= 0;
        }
    }
}
