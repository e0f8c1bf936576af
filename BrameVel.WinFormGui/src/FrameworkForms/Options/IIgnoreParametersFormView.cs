/*
 * Keeps three separate descriptor lists, for URL tags, session IDs and user parameters. A
 * controller adds to each list and calls BindData, then later walks each list from index 0 to its
 * count to read it back.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IIgnoreParametersFormView
    {
        void AddUrlTag(IgnoreParametersFormController.UrlParameterDescriptor urlTag);
        int CountUrlTags();
        IgnoreParametersFormController.UrlParameterDescriptor GetUrlTag(int index);
        void AddSessionID(IgnoreParametersFormController.UrlParameterDescriptor sessionID);
        int CountSessionIDs();
        IgnoreParametersFormController.UrlParameterDescriptor GetSessionID(int index);
        void AddUserParameter(IgnoreParametersFormController.UrlParameterDescriptor userParameter);
        int CountUserParameters();
        IgnoreParametersFormController.UrlParameterDescriptor GetUserParameter(int index);
        void BindData();
    }
}
