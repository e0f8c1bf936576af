/*
 * Docks the online help beside the main window and later puts the window back. ShowHelp narrows
 * the main form to three quarters of its width, or of the working area if it was maximized. It
 * stores the resulting bounds and maximized state in static fields, sends position, language,
 * theme and closing settings over the IPC controller, then shows help. HelpFormClosed reads those
 * fields, so it restores the window only after ShowHelp has run. GetVssHelpIDForTab maps tab
 * commands to help topic IDs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.IPC;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
	public class HelpHelper
	{
	    /// <summary>
	    /// Bounds right after ShowHelp's resize; HelpFormClosed compares against them to tell
	    /// whether the user moved or resized the window meanwhile.
	    /// </summary>
	    static Rectangle lastBounds;
	    static bool lastMaximized;

	    public static void ShowHelp()
	    {
	        var mainForm = TheApp.Instance.MainForm;

            // We don't want to see border and resizing shadow around the form wile the main form is resizing.
	        var wasFormMaximized = false;
	        if (mainForm.WindowState == FormWindowState.Maximized)
	        {
	            mainForm.WindowState = FormWindowState.Normal;   
	            wasFormMaximized = true;
	        }
            lastMaximized = wasFormMaximized;

            // We also don't want to show half-size current screen (on multi-screen worksheet) when the main form is resizing.
            var screen = Screen.FromControl(mainForm);
            // After leaving maximized state the form has its restore size, so the working area
            // stands in for the full size the user saw.
            Size screenSize;
            if (wasFormMaximized)
                screenSize = screen.WorkingArea.Size;
            else
                screenSize = mainForm.Size;

	        // Example: a 1920x1040 working area gives a 1440-wide main form and a help form at
	        // X+1440 that is 480 wide and 1040 high.
	        var formWidth = (int)(screenSize.Width * 0.75);
            if(wasFormMaximized)
	            mainForm.Location = screen.WorkingArea.Location;
            mainForm.Size = new Size(formWidth, screenSize.Height);
            lastBounds = mainForm.Bounds;

            MainFormIPCController.Instance.MoveAndResizeHelpForm(mainForm.Location.X + formWidth, mainForm.Location.Y, screenSize.Width - formWidth, screenSize.Height);
            MainFormIPCController.Instance.Language(TheApp.Instance.CurrentLanguage.Name);
            MainFormIPCController.Instance.Theme(TheApp.Instance.AppState.HelpTheme);
            MainFormIPCController.Instance.HelpClosingShown(TheApp.Instance.AppState.HelpClosingShown);
            MainFormIPCController.Instance.ShowHelpForm();
	        TheApp.Instance.RaiseHelpOnLineShown();
	    }

	    public static void HideHelp()
	    {
            MainFormIPCController.Instance.HideHelpForm();
            TheApp.Instance.RaiseHelpOnLineHidden();
        }

        public static void HelpFormClosed()
        {
            var mainForm = TheApp.Instance.MainForm;
            if (mainForm.IsDisposed)
                return;

	        var screenName = Screen.FromControl(mainForm).DeviceName;
	        var helpFormWidth = MainFormIPCController.Instance.GetHelpFormWidth();
            var helpScreenName = MainFormIPCController.Instance.GetHelpFormScreen();

            // Restores only when help closed on the same screen and the main form is untouched. It
            // widens by the help form's current width, which may differ from the width it was
            // first given.
            if (screenName.Equals(helpScreenName) && mainForm.Bounds == lastBounds)
            {
                mainForm.Size = new Size(mainForm.Width + helpFormWidth, mainForm.Height);
                if (lastMaximized)
                    mainForm.WindowState = FormWindowState.Maximized;
            }

            TheApp.Instance.RaiseHelpOnLineHidden();
        }


	    public static string GetVssHelpIDForTab(CommandType padCommand)
	    {
	        switch (padCommand)
	        {
	            // All scan tabs and the crawling constructor share one help topic.
	            case CommandType.ScanContent:
	            case CommandType.ScanStructure:
	            case CommandType.ScanImages:
	            case CommandType.ScanOther:
	            case CommandType.CrawlingConstructor:
                    return "SiteFetcher";
	            case CommandType.ResultsTable:
	            case CommandType.ResultsTree:
	            case CommandType.ResultsVinchester:
	            default:
	                return padCommand.ToString();
	        }
	    }
	}
}
