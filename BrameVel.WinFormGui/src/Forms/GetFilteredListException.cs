/*
 * Wraps any failure while getting a filtered list as the inner exception.
 */
using System;

namespace BrameVel.WinFormGui.Forms
{
    public class GetFilteredListException : Exception
    {
        public GetFilteredListException(Exception innerException) : base("Exception getting filtered list", innerException)
        {
        }

    }
}
