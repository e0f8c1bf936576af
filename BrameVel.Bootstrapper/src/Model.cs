using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Collections.Generic;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.Bootstrapper
{
  /// <summary>
  /// The state the bootstrapper application shares with its views: the engine and its command,
  /// the planned action, the user's choices and the result the engine quits with. The install and
  /// layout folders live in the engine's variables, so the engine's own FormatString sees them.
  /// </summary>
  public class Model
  {
    private const string InstallFolderVariable = "InstallFolder";
    private const string LayoutDirectoryVariable = "WixBundleLayoutDirectory";
    private const string BundleVersionVariable = "WixBundleVersion";

    public Model(BootstrapperApplication bootstrapper)
    {
      this.Bootstrapper = bootstrapper;
      this.Telemetry = new List<KeyValuePair<string, string>>();
    }

    public BootstrapperApplication Bootstrapper { get; private set; }

    public Engine Engine { get { return this.Bootstrapper.Engine; } }

    public Command Command { get { return this.Bootstrapper.Command; } }

    public LaunchAction PlannedAction { get; set; }

    /// <summary>
    /// The exit code handed to Engine.Quit; an Error value or a Windows error code.
    /// </summary>
    public int Result { get; set; }

    public bool CreateDesktopShortcut { get; set; }

    public string InstallDirectory
    {
      get { return this.GetStringVariable(InstallFolderVariable); }
      set { this.Engine.StringVariables[InstallFolderVariable] = value; }
    }

    public string LayoutDirectory
    {
      get { return this.GetStringVariable(LayoutDirectoryVariable); }
      set { this.Engine.StringVariables[LayoutDirectoryVariable] = value; }
    }

    /// <summary>
    /// Key and value pairs sent with the setup telemetry.
    /// </summary>
    public List<KeyValuePair<string, string>> Telemetry { get; private set; }

    /// <summary>
    /// This machine's signature, the same the main program sends.
    /// </summary>
    public string HWSignature { get { return HWHelper.GetHWSignature(); } }

    public Version Version { get { return this.Engine.VersionVariables[BundleVersionVariable]; } }

    private string GetStringVariable(string name)
    {
      // An unset variable reads as null rather than failing.
      return this.Engine.StringVariables.Contains(name) ? this.Engine.StringVariables[name] : null;
    }
  }

  /// <summary>
  /// Represents the possible states of the detection phase.
  /// </summary>
  public enum DetectionState
  {
    /// <summary>
    /// The bundle is not installed on the machine.
    /// </summary>
    Absent,

    /// <summary>
    /// The bundle is (partially) installed on the machine.
    /// </summary>
    Present,

    /// <summary>
    /// A newer version of the bundle is installed on the machine.
    /// </summary>
    Newer,
  }

  /// <summary>
  /// Represents the possible states of the update detection phase.
  /// </summary>
  public enum UpdateState
  {
    /// <summary>
    /// Unknown state.
    /// </summary>
    Unknown,

    /// <summary>
    /// Initializing update detection.
    /// </summary>
    Initializing,

    /// <summary>
    /// Detecting if any updates are available.
    /// </summary>
    Checking,

    /// <summary>
    /// The installed version is current.
    /// </summary>
    Current,

    /// <summary>
    /// An update is available.
    /// </summary>
    Available,

    /// <summary>
    /// Update detection failed.
    /// </summary>
    Failed,
  }

  /// <summary>
  /// Represents the possible installation states.
  /// </summary>
  public enum InstallationState
  {
    /// <summary>
    /// Listed in the order a run normally goes through. Failed can end any step.
    /// </summary>
    Initializing,
    Detecting,
    Waiting,
    Planning,
    Applying,
    Applied,
    Failed
  }

  /// <summary>
  /// These values are Windows error codes. 1223 is the code Windows uses for an operation the user
  /// cancelled.
  /// </summary>
  public enum Error
  {
    None = 0,
    UserCanceled = 1223
  }
}
