/*
 * Defines three alert levels plus alias names that share their values, and a contract exposing a
 * check code and the field names used to build it.
 */
namespace BrameVel.BL
{
    public enum EnumAlertLevel
    {
        Error,
        Warning,
        Info,

        /* other names callers use for the values above */

        Critical = Error,
        /// <summary>
        /// Aliases compare equal to their base level, and ToString on a shared value may return any
        /// of its names.
        /// </summary>
        FIRST = Error,
        Alert = Error,
        Medium = Warning,
        Orange = Warning,
        THIRD = Info,
        Kudos = Info,
        OK = Info,
        NoInfo = Info
    }

    public interface ICheckCodeManager
    {
        string[] FieldsToCreateCheckCode { get; }
        string CheckCode { get; }
    }
}
