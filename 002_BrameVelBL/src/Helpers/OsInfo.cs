using System;
using System.Diagnostics;

namespace BrameVel.Spider.Helper
{
    /// <summary>
    /// Static snapshot of the host OS, computed once by the static constructor and never refreshed.
    /// </summary>
    public static partial class OSInfo
    {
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

        private static readonly Lazy<bool> canRunMagick = new Lazy<bool>(() =>
        {
            try
            {
                using ((IDisposable)Activator.CreateInstance(Type.GetType("ImageMagick.MagickImage, Magick.NET-Q8-AnyCPU")))
                    return true;
            }
            catch
            {
                return false;
            }
        });

        /// <summary>
        /// On Unix or macOS the fields are filled only when uname reports Darwin; on any other Unix
        /// all four stay null, so callers must allow for null.
        /// </summary>
        static OSInfo()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix ||
                Environment.OSVersion.Platform == PlatformID.MacOSX)
            {
                string result = ReadProcessOutput("uname");

                // Mono can report a Mac as Unix, so uname output is checked rather than trusting
                // the platform value.
                if (result.Contains("Darwin"))
                {
                    osPlatform = ReadProcessOutput("sw_vers", "-productName");
                    osVersion = ReadProcessOutput("sw_vers", "-productVersion");
                    osServicePack = string.Empty;
                    // Built from the two sw_vers answers, so a failed query leaves a blank part in
                    // the description.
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
        /// Runs a program and returns its trimmed standard output; any failure to start or read
        /// gives an empty string, never an exception.
        /// </summary>
        private static string ReadProcessOutput(string name, string args = null)
        {
            try
            {
                var p = new Process();

                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                if (!String.IsNullOrEmpty(args))
                {
                    p.StartInfo.Arguments = " " + args;
                }

                p.StartInfo.FileName = name;
                p.Start();

                // Reading to the end before WaitForExit stops the child from blocking on a full
                // output pipe.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();

                if (output == null)
                    output = "";

                output = output.Trim();
                return output;
            }
            catch
            {
                return "";
            }
        }
    }
}
