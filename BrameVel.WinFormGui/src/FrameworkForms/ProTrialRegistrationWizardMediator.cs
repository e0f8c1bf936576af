/*
 * Walks the trial registration wizard through its steps (ask for an e-mail, ask for the activation
 * code, end) and raises StateChanged at each move. A subscription that already names a licensee
 * means a code was requested before, so the wizard starts at the activation-code step; otherwise
 * it starts by asking for the e-mail. Any step can jump to Error with the exception behind it.
 */
using System;
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class ProTrialRegistrationWizardMediator
    {
        private readonly ProPaidSubscription subscription;
        private RegistrationWizardState state = RegistrationWizardState.None;

        public event EventHandler<RegistrationWizardEventArgs> StateChanged;

        /// <summary>
        /// The subscription stored when the wizard opens; it may be null.
        /// </summary>
        public ProTrialRegistrationWizardMediator(ProPaidSubscription subscription)
        {
            this.subscription = subscription;
        }

        public RegistrationWizardState State
        {
            get { return state; }
        }

        public void InitWizard()
        {
            bool codeRequested = subscription != null && subscription.Licensee != null
                && !string.IsNullOrEmpty(subscription.Licensee.EMail);
            SetState(codeRequested ? RegistrationWizardState.AskForActivationCode : RegistrationWizardState.AskForEmail);
        }

        public void GoToFirstStep()
        {
            SetState(RegistrationWizardState.AskForEmail);
        }

        /// <summary>
        /// AskForEmail leads to AskForActivationCode and that to End; End and Error stay where
        /// they are.
        /// </summary>
        public void GoToNextStep()
        {
            switch (state)
            {
                case RegistrationWizardState.None:
                    SetState(RegistrationWizardState.AskForEmail);
                    break;
                case RegistrationWizardState.AskForEmail:
                    SetState(RegistrationWizardState.AskForActivationCode);
                    break;
                case RegistrationWizardState.AskForActivationCode:
                    SetState(RegistrationWizardState.End);
                    break;
            }
        }

        /// <summary>
        /// From the activation-code step back to the e-mail step, so another code can be asked.
        /// </summary>
        public void GoToPrevStep()
        {
            if (state == RegistrationWizardState.AskForActivationCode || state == RegistrationWizardState.Error)
                SetState(RegistrationWizardState.AskForEmail);
        }

        public void GoToErrorStep(Exception whatHappened)
        {
            SetState(RegistrationWizardState.Error, whatHappened);
        }

        private void SetState(RegistrationWizardState newState, Exception whatHappened = null)
        {
            state = newState;
            var handler = StateChanged;
            if (handler != null)
                handler(this, new RegistrationWizardEventArgs(newState, whatHappened));
        }
    }
}
