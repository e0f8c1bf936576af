/*
 * Keeps the view it is given at construction and has no other behaviour.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class MozscapeOptionsFormController
    {
        private IMozscapeOptionsFormView view;

        public MozscapeOptionsFormController(IMozscapeOptionsFormView view)
        {
            this.view = view;
        }
    }
}
