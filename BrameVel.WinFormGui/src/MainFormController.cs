/*
 * Connects the main form's view to application state. It keeps the window title in step with the
 * last project and the edition, and closes the splash when the form first appears. On that showing
 * it also handles an expired trial or subscription: after the expiry dialog the subscription is
 * dropped and saved, the edition mediator is reset, and an edition-changed event is raised, in
 * that order.
 */
using System;
using System.Globalization;

using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.IPC;

namespace BrameVel.WinFormGui
{
    public class MainFormController
    {
        private IMainFormView view;
        
        public MainFormController(IMainFormView view)
        {
            this.view = view;
            // Subscribed on the app singleton so the title is rebuilt after every language switch.
            TheApp.Instance.PostLanguageChanged += Instance_PostLanguageChanged;
        }

        void Instance_PostLanguageChanged(object sender, EventArgs e)
        {
            ComputeAndSetUITitle();
        }

        public void MainForm_Shown()
        {
			SingleInstanceController.Instance.MySplash = null;
			SplashController.CloseForm();

            TheApp app=TheApp.Instance;
            AppState appState = app.AppState;
			ProPaidSubscription ps = appState.Subscription;
			if (ps != null && !String.IsNullOrWhiteSpace(ps.LicenseSerialNumber))
            {
                bool isValid=true;
                string msg = null;
                string title = null;

                if (!ps.IsValid())
                {
                    isValid = false;
                    // For any edition other than ProTrial or Professional, msg and title stay null
                    // and are passed to the dialog as null.
                    if (ps.Edition==Edition.ProTrial)
                    {
                        msg = Strings.ProTrialExpiredForm_ProTrialExpired;
                        title = Strings.ProTrialExpiredForm_ProTrialExpiredHeading;
                    }
                    else if (ps.Edition==Edition.Professional)
                    {
                        msg = Strings.ProTrialExpiredForm_SubscriptionExpired;
                        title = Strings.ProTrialExpiredForm_SubscriptionExpiredHeading;
                    }
                }

                if (!isValid)
                {
                    bool purchase = view.ShowProTrialExpiredForm(msg, title);
                    if (purchase)
                        app.Commands.Invoke(CommandType.PurchaseOnVssCom);
                    
                    // Remove subscription since it is expired
                    appState.Subscription = null;
                    appState.Save();
                    
                    // Runs after the save and before the event, so listeners of the edition change
                    // query a reset mediator.
                    IocContainer.ResetEditionMediatorSingleton();

                    app.FireOnEditionChangedEvent();
                }
            }
        }

        public void ComputeAndSetUITitle()
        {
            
            BrameVel.WinFormGui.EditionMediators.IEditionMediator editionManager = IocContainer.GetEditionMediator();
            // Example: LastProject "shop" and edition text "X" give "shop - X". A null LastProject
            // formats as empty, giving " - X".
            string title = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", TheApp.Instance.AppState.LastProject, editionManager.ProductNameWithEdition);
            
            view.SetTitle(title);
        }

        public void MainForm_Activated()
        {
            MainFormIPCController.Instance.SendMainFormActivated();
        }

    }
}
