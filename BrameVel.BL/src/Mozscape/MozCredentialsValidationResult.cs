/*
 * What checking a pair of Moz credentials found: not checked yet, a paid or a free account, refused
 * credentials, or an error that left the answer unknown.
 */
namespace BrameVel.BL.Mozscape
{
    public enum MozCredentialsValidationResult
    {
        NotValidated,
        Paid,
        Free,
        InvalidCredentials,
        ErrorOnValidation,

        /* other names callers use for the values above: a paid account answers the metadata
           call, a free one is refused it (403) */

        Success = Paid,
        ProductAPI = Paid,
        RateLimitExceeded = Free
    }
}
