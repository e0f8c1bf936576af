/*
 * Drives a SplitProgress view: it sets the bar's maximum to 1000 at construction, forwards
 * percentage and value updates, and runs a countdown message. ShowCourtesyMessage stores a format
 * string and an expiry time. A one-second System.Timers.Timer then rewrites the label with the
 * remaining time, and when that runs out it stops and hides the label. No SynchronizingObject is
 * set, so Elapsed runs on a thread-pool thread and the view setters it calls are reached off the
 * UI thread.
 */
using System;
using System.Linq;
using System.Text;
using System.Timers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls {
	public class SplitProgressController {
		public enum ProgressStyle { Blocks, Marquee }

		private ISplitProgressView view;

		public bool ShowDecimalValues {
			get { return pbLoad.ShowDecimalValues; }
			set { pbLoad.ShowDecimalValues = value; }
		}

		public string ActionText {
			get { return pbLoad.ActionText; }
			set { pbLoad.ActionText = value; }
		}

		public SplitProgressController(ISplitProgressView view) {
			// A tab with no progress display passes null; a SplitProgress that is never shown then
			// takes the calls.
			this.view = view ?? new SplitProgress();
			pbLoad = this.view.GetTextProgerssBarView().Controller;

			//initialization:
			this.SetMaximum(1000);

			timer = new Timer(1000);
			timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
		}

		~SplitProgressController() {
			if (timer.Enabled)
				timer.Stop();
			timer.Elapsed -= new ElapsedEventHandler(Timer_Elapsed);
			timer.Dispose();
		}

		#region Courtesy Show Message
		private TextProgressBarController pbLoad;
		private Timer timer;
		private DateTime messageExpireTime;
		private string message;

		public void ShowMessage(string message) {
			timer.Stop();
			SetMessage(message);
			view.ShowMessage = true;
		}

		/// <summary>
		/// Shows a message for 'courtesy' or 'curiosity' to the user.
		/// </summary>
		public void ShowCourtesyMessage(string message, int expireInSec) {
			// The message is used as a format string whose {0} receives the remaining time. With
			// expireInSec 0 the label shows 0 seconds, and the first tick, one second later, hides
			// it.
			this.message = message;
			this.messageExpireTime = DateTime.Now.AddSeconds(expireInSec);
			SetMessage(new TimeSpan(0, 0, expireInSec));
			view.ShowMessage = true;

			timer.Start();
		}
		
		void Timer_Elapsed(object sender, ElapsedEventArgs e) {
			TimeSpan left = messageExpireTime - DateTime.Now;
			if (left.TotalSeconds < 0) {
				timer.Stop();
				view.ShowMessage = false;
			} else {
				try {
					SetMessage(left);
				} catch (Exception) { }
			}
		}

		private void SetMessage(string message) {
			view.Message = message;
		}

		/// <summary>
		/// Only non-zero parts are shown, separated by spaces, and seconds are kept when everything
		/// else is zero. So 3725 s gives hours 1, minutes 2, seconds 5; 3600 s gives only the hours
		/// part; and 0 s gives 0 seconds. Components are truncated, so 9.9 s left shows 9.
		/// </summary>
		private void SetMessage(TimeSpan left) {
			int sec = left.Seconds;
			int min = left.Minutes;
			int hour = left.Hours;
			int days = left.Days;
			var sb = new StringBuilder();
			if (days > 0)
				sb.Append(String.Format("{0}{1}", days, Strings.ProgressBarNeedToWaitDays));
			if (hour > 0) {
				if (sb.Length > 0)
					sb.Append(" ");
				sb.Append(String.Format("{0}{1}", hour, Strings.ProgressBarNeedToWaitHours));
			}
			if (min > 0) {
				if (sb.Length > 0)
					sb.Append(" ");
				sb.Append(String.Format("{0}{1}", min, Strings.ProgressBarNeedToWaitMinutes));
			}
			if (sec > 0 || sb.Length == 0) {
				if (sb.Length > 0)
					sb.Append(" ");
				sb.Append(String.Format("{0}{1}", sec, Strings.ProgressBarNeedToWaitSeconds));
			}

			view.Message = String.Format(message, sb.ToString());
		}
		#endregion

		#region Percentage and Value
		public double Percentage {
			get { return view.Percentage; }
			set {
				view.Percentage = value;
			}
		}
        
		public void SetValue(int current) {
			view.SetValue(current);
		}

		/// <summary>
		/// Cached so GetMaximum needn't query the view. The constructor replaces this default of
		/// 100 with 1000.
		/// </summary>
		private int maximum = 100;
		public void SetMaximum(int total) {
			maximum = total;
			view.SetMaximum(total);
		}

		public int GetMaximum() {
			return maximum;
		}
		#endregion

		//operations:
		public void Hide() {
			view.Hide();
		}

		public bool IsFormDisposed {
			get { return view.IsFormDisposed; }
		}
	}
}
