/*
 * Stores the view passed to its constructor in a private field.
 */
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls {
	public class SessionVisualSummaryController {
		ISessionVisualSummaryView view;
		public SessionVisualSummaryController(ISessionVisualSummaryView view) {
			this.view = view;
		}
	}
}
