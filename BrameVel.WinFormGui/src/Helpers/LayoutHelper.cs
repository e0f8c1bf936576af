/*
 * Suspends a set of layout managers for the lifetime of a using block: the constructor suspends
 * each one in the given order and Dispose resumes them in that same order.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Helpers
{
  /// <summary>
  /// Suspends the layout of a bunch of controls until disposed.
  /// </summary>
  class LayoutHelper : IDisposable
  {
    List<ILayoutManager> layoutManagers = new List<ILayoutManager>();
    /// <summary>
    /// Suspends the layout of a bunch of controls until disposed.
    /// </summary>
    /// <param name="layoutManagers"></param>
    public LayoutHelper(params ILayoutManager[] layoutManagers)
    {
      // Called with no arguments, the list stays empty and neither suspending nor resuming does
      // anything.
      this.layoutManagers.AddRange(layoutManagers);
      foreach (ILayoutManager manager in this.layoutManagers)
      {
        manager.SuspendLayout();
      }
    }

    public void Dispose()
    {
      foreach (ILayoutManager manager in this.layoutManagers)
      {
        manager.ResumeLayout();
      }
    }
  }
}
