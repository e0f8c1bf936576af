/*
 * Scoped pause for layout managers: the constructor calls SuspendLayout on each manager passed and
 * Dispose calls ResumeLayout on each, so a using block keeps them suspended for its duration.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Helpers
{
    class LayoutHelper : System.IDisposable
    {
        List<ILayoutManager> layoutManagers = new List<ILayoutManager>();

        public LayoutHelper(params ILayoutManager[] layoutManagers)
        {
            this.layoutManagers.AddRange(layoutManagers);

            foreach (ILayoutManager layoutManager in this.layoutManagers)
                layoutManager.SuspendLayout();
        }

        #region IDisposable Members

        /// <summary>
        /// Each call resumes every manager again, so disposing twice resubscribes their handlers
        /// twice.
        /// </summary>
        public void Dispose()
        {
            foreach (ILayoutManager layoutManager in layoutManagers)
                layoutManager.ResumeLayout();
        }

        #endregion
    }
}
