/*
 * Exception that carries only a message and can be serialized.
 */
using System;

namespace BrameVel.BL.XmlSitemaps
{
    [Serializable]
    public class XmlValidationException : Exception
    {
        public XmlValidationException(string message)
            : base(message)
        {
        }
    }
}
