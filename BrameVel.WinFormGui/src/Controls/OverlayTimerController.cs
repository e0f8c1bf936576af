/*
 * Holds the last elapsed-time value for a timer overlay and asks the view to repaint when it
 * changes; the constructor links the view back to this controller.
 */
namespace BrameVel.WinFormGui.Controls
{
    public interface IOverlayTimerView
    {
        OverlayTimerController Controller { set; }
        void SafeInvalidate();
    }

    public class OverlayTimerController
    {
        private IOverlayTimerView view;
        private TimeDescriptor timeDescriptor;
        
        public OverlayTimerController(IOverlayTimerView view)
        {
            this.view = view;
            view.Controller = this;
        }

        public void SetTime(TimeDescriptor timeDescriptor)
        {
            this.timeDescriptor = timeDescriptor;
            view.SafeInvalidate();
        }

        /// <summary>
        /// Returns the default value until SetTime is first called.
        /// </summary>
        public TimeDescriptor GetTime()
        {
            return timeDescriptor;
        }
    }
}
