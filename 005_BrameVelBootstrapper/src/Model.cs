using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace BrameVel.Bootstrapper
{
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
