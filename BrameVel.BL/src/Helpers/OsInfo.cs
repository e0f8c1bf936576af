/*
 * Gathers operating system details once, in the static constructor, and serves them through
 * read-only properties; separately it checks, lazily and once, whether Magick.NET can load. On
 * macOS the details come from the uname and sw_vers tools, run through ReadProcessOutput. Outside
 * Unix they come from Environment.OSVersion.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace BrameVel.Spider.Helper
{
    public static partial class OSInfo
    {
        /// <summary>
        /// Set only by the static constructor; on a Unix system whose uname output lacks "Darwin",
        /// all four stay null.
        /// </summary>
        private static readonly string osDescription;
        private static readonly string osPlatform;
        private static readonly string osVersion;
        private static readonly string osServicePack;

        public static string OSDescription
        {
            get { return osDescription; }
        }

        public static string OSPlatform
        {
            get { return osPlatform; }
        }

        public static string OSVersion
        {
            get { return osVersion; }
        }

        public static string OSServicePack
        {
            get { return osServicePack; }
        }

        /// <summary>
        /// True when Magick.NET (the image library that writes WebP) runs in this process: a first
        /// image is made, which needs its native library as well; checked once, on first use.
        /// </summary>
        public static bool CanRunMagick
        {
            get { return canRunMagick.Value; }
        }

        /// <summary>
        /// Lazy runs the probe at most once and caches the answer. Any exception turns into false;
        /// a Type.GetType miss returns null, so the next use of magickImage throws and also ends as
        /// false.
        /// </summary>
        private static readonly Lazy<bool> canRunMagick = new Lazy<bool>(() =>
        {
            try
            {
                Type magickImage = Type.GetType("ImageMagick.MagickImage, Magick.NET-Q8-AnyCPU");
                // Magick.NET's Linux library holds a GLib of its own, and Mono has already put
                // libgdiplus's GLib in the global scope: opened first with RTLD_LAZY | RTLD_DEEPBIND,
                // the library binds to its own GLib (bound to the other, GLib aborts the process).
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    dlopen(Path.Combine(Path.GetDirectoryName(magickImage.Assembly.Location), "libMagick.Native-Q8-" + (RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "x64") + ".dll.so"), 0x1 | 0x8);
                // The image is disposed at once; only its successful construction matters.
                using ((IDisposable)Activator.CreateInstance(magickImage))
                    return true;
            }
            catch
            {
                return false;
            }
        });

        /// <summary>
        /// Called only on the Unix path, so libdl is never loaded on other platforms.
        /// </summary>
        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int flags);

        static OSInfo()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix ||
                Environment.OSVersion.Platform == PlatformID.MacOSX)
            {
                // A failed run gives an empty string, which fails the Darwin test below.
                string result = ReadProcessOutput("uname");

                if (result.Contains("Darwin"))
                {
                    osPlatform = ReadProcessOutput("sw_vers", "-productName");
                    osVersion = ReadProcessOutput("sw_vers", "-productVersion");
                    osServicePack = string.Empty;
                    osDescription = string.Format("{0} {1}", osPlatform, osVersion);
                }
            }
            else
            {
                osDescription = Environment.OSVersion.VersionString;
                osPlatform = Environment.OSVersion.Platform.ToString();
                osVersion = Environment.OSVersion.Version.ToString();
                osServicePack = Environment.OSVersion.ServicePack;
            }
        }

        /// <summary>
        /// Runs a program directly, not through the shell, and returns its trimmed standard output.
        /// Any failure, such as the program not existing, yields an empty string. Example: uname
        /// printing "Darwin\n" gives "Darwin".
        /// </summary>
        private static string ReadProcessOutput(string name, string args = null)
        {
            try
            {
                using (var p = new Process())
                {

                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                if (!String.IsNullOrEmpty(args))
                {
                    p.StartInfo.Arguments = " " + args;
                }

                p.StartInfo.FileName = name;
                p.Start();

                // Reading all output before WaitForExit keeps the child from blocking on a full
                // pipe while this process waits for it to end.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();

                if (output == null)
                    output = "";

                output = output.Trim();
                return output;
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
