/*
 * Starts the help program. The main program passes one argument, "x;y;w;h;lang;theme;shown;helpId":
 * the window's bounds, the UI language, the page theme, whether the closing notice was already
 * shown, and the first help topic. HelpForm starts the IPC listener itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BrameVelHelp.Winforms.Forms;

namespace BrameVelHelp
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            HelpForm form = new HelpForm();
            if (args.Length > 0)
                ApplyStartArgument(form, args[0]);
            Application.Run(form);
        }

        /// <summary>
        /// Applies the main program's start argument to the form: bounds, language, theme, the
        /// closing-notice flag and the help id to show.
        /// </summary>
        internal static void ApplyStartArgument(HelpForm form, string argument)
        {
            string[] parts = argument.Split(';');
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
            form.Language(parts[4]);
            form.Theme(parts[5]);
            form.HelpClosingShown(bool.Parse(parts[6]));
            form.HandleHelpId(parts[7]);
        }
    }
}
