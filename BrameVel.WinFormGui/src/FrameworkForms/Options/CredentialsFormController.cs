/*
 * Controller for the credentials page that keeps no state of its own: the constructor ignores the
 * view it receives, IsDirty is always false and UpdateState changes nothing, so callers always see
 * the page as unchanged.
 */
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for the <see cref="CredentialsForm"/>
    /// </summary>
    public class CredentialsFormController
    {
        /// <summary>
        /// Not assigned in the constructor, so it keeps its default null; no member here reads it.
        /// </summary>
        private ICredentialsFormView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialsFormController"/> class.
        /// </summary>
        public CredentialsFormController(ICredentialsFormView view)
        {
        }

        #region Implementation of IFormController

        /// <summary>
        /// Returns <c>true</c> if the form fields are different than the ones
        /// in the <see cref="AppState"/>; <c>false</c> otherwise.
        /// </summary>
        public bool IsDirty
        {
            // A constant, so the page never counts as changed.
            get { return false; }
        }

        /// <summary>
        /// Updates the <paramref name="appState"/>
        /// </summary>
        /// <param name="appState">State of the app.</param>
        public void UpdateState(AppState appState)
        {
        }


        #endregion
    }
}
