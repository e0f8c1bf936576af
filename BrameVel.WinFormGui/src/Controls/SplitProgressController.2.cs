/*
 * Connects a split progress view to the text progress bar it contains. Value, maximum, percentage,
 * hiding and disposal state go to the view. Decimal display and action text go to the bar's
 * controller, which is fetched once in the constructor. The maximum is also cached locally so it
 * can be read back.
 */
namespace BrameVel.WinFormGui.Controls
{
    public class SplitProgressController
    {
        private ISplitProgressView view;
        private TextProgressBarController pbLoad;

        public bool ShowDecimalValues
        {
            get { return pbLoad.ShowDecimalValues; }
            set { pbLoad.ShowDecimalValues = value; }
        }

        public string ActionText
        {
            get { return pbLoad.ActionText; }
            set { pbLoad.ActionText = value; }
        }

        public enum ProgressStyle { Blocks, Marquee };

        public SplitProgressController(ISplitProgressView view)
        {
            this.view = view;
            // The bar controller comes from the view, so ShowDecimalValues and ActionText work
            // only once this line has run.
            pbLoad = view.GetTextProgerssBarView().Controller;
            // The field initializer sets 100 first, and then this call replaces it with 1000, so
            // GetMaximum returns 1000 until SetMaximum is called again.
            SetMaximum(1000);
        }

        /// <summary>
        /// GetMaximum reads this cached copy rather than the view, so only SetMaximum keeps the two
        /// in agreement.
        /// </summary>
        private int maximum = 100;
        public double Percentage { get { return view.Percentage; } set { view.Percentage = value; } }

        public void SetValue(int current)
        {
            view.SetValue(current);
        }

        public void SetMaximum(int total)
        {
            maximum = total;
            view.SetMaximum(total);
        }

        public int GetMaximum()
        {
            return maximum;
        }

        public void Hide()
        {
            view.Hide();
        }

        public bool IsFormDisposed
        {
            get { return view.IsFormDisposed; }
        }
    }
}
