/*
 * Main wizard window. It binds to the root view model, fills the language combo box with the
 * supported languages and shows the licence from an embedded RTF resource. A hyperlink opens the
 * options dialog. The engine's splash screen is closed once the window has loaded. Closing the
 * window shuts down its dispatcher, which ends the message loop of the UI thread.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;


namespace BrameVel.Bootstrapper
{
    public partial class NewRootView : Window
    {
        private readonly RootViewModel viewModel;

        public NewRootView(RootViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.DataContext = viewModel;

            // Hooking Loaded before InitializeComponent means the splash screen stays up until
            // this window is laid out and ready to render.
            this.Loaded += (sender, e) => BrameVelBA.Model.Engine.CloseSplashScreen();

            this.InitializeComponent();

            // Items are set in code; the combo box item template binds FlagImageSource and
            // LanguageName of each SupportedLanguage.
            cmbLanguages.ItemsSource = viewModel.InstallationViewModel.SupportedLanguages;

            // The handle is created now rather than on Show, so the view model has a valid owner
            // handle before the window appears.
            viewModel.ViewWindowHandle = new WindowInteropHelper(this).EnsureHandle();

            // BeginInvoke queues the licence loading on the dispatcher, so the constructor returns
            // first and the RTF is parsed once the loop runs.
            Dispatcher.BeginInvoke(new Action(() => { LoadLicenseText(); }));
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);

            // Stopping the dispatcher ends the UI thread's message loop, so no window on this
            // thread survives the main window being closed.
            Dispatcher.InvokeShutdown();
        }

        /// <summary>
        /// Loads the text for the license from the embedded resources and
        /// populates the license textbox.
        /// </summary>
        private void LoadLicenseText()
        {
            const string LICENSE_RESOURCE_THIS = "BrameVel.Bootstrapper.Resources.license.rtf";

            // GetManifestResourceStream returns null for an unknown resource name, and
            // StreamReader then throws ArgumentNullException.
            using (StreamReader sreader = new StreamReader(this.GetType().Assembly.GetManifestResourceStream(LICENSE_RESOURCE_THIS)))
            {
                // The text is decoded with StreamReader's default detection and encoded again with
                // the system ANSI code page before the RTF parser reads the bytes.
                using (MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(sreader.ReadToEnd())))
                {
                    // Loading into the selection puts the RTF at the caret of the still empty box,
                    // filling the document.
                    LicenseRichTextBox.Selection.Load(stream, DataFormats.Rtf);
                }
            }
        }

        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is pressed, so the button is checked first.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // The dialog opens at the main window's top-left corner, and as the owner the main
            // window keeps it in front.
            var dialog = new OptionsView(this.viewModel)
            {
                Left = this.Left,
                Top = this.Top,
                Owner = this                  // needed for console mode debugging only to make dialog box appear in the user space
            };
            dialog.ShowDialog();
        }
    }
}
