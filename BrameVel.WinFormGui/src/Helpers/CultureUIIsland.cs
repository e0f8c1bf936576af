/*
 * Switches the current thread's UI culture for the life of a using block and restores the previous
 * one on Dispose.
 */
using System;
using System.Threading;
using System.Globalization;

namespace BrameVel.WinFormGui.Helpers
{
    public class CultureUIIsland : IDisposable
    {
        private CultureInfo prevCulture;

        public CultureUIIsland(CultureInfo islandCulture)
        {
            // Captured before switching, so Dispose restores exactly this culture.
            prevCulture = CultureInfo.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = islandCulture;
        }

        protected virtual void Dispose(bool managed)
        {
            if (managed)
            {
                // Restores on whichever thread calls Dispose, so disposal belongs on the thread
                // that created the island.
                Thread.CurrentThread.CurrentUICulture = prevCulture;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); // do not call unmanaged destructor
        }
    }
}
