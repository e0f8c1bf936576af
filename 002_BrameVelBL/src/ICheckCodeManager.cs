namespace BrameVel.BL
{
    /// <summary>
    /// Alert severity, ordered from most to least serious.
    /// </summary>
    public enum EnumAlertLevel
    {
        Error,
        Warning,
        Info
    }

    /// <summary>
    /// Exposes the fields used to derive a check code, and the code itself.
    /// </summary>
    public interface ICheckCodeManager
    {
        string[] FieldsToCreateCheckCode { get; }
        string CheckCode { get; }
    }
}
