/*
 * Adapts HelpFormIPCController commands to the HelpForm: each Do method performs one form action,
 * and the controller calls them on the context captured when IPC started. The constructor gets or
 * creates the singleton controller and starts watching, so creating this object is what turns
 * message handling on.
 */
using System.Drawing;
using BrameVel.BrameVelHelp.Winforms.Forms;

namespace BrameVelHelp.Winforms
{
    public class HelpFormIPC : IHelpFormIPCView
    {
        HelpFormIPCController controller;
        HelpForm helpForm;

        //---------------- ctors  -------------------------------------------

        public HelpFormIPC(HelpForm helpForm)
        {
            this.helpForm = helpForm;
            // If a controller already exists, it keeps the view it was first created with.
            controller = HelpFormIPCController.HelpFormIPCControllerFactory(this);
            controller.StartIPC();
        }

        //--------- IHelpFormIPCView interface -----------------------------
        public void DoClose()
        {
            helpForm.Close();
        }

        public void DoHide()
        {
            helpForm.Hide();
        }

        public void DoMoveAndResize(int x, int y, int w, int h)
        {
            helpForm.Location = new Point(x, y);
            helpForm.Size = new Size(w, h);
        }

        public void DoShow()
        {
            helpForm.Show();
            // Reloading after showing lets a language received while hidden take effect.
            helpForm.Reload();
        }

        public void DoHelpId(string helpId)
        {
            helpForm.HandleHelpId(helpId);
        }

        public void DoLanguageChanged(string language)
        {
            helpForm.LanguageChanged(language);
        }

        public void DoThemeChanged()
        {
            helpForm.ThemeChanged();
        }

        public void DoMainFormActivated()
        {
            helpForm.BringToFront();
        }
    }
}
