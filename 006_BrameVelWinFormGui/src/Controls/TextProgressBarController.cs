/*
 * Forwards maximum, value, action text and disposal queries to an ITextProgressBarView, and its
 * constructor links the view back to itself through view.Controller.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class TextProgressBarController
    {
        private ITextProgressBarView view;

        public TextProgressBarController(ITextProgressBarView view)
        {
            this.view = view;

            // A null view is accepted, and the back-link is set only when a view exists.
            if (view != null) { view.Controller = this; }
        }

        public void SetMaximum(int top)
        {
            view.SetMaximum(top);
        }
        public int GetMaximum()
        {
            return view.GetMaximum();
        }

        public void SetValue(int fetched)
        {
            view.SetValue(fetched);
        }
        public int GetValue()
        {
            return view.GetValue();
        }

        public bool IsFormDisposed { get { return view.IsFormDisposed; } }

        public string ActionText { set { view.ActionText = value; } }
    }
}
