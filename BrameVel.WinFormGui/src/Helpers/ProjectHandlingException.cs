/*
 * Exception for project-handling failures; the inner exception is optional and defaults to null.
 */
using System;

namespace BrameVel.WinFormGui.Helpers
{
	[Serializable]
    public class ProjectHandlingException : Exception
    {
	    public ProjectHandlingException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
