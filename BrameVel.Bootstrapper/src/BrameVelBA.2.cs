/*
 * Runs the WiX bootstrapper application that drives the installer: it detects what is installed,
 * shows a window unless the display mode is silent, and pumps a WPF dispatcher until the UI shuts
 * it down. The static Model, View and Dispatcher are shared with the views, which call Plan or
 * PlanLayout to start the engine's planning. Setup choices are read from SetupState before
 * detection and saved again when apply begins. Once the dispatcher returns, it can start the
 * installed program, posts telemetry, with zipped logs when a failed install asks for them, and
 * quits with Model.Result.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Threading;
using System.IO;
using BrameVel.Bootstrapper.VSSService;
using System.Windows.Forms;
using Ionic.Zip;

namespace BrameVel.Bootstrapper
{
  using System.Windows;

  public class BrameVelBA : BootstrapperApplication
  {
    private const string TelemetryUrl = "http://telemetry.example/AppService.asmx";
    private const string BrameVelStudioSetupLogZipFileName = "BrameVelStudioSetupLog.zip";
    private const string WixBundleLogPropertyName = "WixBundleLog";

    /// <summary>
    /// Holds the choices persisted between runs; LoadSetupState guarantees it is non-null, so the
    /// ApplyBegin handler can write to it without checking.
    /// </summary>
    private SetupState setupState;
    private RootViewModel rootViewModel;

    public BrameVelBA()
        : base()
    {
      // Registers this assembly's localized strings under the "LocResources" key so shared
      // resource lookups can find them.
      ResourceManagerService.TheInstance.RegisterManager("LocResources", BrameVel.Bootstrapper.Properties.Resources.ResourceManager);
    }

    /// <summary>
    /// Gets the singleton instance of the model.
    /// </summary>
    public static Model Model { get; private set; }

    /// <summary>
    /// Gets the window any UI interactions should be dispatched to.
    /// </summary>
    public static Window View { get; private set; }

    /// <summary>
    /// Gets the dispatcher to invoke UI interactions on.
    /// </summary>
    public static Dispatcher Dispatcher { get; private set; }

    /// <summary>
    /// Records the action before planning so GetSetupOperation can later report which operation
    /// ran.
    /// </summary>
    public static void Plan(LaunchAction action)
    {
        Model.PlannedAction = action;
        Model.Engine.Plan(Model.PlannedAction);
    }

    public static void PlanLayout()
    {
        var command = Model.Command;
        if (string.IsNullOrEmpty(command.LayoutDirectory))
        {
            // Without a layout folder on the command line, the current directory is the default
            // and the folder dialog's starting point.
            Model.LayoutDirectory = Directory.GetCurrentDirectory();

            if (Model.Command.Display == Display.Full)
            {
                // Dispatcher.Invoke runs the dialog on the UI thread and waits for it, so it needs
                // Run to have set Dispatcher first.
                Dispatcher.Invoke((System.Action)(() =>
                {
                    FolderBrowserDialog FolderBrowserDialog = new FolderBrowserDialog();
                    FolderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                    FolderBrowserDialog.SelectedPath = Model.LayoutDirectory;

                    DialogResult DialogResult = FolderBrowserDialog.ShowDialog();

                    if (DialogResult.OK == DialogResult)
                    {
                        Model.LayoutDirectory = FolderBrowserDialog.SelectedPath;
                        Plan(Model.Command.Action);
                    }
                    else
                    {
                        // Cancelling the folder choice plans nothing and closes the window
                        // instead.
                        View.Close();
                    }
                }));
            }
            else
            {
                Plan(Model.Command.Action);
            }
        }
        else
        {
            Model.LayoutDirectory = Model.Command.LayoutDirectory;
            Plan(Model.Command.Action);
        }
    }

    /// <summary>
    /// Main entry point for a BootstrapperApplication.
    /// </summary>
    protected override void Run()
    {
        Engine.Log(LogLevel.Verbose, "Running the BrameVel Studio Bootstrapper Application.");
        // Model must exist before LoadSetupState, which writes the saved choices into it.
        Model = new Model(this);

        Engine.Log(LogLevel.Verbose, "Loading setup state...");
        LoadSetupState();

        Dispatcher = Dispatcher.CurrentDispatcher;
        rootViewModel = new RootViewModel();
        
        Model.Bootstrapper.DetectBegin += (sender, e) =>
        {
          Dispatcher.BeginInvoke((Action)(() =>
          {
            // Before detection, Close is shown for a fresh install and Finish is shown when the
            // bundle is installed or the view model reports a downgrade; the two flags are always
            // opposite.
            rootViewModel.InstallationViewModel.CloseButtonVisible = !e.Installed && !rootViewModel.InstallationViewModel.Downgrade;
            rootViewModel.InstallationViewModel.FinishButtonVisible = e.Installed || rootViewModel.InstallationViewModel.Downgrade;
          }));
        };

        Model.Bootstrapper.ApplyBegin += (sender, e) =>
        {
          // Copies the user's final choices into the saved state just before the engine changes
          // the machine.
          setupState.CreateDesktopShortcut = Model.CreateDesktopShortcut;
          setupState.InstallationPath = Model.InstallDirectory;

          Engine.Log(LogLevel.Verbose, "Saving setup state...");
          try
          {
            setupState.Save();
          }
          catch (Exception ex)
          {
            // A failed save is only logged, so the installation still proceeds.
            Engine.Log(LogLevel.Verbose, "Error saving setup state: " + ex.ToString());
          }
        };

        Engine.Detect();

        // Quiet and None display modes create no window.
        if (Model.Command.Display == Display.Passive || Model.Command.Display == Display.Full)
        {
          Engine.Log(LogLevel.Verbose, "Creating a UI.");
          View = new NewRootView(rootViewModel);
          View.Show();
        }

        // Blocks here until the dispatcher is shut down; everything below runs after the UI has
        // finished.
        Dispatcher.Run();

        if (rootViewModel.InstallationViewModel.StartApplicationVisible && rootViewModel.InstallationViewModel.StartApplication)
        {
          StartApplication(rootViewModel.InstallationViewModel.CurrentLanguage);
        }

        PostTelemetry(rootViewModel.InstallationViewModel.InstallationFailed && rootViewModel.InstallationViewModel.SendLogForFailedInstallation);

        Engine.Quit(Model.Result);
    }

    private void LoadSetupState()
    {
      try
      {
        setupState = SetupState.Read();
        Model.CreateDesktopShortcut = setupState.CreateDesktopShortcut;
        
        // A blank or whitespace-only saved path is ignored, so the engine's default InstallFolder
        // stays.
        if (setupState.InstallationPath != null && setupState.InstallationPath.Trim().Length > 0)
        {
          Model.InstallDirectory = setupState.InstallationPath;
        }
      }
      catch (Exception ex)
      {
        Engine.Log(LogLevel.Verbose, "Error reading setup state: " + ex.ToString());
        // Any read failure falls back to default settings instead of stopping setup.
        setupState = new SetupState();
      }
    }
    
    private void StartApplication(SupportedLanguage supportedLanguage)
    {
      // Starts the installed application
      ProcessStartInfo startInfo = new ProcessStartInfo();
      // The engine expands its InstallFolder variable, so the path matches the folder just
      // installed to.
      startInfo.WorkingDirectory = Engine.FormatString("[InstallFolder]");
      startInfo.FileName = Path.Combine(startInfo.WorkingDirectory, "BrameVel.exe");

      if (supportedLanguage != null && supportedLanguage.CultureName != null && supportedLanguage.CultureName.Trim().Length > 0)
      {
        // A language with culture name "de-DE" launches the program with the arguments
        // "/CultureName de-DE".
        startInfo.Arguments = "/CultureName " + supportedLanguage.CultureName;
      }

      try
      {
        // A launch failure is ignored so setup still reaches telemetry and Quit.
        Process.Start(startInfo);
      }
      catch
      {
      }
    }

    private void PostTelemetry(bool alsoSendLogFiles)
    {
      List<string> telemetryData = new List<string>();

      foreach (KeyValuePair<string, string> item in Model.Telemetry)
      {
        // Each pair becomes one "key=value" string; a key "Lang" with value "en" gives "Lang=en".
        telemetryData.Add(string.Format(CultureInfo.InvariantCulture, "{0}={1}", item.Key, item.Value));
      }

      try
      {
        SetupTelemetryInfo info = new SetupTelemetryInfo();
        info.HWSignature = Model.HWSignature;
        info.ProductVersion = Model.Version.ToString();
        info.SetupOperation = GetSetupOperation(Model.PlannedAction);
        // The exit code is sent as lowercase hex; UserCanceled, 1223, becomes "4c7".
        info.Result = Model.Result.ToString("x", CultureInfo.InvariantCulture);
        info.TelemetryData = telemetryData.ToArray();

        if (alsoSendLogFiles)
        {
          try
          {
            // A failure building the log archive only drops the logs; the telemetry itself is
            // still sent.
            info.LogFilesZip = GetLogFilesZip();
          }
          catch
          {
            // ignore exception
          }
        }

        AppService appService = new AppService();
        appService.Url = TelemetryUrl;
        appService.SendSetupTelemetry(info);
      }
      catch (Exception)
      {
      }
    }

    private byte[] GetLogFilesZip()
    {
      if (!Engine.StringVariables.Contains(WixBundleLogPropertyName))
      {
        // Without a bundle log variable there is nothing to collect, so an empty archive is sent.
        return new byte[0];
      }

      string bundleLogPath = Engine.StringVariables[WixBundleLogPropertyName];
      string logFolder = Path.GetDirectoryName(bundleLogPath);

      // The archive is written beside the bundle log; File.Create overwrites any archive left by
      // an earlier run.
      string zipFilePath = Path.Combine(logFolder, BrameVelStudioSetupLogZipFileName);

      using (FileStream destinationZipFilePathFileStream = File.Create(zipFilePath))
      {
        using (ZipFile zip = new ZipFile())
        {
          // Picks every file starting with the bundle log's name, so a bundle log "Setup_01.log"
          // also brings in package logs such as "Setup_01_000_Core.log".
          FileInfo[] logFiles = new DirectoryInfo(logFolder).GetFiles(Path.GetFileNameWithoutExtension(bundleLogPath) + "*");
          
          foreach (FileInfo logFile in logFiles)
          {
            // The empty directory name stores each file at the archive's root rather than under
            // its full path.
            zip.AddFile(logFile.FullName, string.Empty);
          }

          zip.Save(destinationZipFilePathFileStream);
        }
      }

      byte[] bytes = new byte[0];
      {
        BinaryReader reader = new BinaryReader(File.OpenRead(zipFilePath));
        try
        {
          // Reads the whole saved archive back into memory for the web service call.
          bytes = new byte[reader.BaseStream.Length];
          reader.Read(bytes, 0, bytes.Length);
        }
        finally
        {
          if (reader != null)
          {
            ((IDisposable)reader).Dispose();
          }
        }

        return bytes;
      }
    }

    private SetupOperation GetSetupOperation(LaunchAction launchAction)
    {
      switch (launchAction)
      {
        case LaunchAction.Install:
          {
            // An install is reported as an update when the view model flags an upgrade; with no
            // view model it stays an install.
            if (rootViewModel == null || !rootViewModel.InstallationViewModel.Upgrade)
            {
              return SetupOperation.Install;
            }

            return SetupOperation.Update;
          }
        case LaunchAction.Repair:
          {
            return SetupOperation.Repair;
          }
        case LaunchAction.Modify:
          {
            return SetupOperation.Modify;
          }
        case LaunchAction.Uninstall:
          {
            return SetupOperation.Uninstall;
          }
        case LaunchAction.UpdateReplace:
        case LaunchAction.UpdateReplaceEmbedded:
          {
            return SetupOperation.Update;
          }
        // Actions with no matching operation, such as Layout, are reported as Unknown.
        default:
          {
            return SetupOperation.Unknown;
          }
      }
    }
  }
}
