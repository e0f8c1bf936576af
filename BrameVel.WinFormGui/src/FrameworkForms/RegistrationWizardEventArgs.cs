/*
 * Carries a step of the trial registration wizard to its listeners: the state the wizard moved to
 * and, for the Error state, the exception that sent it there.
 */
using System;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class RegistrationWizardEventArgs : EventArgs
    {
        public RegistrationWizardEventArgs(RegistrationWizardState state, Exception whatHappened = null)
        {
            State = state;
            WhatHappened = whatHappened;
        }

        public RegistrationWizardState State { get; private set; }

        /// <summary>
        /// Null for every state except Error.
        /// </summary>
        public Exception WhatHappened { get; private set; }
    }
}
