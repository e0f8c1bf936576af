/*
 * Checks single characters and whole names, reporting a NameValidationResult.
 */
namespace BrameVel.Spider.DB.ProjectNames
{
    public interface INameValidator
    {
        bool IsCharValid(char c);
        NameValidationResult ValidateName(string name);
    }
}
