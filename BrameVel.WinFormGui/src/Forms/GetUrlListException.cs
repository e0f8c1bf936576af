/*
 * Wraps any failure while getting a URL list as the inner exception.
 */
using System;

namespace BrameVel.WinFormGui.Forms
{
    public class GetUrlListException : Exception
    {
        public GetUrlListException(Exception innerException) : base("Exception getting url list", innerException)
        {
        }
    }
}
