/*
 * How the ownership of an administered site was last verified: through Google's or Bing's webmaster
 * tools (GWT_OAuth2: Google with the user's own sign-in), Yahoo's, or the signature file (VSS).
 */
namespace BrameVel.BL.Sites
{
    public enum VerifiedWith
    {
        [VerifiedWithLocalizedDescription(VerifiedWith.Unknown)]
        Unknown,
        [VerifiedWithLocalizedDescription(VerifiedWith.GWT)]
        GWT,
        [VerifiedWithLocalizedDescription(VerifiedWith.BWT)]
        BWT,
        [VerifiedWithLocalizedDescription(VerifiedWith.YWT)]
        YWT,
        [VerifiedWithLocalizedDescription(VerifiedWith.VSS)]
        VSS,
        [VerifiedWithLocalizedDescription(VerifiedWith.GWT_OAuth2)]
        GWT_OAuth2
    }
}
