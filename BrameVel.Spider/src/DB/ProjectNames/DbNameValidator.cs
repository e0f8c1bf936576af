/*
 * Checks project names for the database server, where each name becomes a database name: letters,
 * digits, space, '_' and '-' only, at most 64 characters (the server's limit), and none of the
 * server's own databases.
 */
using System;
using System.Linq;

namespace BrameVel.Spider.DB.ProjectNames
{
    public class DbNameValidator : INameValidator
    {
        public const int MaxLength = 64;

        static readonly string[] reservedWords = { "information_schema", "mysql", "performance_schema", "sys" };

        public bool IsCharValid(char c)
        {
            return char.IsLetterOrDigit(c) || c == ' ' || c == '_' || c == '-';
        }

        public NameValidationResult ValidateName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return NameValidationResult.Blank;
            if (name.Length > MaxLength)
                return NameValidationResult.TooLong;
            // The server refuses database names that end with a space.
            if (!name.All(IsCharValid) || name.EndsWith(" "))
                return NameValidationResult.InvalidChars;
            if (reservedWords.Contains(name.ToLowerInvariant()))
                return NameValidationResult.ReservedWord;
            return NameValidationResult.Valid;
        }
    }
}
