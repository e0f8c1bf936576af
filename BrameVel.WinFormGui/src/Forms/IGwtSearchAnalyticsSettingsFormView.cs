/*
 * Defines the view for the search analytics settings form: it holds the service and the preferred
 * site property, exposes the criteria and accepts the latest criteria.
 */
using BrameVel.BL.GWT;

namespace BrameVel.WinFormGui.Forms
{
    public interface IGwtSearchAnalyticsSettingsFormView
    {
        WebmasterToolsService GscService { get; set; }
        string PreferredSiteProperty { get; set; }

        SearchAnalyticsCriteria Criteria { get; }
        void SetLatesCriteria(SearchAnalyticsCriteria latestCriteria);
    }
}
