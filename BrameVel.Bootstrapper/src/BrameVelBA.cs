/*
 * Runs the setup's front end. Run builds the shared static Model, restores the saved shortcut
 * choice and install path, hooks the detect, plan and apply events, and starts detection. It then
 * shows a window for passive or full display and pumps the WPF dispatcher until the UI shuts it
 * down, or, without a full display, until the chain has completed.
 * After that loop it may launch the installed program, posts telemetry, and only then quits the
 * engine with the model's result. The static Model, View and Dispatcher are shared with the UI and
 * stay null until Run sets them, so Plan and PlanLayout must not be called earlier.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using BrameVel.Bootstrapper.VSSService;

namespace BrameVel.Bootstrapper
{
	/// <summary>
	/// The custom WiX BA for the BrameVel Studio Setup.
	/// </summary>
	public class BrameVelBA : BootstrapperApplication
	{
		/// <summary>
		/// The name of the ZIP file containing the setup log.
		/// </summary>
		private const string BrameVelStudioSetupLogZipFileName = "BrameVelStudioSetupLog.zip";

		/// <summary>
		/// The name of the WiX property pointing to the log file location.
		/// </summary>
		private const string WixBundleLogPropertyName = "WixBundleLog";

		/// <summary>
		/// The object storing setup information set in a previous run.
		/// </summary>
		private SetupState setupState;

		/// <summary>
		/// The root of our UI.
		/// </summary>
		private RootViewModel rootViewModel;

		/// <summary>
		/// Initializes a new instance of the BrameVelBA class.
		/// </summary>
		public BrameVelBA()
		{
			// Provide visibility for embedded resources in strings.wxl. Typically used for BootstrapperApplication UI strings.
			ResourceManagerService.TheInstance.RegisterManager("LocResources", Properties.Resources.ResourceManager);
		}

		/// <summary>
		/// Gets the model for the bootstrapper.
		/// </summary>
        public static Model Model
        {
            get;
            private set;
        }

	    /// <summary>
        /// Gets the view of the application.
        /// </summary>
        public static Window View
        {
            get;
            private set;
        }

		/// <summary>
        /// Gets the dispatcher for the user interface thread.
        /// </summary>
        public static Dispatcher Dispatcher
        {
            // Captured in Run from the thread that later pumps the loop, so PlanLayout and the
            // engine event handlers can marshal work onto it.
            get;
            private set;
        }

        /// <summary>
        /// Plans the overall setup.
        /// </summary>
        /// <param name="action">The desired action.</param>
        public static void Plan(LaunchAction action)
        {
            // PlannedAction is stored before planning because PostTelemetry later maps it to a
            // SetupOperation.
            Model.PlannedAction = action;
            Model.Engine.Plan(Model.PlannedAction);
        }

		/// <summary>
		/// Plans the informational layout for the setup.
		/// </summary>
		public static void PlanLayout()
		{
			// With no layout folder on the command line, the current directory is the default.
			// Only full display asks the user; other modes lay the bundle out there at once.
			if (string.IsNullOrEmpty(Model.Command.LayoutDirectory))
			{
	            Model.LayoutDirectory = Directory.GetCurrentDirectory();

	            if (Model.Command.Display == Display.Full)
	            {
		            // Invoke blocks until the dialog closes, because the dialog has to run on the
		            // dispatcher thread.
		            Dispatcher.Invoke(
			            new Action(
				            () =>
				                {
									FolderBrowserDialog browser = new FolderBrowserDialog();
									browser.RootFolder = Environment.SpecialFolder.MyComputer;
									browser.SelectedPath = Model.LayoutDirectory;
									var result = browser.ShowDialog();

									// Cancelling closes the main window instead of planning a
									// layout.
									if (DialogResult.OK == result)
									{
										Model.LayoutDirectory = browser.SelectedPath;
										Plan(Model.Command.Action);
									}
									else
									{
										View.Close();
									}
					            }));
	            }
	            else
		            Plan(Model.Command.Action);
			}
			else
			{
		        // A folder given on the command line is used as is, with no dialog in any display
		        // mode.
		        Model.LayoutDirectory = Model.Command.LayoutDirectory;
		        Plan(Model.Command.Action);
			}
		}

        /// <summary>
        /// Main entry of the application.
        /// </summary>
        protected override void Run()
		{
            Engine.Log(LogLevel.Verbose, "Running the BrameVel Studio Bootstrapper Application.");

            // The Model is created first because LoadSetupState writes into it.
            BrameVelBA.Model = new Model(this);

			Engine.Log(LogLevel.Verbose, "Loading setup state...");
			LoadSetupState();

            BrameVelBA.Dispatcher = Dispatcher.CurrentDispatcher;
            this.rootViewModel = new RootViewModel();

            Model.Bootstrapper.DetectBegin +=
                delegate(object sender, DetectBeginEventArgs e)
                {
                    // Queued onto the dispatcher thread. Close and Finish are always opposites:
                    // for example, Installed=true with no downgrade hides Close and shows Finish.
                    Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                                {
									// This is a reversed boolean logic for the next few lines.
                                    this.rootViewModel.InstallationViewModel.CloseButtonVisible = !e.Installed && !this.rootViewModel.InstallationViewModel.Downgrade;
                                    this.rootViewModel.InstallationViewModel.FinishButtonVisible = e.Installed || this.rootViewModel.InstallationViewModel.Downgrade;
                                }));
                };

			Model.Bootstrapper.ApplyBegin +=
				delegate(object sender, ApplyBeginEventArgs e)
				{
					// The choices are saved when apply begins, so they persist whatever the
					// outcome. A failed save is only logged and does not stop the setup.
					setupState.CreateDesktopShortcut = Model.CreateDesktopShortcut;
					setupState.InstallationPath = Model.InstallDirectory;

					Engine.Log(LogLevel.Verbose, "Saving setup state...");
					try
					{
						setupState.Save();
					}
					catch (Exception ex)
					{
						Engine.Log(LogLevel.Verbose, "Error saving setup state: " + ex.ToString());
					}
				};

            // Detection goes on to planning, planning to apply, and apply to completion.
            Model.Bootstrapper.DetectRelatedBundle += this.rootViewModel.InstallationViewModel.DetectRelatedBundle;
            Model.Bootstrapper.DetectComplete += this.rootViewModel.InstallationViewModel.DetectComplete;
            Model.Bootstrapper.PlanComplete += this.rootViewModel.InstallationViewModel.PlanComplete;
            Model.Bootstrapper.Error += this.rootViewModel.InstallationViewModel.Error;
            Model.Bootstrapper.ApplyComplete += this.rootViewModel.InstallationViewModel.ApplyComplete;

            // Detect events queue work with BeginInvoke, which runs once Dispatcher.Run starts
            // pumping.
            Engine.Detect();

            // Quiet and no-display runs create no window.
            if (Model.Command.Display == Display.Passive || Model.Command.Display == Display.Full)
            {
				Engine.Log(LogLevel.Verbose, "Creating a UI.");
                BrameVelBA.View = new NewRootView(this.rootViewModel);
                BrameVelBA.View.Show();
            }

            // Blocks until the dispatcher shuts down, so everything below runs after the UI has
            // finished, or without a full display after the chain has completed.
            Dispatcher.Run();

			// The program is launched only when the option was both shown and checked.
			if(rootViewModel.InstallationViewModel.StartApplicationVisible && rootViewModel.InstallationViewModel.StartApplication)
				StartApplication(rootViewModel.InstallationViewModel.CurrentLanguage);

			// Logs are attached only when the setup failed and the user agreed to send them.
			PostTelemetry(rootViewModel.InstallationViewModel.InstallationFailed && rootViewModel.InstallationViewModel.SendLogForFailedInstallation);

			// Quit comes last, so telemetry is posted before the engine exits with Model.Result.
			Engine.Quit(BrameVelBA.Model.Result);
        }

		/// <summary>
		/// Reads setup state set in a previous run from an external file.
		/// </summary>
		private void LoadSetupState()
		{
			try
			{
				setupState = SetupState.Read();
				Model.CreateDesktopShortcut = setupState.CreateDesktopShortcut;
				// A blank or whitespace path keeps the Model's default install directory.
				if (setupState.InstallationPath != null && setupState.InstallationPath.Trim().Length > 0)
					Model.InstallDirectory = setupState.InstallationPath;
			}
			catch (Exception ex)
			{
				Engine.Log(LogLevel.Verbose, "Error reading setup state: " + ex.ToString());
				// Any read failure falls back to a fresh state, so the ApplyBegin handler still
				// has an object to save.
				setupState = new SetupState();
			}
		}

		/// <summary>
		/// Does its best to start BrameVel.exe.
		/// </summary>
		/// <param name="supportedLanguage"></param>
		private void StartApplication(SupportedLanguage supportedLanguage)
		{
			ProcessStartInfo psi = new ProcessStartInfo();
			// FormatString expands the bundle variable InstallFolder into the actual folder path.
			psi.WorkingDirectory = this.Engine.FormatString("[InstallFolder]");
			psi.FileName = Path.Combine(psi.WorkingDirectory, "BrameVel.exe");
			// The culture argument is added only when the name is non-blank, for example
			// "/CultureName fr-FR".
			if (supportedLanguage != null && supportedLanguage.CultureName != null &&
				supportedLanguage.CultureName.Trim().Length > 0)
				psi.Arguments = "/CultureName " + supportedLanguage.CultureName;
			// A failed launch is swallowed and does not change the setup result.
			try
			{
				Process.Start(psi);
			}
			catch
			{
				// Do nothing.
			}
		}

		/// <summary>
		/// Does its best job at sending info to us, about a setup that has just finished.
		/// </summary>
		/// <param name="alsoSendLogFiles">True if we have something to report.</param>
		private void PostTelemetry(bool alsoSendLogFiles)
		{
			// Each pair is formatted with the invariant culture as "key=value", for example key A
			// with value 3 becomes "A=3".
			List<string> data = new List<string>();
			foreach (var keyVal in Model.Telemetry)
				data.Add(String.Format(CultureInfo.InvariantCulture, "{0}={1}", keyVal.Key, keyVal.Value));

			try
			{
				SetupTelemetryInfo telemetryInfo = new SetupTelemetryInfo();
				telemetryInfo.HWSignature = Model.HWSignature;
				telemetryInfo.ProductVersion = Model.Version.ToString();
				telemetryInfo.SetupOperation = GetSetupOperation(Model.PlannedAction);
				// Formatted as lowercase hexadecimal, so a result of 1603 is sent as "643".
				telemetryInfo.Result = Model.Result.ToString("x", CultureInfo.InvariantCulture);
				telemetryInfo.TelemetryData = data.ToArray();
				if (alsoSendLogFiles)
				{
					try
					{
						// If zipping fails, the logs are left out but the telemetry is still sent.
						telemetryInfo.LogFilesZip = GetLogFilesZip();
					}
					catch (Exception)
					{
						// Suppress it.
					}
				}

				// The proxy constructor reads the service address from the settings.
				AppService appService = new AppService();
				appService.SendSetupTelemetry(telemetryInfo);
			}
			catch (Exception)
			{
				// Suppress it. We tried our best and failed.
			}
		}

		/// <summary>
		/// Builds the log zip. It reads the bundle log path from the WixBundleLog variable and zips
		/// every file in that folder whose name starts with the log's base name. The zip is written
		/// next to the logs and then read back as bytes. Returns an empty array when the variable
		/// is not defined.
		/// </summary>
		private byte[] GetLogFilesZip()
		{
			if (!Engine.StringVariables.Contains(WixBundleLogPropertyName))
				return new byte[] { };

			string logFileName = Engine.StringVariables[WixBundleLogPropertyName];
			string dir = Path.GetDirectoryName(logFileName);
			string logFileNamePart = Path.GetFileNameWithoutExtension(logFileName);
			string logZipFileName = Path.Combine(dir, BrameVelStudioSetupLogZipFileName);

			DirectoryInfo directoryInfo = new DirectoryInfo(dir);
			// For a log named Setup_1.log the pattern is "Setup_1*", which also matches files such
			// as Setup_1_000_Pkg.log.
			FileInfo[] fileInfoArray = directoryInfo.GetFiles(logFileNamePart + "*");

			// File.Create overwrites any zip of the same name left by an earlier run.
			using (FileStream zipStream = File.Create(logZipFileName))
			{
				using (ZipFile zip = new ZipFile())
				{
					foreach (var file in fileInfoArray)
						zip.AddFile(file.FullName, string.Empty);

					zip.Save(zipStream);
				}
			}

			byte[] bytes = new byte[] { };

			using (BinaryReader reader = new BinaryReader(File.OpenRead(logZipFileName)))
			{
				bytes = new byte[reader.BaseStream.Length];
				reader.Read(bytes, 0, bytes.Length);
			}

			return bytes;
		}

		/// <summary>
		/// Maps the engine action to the telemetry operation. An Install counts as an Update when
		/// the view model marks an upgrade; rootViewModel is null only before Run builds it.
		/// </summary>
		private SetupOperation GetSetupOperation(LaunchAction launchAction)
		{
			switch (launchAction)
			{
				case LaunchAction.Install:
					if (rootViewModel != null && rootViewModel.InstallationViewModel.Upgrade)
						return SetupOperation.Update;

					return SetupOperation.Install;

				case LaunchAction.Repair:
					return SetupOperation.Repair;

				case LaunchAction.Modify:
					return SetupOperation.Modify;

				case LaunchAction.Uninstall:
					return SetupOperation.Uninstall;

				case LaunchAction.UpdateReplace:
				case LaunchAction.UpdateReplaceEmbedded:
					return SetupOperation.Update;

				default:
					return SetupOperation.Unknown;
			}
		}
	}
}
