/*
 * Tells whether ImageMagick (Magick.NET) can run here. Its .NET Framework build loads a native
 * Windows library, so it runs only on Windows NT; elsewhere (Mono on Linux or macOS) callers fall
 * back to the framework's own image codecs.
 */
using System;

namespace BrameVel.WinFormGui.Helpers
{
    public static partial class OSInfo
    {
        public static bool CanRunMagick
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }
    }
}
