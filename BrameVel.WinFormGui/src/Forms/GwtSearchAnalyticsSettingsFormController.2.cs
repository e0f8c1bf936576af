/*
 * Declares a controller type for the search analytics settings form.
 */
namespace BrameVel.WinFormGui.Forms
{
    public class GwtSearchAnalyticsSettingsFormController
    {
        IGwtSearchAnalyticsSettingsFormView view;

        public GwtSearchAnalyticsSettingsFormController(IGwtSearchAnalyticsSettingsFormView view)
        {

        }
    }

}
