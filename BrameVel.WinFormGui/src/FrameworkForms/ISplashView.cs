namespace BrameVel.WinFormGui.FrameworkForms
{
    public interface ISplash
    {
        void SetVersionType(string versionType);
        void SetCopyright(string copyright);
        void SetFeedback(string feedback);
        void SetVersion(string version);
    }
}
