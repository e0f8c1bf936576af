/*
 * Tells whether a token, period included, is an abbreviation of a language, so that its period
 * does not end a sentence.
 */
namespace BrameVel.BL.Readability.Abbreviations
{
    public interface IAbbreviationChecker
    {
        bool IsAbbreviation(string word);
    }
}
