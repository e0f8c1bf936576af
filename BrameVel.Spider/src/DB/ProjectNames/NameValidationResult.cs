/*
 * Outcome of a name check; Valid is 0 and so the default.
 */
namespace BrameVel.Spider.DB.ProjectNames
{
    public enum NameValidationResult
    {
        Valid,
        Blank,
        TooLong,
        InvalidChars,
        ReservedWord
    }

}
