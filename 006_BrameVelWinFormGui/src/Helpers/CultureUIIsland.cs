/*
 * Switches the current thread's UI culture for the object's lifetime, recording the previous
 * culture and restoring it on Dispose; meant for a using block on the same thread.
 */
using System;
using System.Globalization;
using System.Threading;

namespace BrameVel.WinFormGui.Helpers
{
	public class CultureUIIsland : IDisposable
	{
		CultureInfo prevCulture;

		public CultureUIIsland(CultureInfo islandCulture)
		{
			prevCulture = CultureInfo.CurrentUICulture;
			Thread.CurrentThread.CurrentUICulture = islandCulture;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool managed)
		{
			if (managed)
			{
				Thread.CurrentThread.CurrentUICulture = prevCulture;
			}
		}
	}
}
