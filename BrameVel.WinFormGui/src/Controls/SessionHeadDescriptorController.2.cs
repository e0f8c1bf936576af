/*
 * Forwards a session's start URL and name to its view and turns a crawl completion reason into
 * localized display text from the resource strings. The view and a shortened full date-time format
 * are fixed at construction. The reason lookup is static, so callers need no controller instance
 * to use it.
 */
using System.Globalization;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls {
	public class SessionHeadDescriptorController {
		private ISessionHeadDescriptorView view;
		private DateTimeFormatInfo dtfi;

		public SessionHeadDescriptorController(ISessionHeadDescriptorView view) {
			this.view = view;
			dtfi = FormatHelper.GetShortenedFullDateTimeFormatInfo();
		}

		public void SetStartURL(string startURL) {
			view.SetStartURL(startURL);
		}
		public void SetSessionName(string sessionName) {
			view.SetSessionName(sessionName);
		}

		/// <summary>
		/// Each listed reason maps to its own resource string. Any other value falls to the default
		/// branch instead of throwing.
		/// </summary>
		public static string GetTextualCompletionReason(CompletionReason reason) {
			switch(reason) {
				case CompletionReason.BlockedByRobotsTxt: return Strings.CompletionReasonBlockedByRobotsTxt;
				case CompletionReason.MaximumPagesLimitReached: return Strings.CompletionReasonMaximumPagesLimitReached;
				case CompletionReason.MaximumTimeLimitReached: return Strings.CompletionReasonMaximumTimeLimitReached;
				case CompletionReason.NotYetCompleted: return Strings.CompletionReasonNotYetCompleted;
				case CompletionReason.QueueCompleted: return Strings.CompletionReasonQueueCompleted;
				case CompletionReason.RepeatedServerError: return Strings.CompletionReasonRepeatedServerError;
				case CompletionReason.StoppedByUser: return Strings.CompletionReasonStoppedByUser;
				case CompletionReason.UnexpectedException: return Strings.CompletionReasonUnexpectedException;
				case CompletionReason.InsufficientMemoryDetected: return Strings.CompletionReasonInsufficientMemoryDetected;
				case CompletionReason.UnexpectedRobotsTxtStatusCode: return Strings.CompletionReasonUnexpectedRobotsTxtStatusCode;
				case CompletionReason.UnexpectedRobotsTxtDownloadError: return Strings.CompletionReasonUnexpectedRobotsTxtDownloadError;
				case CompletionReason.Unknown: return Strings.CompletionReasonUnknown;
				// For a member not listed above this gives its name. For a value with no member,
				// such as a cast integer, it gives the number as text.
				default: return reason.ToString();
			}
		}

	}
}
