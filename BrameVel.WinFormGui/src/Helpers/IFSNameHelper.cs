/*
 * Checks single characters, file paths and file names, including database file names, and
 * sanitises user input; both name checks return FSNameHelper.FileNameValidationResult.
 */
namespace BrameVel.WinFormGui.Helpers
{
    public interface IFSNameHelper
    {
        bool IsCharValidForDbName(char c);
        bool IsCharValid(char c);
        bool IsFilePathValid(string filePath);
        string Sanitize(string userInput);
        FSNameHelper.FileNameValidationResult ValidateDbFileName(string fileName);
        FSNameHelper.FileNameValidationResult ValidateFileName(string fileName);
    }
}
