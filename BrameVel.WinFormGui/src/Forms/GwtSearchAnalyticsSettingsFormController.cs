/*
 * Controller for the search analytics settings dialog, created by the form with the form passed in
 * as its view.
 */
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
	public class GwtSearchAnalyticsSettingsFormController
	{
		IGwtSearchAnalyticsSettingsFormView view;

		public GwtSearchAnalyticsSettingsFormController(IGwtSearchAnalyticsSettingsFormView view)
		{
		}
	}; // end of class
}
