/*
 * Constant social page addresses: one news feed, and one page each in English and Italian.
 */
namespace BrameVel.WinFormGui.Helpers
{
    public static class SocialURL
    {
        public const string TwitterUrl = "https://social.example/product-news";
        public const string FacebookEN = "https://social.example/product-page-en/";
        public const string FacebookIT = "https://social.example/product-page-it/";
    }
}
