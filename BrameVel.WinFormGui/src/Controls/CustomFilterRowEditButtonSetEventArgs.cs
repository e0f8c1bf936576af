/*
 * Carries the clicked button to ButtonClicked handlers and, for Update, a writable Updated flag,
 * false by default, that the controller copies back to its caller.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    public class CustomFilterRowEditButtonSetEventArgs : EventArgs
    {
        public CustomFilterRowEditButtonSetController.ExpressionRowEditButton Button { get; private set; }
        public bool Updated { get; set; }

        public CustomFilterRowEditButtonSetEventArgs(CustomFilterRowEditButtonSetController.ExpressionRowEditButton button)
        {
            this.Button = button; 
        }
    }
}
