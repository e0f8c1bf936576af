/*
 * Listens to the window messages of a control without subclassing it: once the control has a
 * window handle the decorator attaches to it, and derived decorators override WndProc to intercept
 * messages. The decorator lets go when the handle is destroyed and attaches again to a new one.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Forms
{
    abstract class ControlDecorator<T> : NativeWindow where T : Control
    {
        protected ControlDecorator(T control)
        {
            DecoratedControl = control;
            control.HandleCreated += Control_HandleCreated;
            control.HandleDestroyed += Control_HandleDestroyed;
            if (control.IsHandleCreated)
                AssignHandle(control.Handle);
        }

        /// <summary>
        /// The control whose messages are intercepted.
        /// </summary>
        protected T DecoratedControl { get; private set; }

        private void Control_HandleCreated(object sender, EventArgs e)
        {
            AssignHandle(DecoratedControl.Handle);
        }

        private void Control_HandleDestroyed(object sender, EventArgs e)
        {
            ReleaseHandle();
        }
    }
}
