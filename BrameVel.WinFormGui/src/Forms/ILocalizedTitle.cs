namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// When implementing, call it from the inspector, and update it on 
    /// LocalizedPropertyChanged
    /// </summary>
    public interface ILocalizedTitle
    {
        /// <summary>
        ///  LocalizedTitle is implemented must properly return the localized value of 
        ///  the panel caption. 
        /// </summary>
        string LocalizedTitle { get; }
    }
}
