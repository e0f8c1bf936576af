/*
 * Wires the application's services into StructureMap's global ObjectFactory and hands them out
 * through static getters. Bootstrap must run before any getter, because it registers the project,
 * file-name, filter and site types and the edition-mediator rules. The edition mediator is a
 * singleton picked from the current subscription, and ResetEditionMediatorSingleton discards it
 * and rebuilds the rules so the next request picks again. Several getters call Init on the
 * resolved object before returning it, and two return null when Init reports failure.
 */
using StructureMap;
using System;
using BrameVel.WinFormGui.Controls.Managers;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.RecentItems;

namespace BrameVel.WinFormGui
{
    public static class IocContainer
    {
        /// <summary>
        /// Logger named "LicenseLogger", used for subscription and edition messages and shared with
        /// callers through GetRegistrationLogger.
        /// </summary>
        static log4net.ILog registrationLogger = log4net.LogManager.GetLogger("LicenseLogger");

        /// <summary>
        /// Set only after the first registration finishes, so later Bootstrap calls return without
        /// registering again.
        /// </summary>
        static bool initialized = false;

        public static void Bootstrap()
        {
            if (initialized)
                return;

            ObjectFactory.Configure(x =>
                                        {
                                            x.For<IProjectsHandler>().Use<ProjectsFSHandler>();
                                            x.For<ProjectCollection>().Use<ProjectCollection>();
                                            x.For<IFSNameHelper>().Use<FSNameHelper>();
                                            x.For<CustomFilterCollection>().Use<CustomFilterCollection>();
                                            x.For<AdministeredSiteCollection>().Use<AdministeredSiteCollection>();
                                            SetEditionMediatorCreationLogic(x);
                                        });

            initialized = true;
        }

        /// <summary>
        /// Called from Bootstrap and again from ResetEditionMediatorSingleton, so both build the
        /// same selection rules.
        /// </summary>
        private static void SetEditionMediatorCreationLogic(ConfigurationExpression x)
        {
            x.For<IEditionMediator>().Singleton().ConditionallyUse(o =>
                                                     {

                                                             try
                                                             {
                                                                 // The subscription is read once, when this rule set
                                                                 // is built, and the conditions below use that
                                                                 // captured value rather than reading it again.
                                                                 var subscription = TheApp.Instance.AppState.Subscription;
                                                                 LogStatus(subscription);

                                                                 // A subscription is used only if it is non-null and
                                                                 // valid. For example, a valid Professional
                                                                 // subscription resolves ProEditionMediator, while an
                                                                 // expired one of any edition falls to the default.
                                                                 o.If(c =>
                                                                     subscription != null
                                                                     &&
                                                                     subscription.IsValid()
                                                                     &&
                                                                     subscription.Edition == AppServiceReference.Edition.Professional)
                                                                     .ThenIt.Is.Type<ProEditionMediator>();

                                                                 o.If(c =>
                                                                     subscription != null
                                                                     &&
                                                                     subscription.IsValid()
                                                                     &&
                                                                     subscription.Edition == AppServiceReference.Edition.ProTrial)
                                                                     .ThenIt.Is.Type<ProTrialEditionMediator>();

                                                             }
                                                             finally
                                                             {
                                                                 // Inside finally so the Community default is still
                                                                 // registered when reading the subscription or
                                                                 // logging throws, although that exception still
                                                                 // leaves the method.
                                                                 o.TheDefault.Is.Type<CommunityEditionMediator>();
                                                             }
                                                         });
        }

        static void LogStatus(AppServiceReference.ProPaidSubscription subscription)
        {
            if (subscription == null)
            {
                registrationLogger.Info("User is not subscribed");
            }
            else
            {
                registrationLogger.InfoFormat("Edition: {0}", subscription.Edition.ToString());
                // A valid subscription inserts an empty string, and an invalid one inserts "not".
                registrationLogger.InfoFormat("The subscription is {0} valid", subscription.IsValid() ? "" : "not"); 
            }
        }

        /// <summary>
        /// Ejecting first drops the cached singleton, and re-configuring then re-reads the
        /// subscription, so a later GetEditionMediator reflects the current subscription.
        /// </summary>
        public static void ResetEditionMediatorSingleton()
        {
            registrationLogger.Info("Edition mediator singleton reset");

            ObjectFactory.EjectAllInstancesOf<IEditionMediator>();
            ObjectFactory.Configure(x =>
            {
                SetEditionMediatorCreationLogic(x);
            });
        }

        /// <summary>
        /// Init runs on every call, on whatever instance the container returns, and its result is
        /// not checked.
        /// </summary>
        public static ProjectCollection GetProjectCollection()
        {
            var instance = ObjectFactory.GetInstance<ProjectCollection>();

            instance.Init();

            return instance;
        }

        public static IProjectsHandler GetProjectsHandler()
        {
            var instance = ObjectFactory.GetInstance<IProjectsHandler>();

            return instance;
        }

        public static IFSNameHelper GetFileSystemNameHelper()
        {
            var instance = ObjectFactory.GetInstance<IFSNameHelper>();
            return instance;
        }

        /// <summary>
        /// Returns null when Init returns false, so callers must check for null before using the
        /// collection.
        /// </summary>
        public static CustomFilterCollection GetCustomFilterCollection()
        {
            var instance = ObjectFactory.GetInstance<CustomFilterCollection>();

            if (!instance.Init())
                return null;

            return instance;
        }

        /// <summary>
        /// Same null-on-failed-Init contract as GetCustomFilterCollection.
        /// </summary>
        public static ExpressionsSetCollection GetExpressionsSetCollection()
        {
            var instance = ObjectFactory.GetInstance<ExpressionsSetCollection>();

            if (!instance.Init())
                return null;

            return instance;
        }

        public static AdministeredSiteCollection GetAdministeredSiteCollection()
        {
            var instance = ObjectFactory.GetInstance<AdministeredSiteCollection>();

            instance.Init();

            return instance;
        }

        /// <summary>
        /// Returns the cached singleton chosen by the rules in SetEditionMediatorCreationLogic
        /// until ResetEditionMediatorSingleton ejects it.
        /// </summary>
        public static IEditionMediator GetEditionMediator()
        {
            var editionMediator = ObjectFactory.GetInstance<IEditionMediator>();

            return editionMediator;
        }

        public static log4net.ILog GetRegistrationLogger()
        {
            return registrationLogger;
        }
    }
}
