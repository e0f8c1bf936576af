/*
 * Builds the index view, which shows the site tree, a session header, a view switcher and a
 * page-search button. A ViewIndexFormController is created with this form and reaches those
 * controls through the Get…View methods. Activation checks and Abort are passed on to that
 * controller.
 */
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public partial class ViewIndexForm : TabFormView, IViewIndexFormView, ICloseView
    {
        private ViewIndexFormController controller;

        public ViewIndexForm()
        {            
            InitializeComponent();
            // InitializeComponent has already run, so the child controls exist before the
            // controller receives this form and may ask for them.
            controller = new ViewIndexFormController(this);
            // The same controller is also stored in the base Controller property.
            Controller = controller;
            // Both child controls get the same help id, taken from the ViewIndex command name.
            siteTree.VSSHelpId = CommandType.ViewIndex.ToString();
            sessionHeadDescriptor.VSSHelpId = CommandType.ViewIndex.ToString();
        }

        private void ViewSessionForm_Load(object sender, System.EventArgs e)
        {
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        public override void Abort()
        {
            // The controller is aborted before the base form's own Abort.
            controller.Abort();
            base.Abort();
        }

        private void btnFind_Click(object sender, System.EventArgs e)
        {
            // The button only forwards to the site tree's own page search.
            siteTree.FindPages();
        }

        public ISessionHeadDescriptorView GetSessionHeadDescriptorView()
        {
            return sessionHeadDescriptor;
        }

        public IViewSwitcher GetViewSwitcherView()
        {
            return viewSwitcher;
        }

        public ISiteTreeView GetSiteTreeView()
        {
            return siteTree;
        }
        
        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            // Reports the disposed state of the base form.
            get { return base.IsDisposed; }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }
    }
}
