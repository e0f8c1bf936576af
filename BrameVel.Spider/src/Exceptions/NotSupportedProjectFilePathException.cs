/*
 * The project database file lies on a path the database driver cannot open.
 */
using System;

namespace BrameVel.Spider.Exceptions
{
    public class NotSupportedProjectFilePathException : Exception
    {
        public NotSupportedProjectFilePathException(string path)
            : base("The project file path is not supported: " + path)
        {
        }
    }
}
