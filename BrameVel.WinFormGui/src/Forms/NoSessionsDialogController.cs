/*
 * Keeps the INoSessionsDialogView passed to its constructor in a private field; unlike the
 * new-crawl controller it neither registers itself with the view nor defines any handlers.
 */
namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Controller class for the dialog asking the user how to proceed when there are no sessions in the database.
    /// </summary>
    public class NoSessionsDialogController
    {
        private INoSessionsDialogView view;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view.</param>
        public NoSessionsDialogController(INoSessionsDialogView view)
        {
            this.view = view;
        }
    }
}
