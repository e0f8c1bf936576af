/*
 * Holds the user's setup choices, the desktop shortcut flag and the install path, and stores them
 * as XML through the State base class's SaveToXml and GetFromXml. Save and Read both resolve the
 * same file under the common application-data folder. On first use, Read writes a file with the
 * default values, so later reads load from disk.
 */
using System;
using System.IO;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.Bootstrapper
{
    public class SetupState : State
    {
        private const string ProducerDir = "Brightvale";
        private const string ApplicationDir = "BrameVel";

        public bool CreateDesktopShortcut
        {
            get;
            set;
        }

        public string InstallationPath
        {
            get;
            set;
        }

        public SetupState()
        {
            // Defaults used when no file exists yet: a desktop shortcut is created and no install
            // path is chosen.
            CreateDesktopShortcut = true;
            InstallationPath = string.Empty;
        }

        public void Save()
        {
            string filePath = GetFilePath();
            SaveToXml(filePath);
        }

        public static SetupState Read()
        {
            string filePath = GetFilePath();
            
            SetupState setupState;
            if (File.Exists(filePath))
            {
                // The result of GetFromXml is cast to SetupState, so the stored XML must
                // deserialize to that type.
                setupState = (SetupState)GetFromXml(filePath, typeof(SetupState));
            }
            else
            {
                setupState = new SetupState();
                // The defaults are written at once, so the file exists after the first Read even
                // if Save is never called.
                setupState.SaveToXml(filePath);
            }

            return setupState;
        }

        public static string GetFilePath()
        {
            var producerPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProducerDir);
            var BrameVelPath = Path.Combine(producerPath, ApplicationDir);
            // CreateDirectory makes both folder levels when they are missing and does nothing when
            // they exist, so every caller of this method can write the file straight away.
            Directory.CreateDirectory(BrameVelPath);
            return Path.Combine(BrameVelPath, @"BrameVel.SetupState.xml");
        }
    }
}
