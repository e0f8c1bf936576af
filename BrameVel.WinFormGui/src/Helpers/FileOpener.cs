/*
 * Opens a file or other path through the shell and swallows any failure.
 */
using System;
using System.Diagnostics;

namespace BrameVel.WinFormGui.Helpers
{
  public static class FileOpener
  {
    public static void Start(string path, IntPtr owner)
    {
      ProcessStartInfo startInfo = new ProcessStartInfo(path);
      // With the shell used to start the path, failures show a Windows error dialog owned by the
      // given window handle instead of leaving the user without feedback.
      startInfo.ErrorDialog = true;
      startInfo.ErrorDialogParentHandle = owner;
      try
      {
        Process.Start(startInfo);
      }
      catch (Exception)
      {
      }
    }
  }
}
