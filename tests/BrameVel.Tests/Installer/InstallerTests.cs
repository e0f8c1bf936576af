/*
 * The installer front end's parts that run without WPF and the Burn engine: the saved setup
 * choices, and the command and property notification its views bind to.
 */
using System;
using System.IO;
using BrameVel.Bootstrapper;
using Xunit;

namespace BrameVel.Tests.Installer
{
    public class InstallerTests
    {
        [Fact]
        public void SetupState_FirstReadWritesDefaults_ThenReadsBackWhatWasSaved()
        {
            // Deleted first so Read starts with no file, and again in finally so later tests see
            // none of this test's state.
            string path = SetupState.GetFilePath();
            File.Delete(path);
            try
            {
                // With no file, Read gives defaults, CreateDesktopShortcut true among them, and
                // writes the file.
                SetupState first = SetupState.Read();
                Assert.True(first.CreateDesktopShortcut);
                Assert.True(File.Exists(path));

                // A new instance is saved over the file; the next Read returns its values.
                new SetupState { CreateDesktopShortcut = false, InstallationPath = "/opt/BrameVel" }.Save();
                SetupState read = SetupState.Read();

                Assert.False(read.CreateDesktopShortcut);
                Assert.Equal("/opt/BrameVel", read.InstallationPath);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RelayCommand_ExecutesWithItsParameter_AndAsksThePredicate()
        {
            object executed = null;
            // The predicate accepts only strings. A command built without a predicate reports it
            // can execute, here for a null parameter.
            var command = new RelayCommand(p => executed = p, p => p is string);

            command.Execute("go");

            Assert.Equal("go", executed);
            Assert.True(command.CanExecute("x"));
            Assert.False(command.CanExecute(1));
            Assert.True(new RelayCommand(p => { }).CanExecute(null));
        }

        [Fact]
        public void InstallationViewModel_NotifiesBindingsOfButtonChanges()
        {
            // Setting FinishButtonVisible raises PropertyChanged with exactly that property name,
            // which bindings rely on.
            var viewModel = new RootViewModel().InstallationViewModel;
            string changed = null;
            viewModel.PropertyChanged += (s, e) => changed = e.PropertyName;

            viewModel.FinishButtonVisible = true;

            Assert.Equal("FinishButtonVisible", changed);
            // The supported languages include Italian, with its flag image given as a path
            // relative to the views.
            Assert.Contains(viewModel.SupportedLanguages, l => l.CultureName == "it" && l.FlagImageSource == "../Resources/FlagLangIT.png");
        }
    }
}
