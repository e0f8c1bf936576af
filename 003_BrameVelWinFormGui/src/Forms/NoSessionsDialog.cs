/*
 * Tells the user that the project holds no crawl session yet and offers to start a new crawl: OK
 * means start one, Cancel leaves things as they are.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
    public partial class NoSessionsDialog : Form, INoSessionsDialogView
    {
        private readonly NoSessionsDialogController controller;

        public NoSessionsDialog()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
            controller = new NoSessionsDialogController(this);
        }
    }
}
