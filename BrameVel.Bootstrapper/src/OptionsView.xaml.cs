/*
 * Options dialog that shares the root view model with the main window and closes on OK. It lets
 * the user pick the install folder with a Windows Forms folder browser. The chosen folder goes to
 * the installation view model, and the read-only text box shows it through its binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;

namespace BrameVel.Bootstrapper
{
	/// <summary>
	/// Interaction logic for OptionsView.xaml
	/// </summary>
	public partial class OptionsView : Window
	{
        private readonly RootViewModel viewModel;

		public OptionsView(RootViewModel viewModel)
		{
            this.viewModel = viewModel;
            this.DataContext = viewModel;

			// DataContext is set before the XAML loads, so the text box binding resolves against
			// the view model from the start.
			this.InitializeComponent();

        	// EnsureHandle creates the native window before the dialog is shown, so the view model
        	// gets a handle at once; the handle the main window stored is put back when this closes.
        	var previousHandle = viewModel.ViewWindowHandle;
        	this.Closed += (s, e) => viewModel.ViewWindowHandle = previousHandle;
        	viewModel.ViewWindowHandle = new WindowInteropHelper(this).EnsureHandle();
		}

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Folder(object sender, RoutedEventArgs e)
        {
            var dialog = new FolderBrowserDialog();
            dialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // The browser opens at the model's current install directory, and a folder outside
            // MyComputer cannot be picked.
            dialog.SelectedPath = BrameVelBA.Model.InstallDirectory;
            DialogResult result = dialog.ShowDialog();
            // Cancel or closing the browser leaves the install directory unchanged.
            if (System.Windows.Forms.DialogResult.OK == result)
            {
                viewModel.InstallationViewModel.InstallDirectory = dialog.SelectedPath;
            }
        }
    }
}
