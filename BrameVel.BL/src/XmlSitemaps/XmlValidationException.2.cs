/*
 * Exception that carries only a message, handed unchanged to the base Exception.
 */
using System;
using System.Xml.Schema;

namespace BrameVel.BL.XmlSitemaps
{
    [Serializable]
    public class XmlValidationException : Exception
    {
        public XmlValidationException(string message) : base(message)
        {
        }
    }
}
