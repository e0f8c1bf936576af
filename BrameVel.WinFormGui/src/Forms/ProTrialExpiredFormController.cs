/*
 * Drives the trial-expired dialog through IProTrialExpiredFormView: the constructor fills the
 * title and both button captions from resources, Heading and Message pass straight through to the
 * view, and Result records the chosen option.
 */
namespace BrameVel.WinFormGui.Forms
{
    using BrameVel.WinFormGui.ObjectModel;
    using BrameVel.WinFormGui.Resources;
    
    public class ProTrialExpiredFormController
    {

        #region Member variables
        private IProTrialExpiredFormView view;
        #endregion

        public string Heading
        {
            get
            {
                return view.Heading;
            }
            set
            {
                view.Heading = value;
            }
        }

        public string Message
        {
            get
            {
                return view.Message;
            }
            set
            {
                view.Message = value;
            }
        }

        /// <summary>
        /// Set to true by the form's professional button handler; stays false when the dialog is
        /// left another way.
        /// </summary>
        public bool Result { get; set; }

        public ProTrialExpiredFormController(IProTrialExpiredFormView view)
        {
            this.view = view;
            view.LabelTitleText = Resources.Strings.ProfessionalEdition;
            view.ButtonCommunityText = Resources.Strings.ProTrialExpiredForm_SettleFor;
            view.ButtonProfessionalText = Resources.Strings.ProTrialExpiredForm_IWantPro;
        }
    }

}
