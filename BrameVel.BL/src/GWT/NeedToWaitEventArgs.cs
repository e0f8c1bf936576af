/*
 * Event data carrying a number of seconds, set at construction and read-only afterwards.
 */
using System;

namespace BrameVel.BL.GWT
{
	public class NeedToWaitEventArgs : EventArgs
	{
		private int seconds;
		public NeedToWaitEventArgs(int seconds)
		{
			this.seconds = seconds;
		}
		public int Seconds
		{
			get { return seconds; }
		}
	}
}
