/*
 * Describes the machine the program runs on: a hardware signature that ties licence and service
 * requests to this computer (a SHA-256 of the machine id, machine name and system volume size),
 * and the platform facts the anonymous statistics report (bitness, .NET and browser versions).
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace BrameVel.WinFormGui.Helpers
{
    public static class HWHelper
    {
        /// <summary>
        /// The machine facts the signature is made of.
        /// </summary>
        public class HWSignatureElements
        {
            public string PlatformSerialNumber { get; set; }
            public string PlatformUUID { get; set; }
            public string SystemVolumeSerial { get; set; }
            public long SystemVolumeTotalSize { get; set; }
            public string MachineName { get; set; }
        }

        public static HWSignatureElements GetHWSignatureElements()
        {
            // Mono on Linux has no system folder: the temp folder's root stands in for it.
            string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            string systemRoot = Path.GetPathRoot(string.IsNullOrEmpty(systemFolder) ? Path.GetTempPath() : systemFolder);
            long totalSize = 0;
            try
            {
                totalSize = new DriveInfo(systemRoot).TotalSize;
            }
            catch (Exception)
            {
                // An unreadable volume leaves the size out of the signature.
            }
            return new HWSignatureElements
            {
                PlatformSerialNumber = ReadFirstLine("/sys/class/dmi/id/product_serial"),
                PlatformUUID = ReadMachineId(),
                SystemVolumeSerial = systemRoot,
                SystemVolumeTotalSize = totalSize,
                MachineName = Environment.MachineName
            };
        }

        public static string GetHWSignature()
        {
            return GetHWSignature(GetHWSignatureElements());
        }

        public static string GetHWSignature(HWSignatureElements elements)
        {
            string joined = string.Join("|", elements.PlatformSerialNumber, elements.PlatformUUID,
                elements.SystemVolumeSerial, elements.SystemVolumeTotalSize, elements.MachineName);
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(joined)));
            }
        }

        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }

        public static bool Is64BitProcess()
        {
            return Environment.Is64BitProcess;
        }

        /// <summary>
        /// The installed Internet Explorer version, or an empty string where there is none.
        /// </summary>
        public static string GetInstalledIEVersion()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer"))
                {
                    object version = key == null ? null : (key.GetValue("svcVersion") ?? key.GetValue("Version"));
                    return version == null ? string.Empty : version.ToString();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The framework the program was built for, as in ".NETFramework,Version=v4.8".
        /// </summary>
        public static string GetTargetFrameworkName()
        {
            var attribute = (TargetFrameworkAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(TargetFrameworkAttribute));
            return attribute != null ? attribute.FrameworkName : string.Empty;
        }

        /// <summary>
        /// The file version of the runtime's core library.
        /// </summary>
        public static string GetDotNetFileVersion()
        {
            var attribute = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(typeof(object).Assembly, typeof(AssemblyFileVersionAttribute));
            return attribute != null ? attribute.Version : Environment.Version.ToString();
        }

        private static string ReadMachineId()
        {
            string id = ReadFirstLine("/etc/machine-id");
            if (id.Length > 0)
                return id;
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                {
                    object guid = key == null ? null : key.GetValue("MachineGuid");
                    return guid == null ? string.Empty : guid.ToString();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static string ReadFirstLine(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
