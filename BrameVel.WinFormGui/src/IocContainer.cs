/*
 * Registers implementations for project storage, file-name helpers, custom filters, administered
 * sites and the edition mediator with the StructureMap object factory. It also offers typed
 * getters over that factory. Bootstrap must run before any getter, and the edition mediator is a
 * singleton chosen from the current subscription. ResetEditionMediatorSingleton discards that
 * singleton and registers the choice again, so the next request reflects a changed subscription.
 */
using StructureMap;
using StructureMap.Configuration.DSL;
using StructureMap.Pipeline;
using System;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using log4net;

namespace BrameVel.WinFormGui
{
	public static class IocContainer
	{
		/// <summary>
		/// Set after the first configuration, so later Bootstrap calls register nothing again.
		/// </summary>
		private static bool initialized;

		// Custom registration logger
		private static ILog registrationLogger = LogManager.GetLogger("LicenseLogger");

		public static void Bootstrap()
		{
			if (initialized)
				return;
			ObjectFactory.Configure(delegate(ConfigurationExpression x)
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

		private static void SetEditionMediatorCreationLogic(ConfigurationExpression x)
		{
            // The first mediator resolved is reused by every GetEditionMediator call until
            // ResetEditionMediatorSingleton ejects it.
            var obj = ((Registry)x).For<IEditionMediator>().Singleton();
            obj.ConditionallyUse(delegate(ConditionalInstance<IEditionMediator>.ConditionalInstanceExpression o)
			{
				try
				{
					// Check registration status
					ProPaidSubscription subscription = TheApp.Instance.AppState.Subscription;
					LogStatus(subscription);

					// Both conditions need a valid subscription, so an invalid Professional
					// subscription falls through to the default, while a valid ProTrial one gets
					// ProTrialEditionMediator.
					o.If(c => subscription != null && subscription.IsValid() && subscription.Edition == AppServiceReference.Edition.Professional)
						.ThenIt.Is.Type<ProEditionMediator>();

					o.If(c => subscription != null && subscription.IsValid() && subscription.Edition == AppServiceReference.Edition.ProTrial)
						.ThenIt.Is.Type<ProTrialEditionMediator>();
				}
				finally
				{
					// Set in finally so a default exists even if reading or logging the
					// subscription throws; a null subscription, or one that matches no condition,
					// resolves to CommunityEditionMediator.
					o.TheDefault.Is.Type<CommunityEditionMediator>();
				}
			});
		}

		private static void LogStatus(ProPaidSubscription subscription)
		{
			if (subscription == null)
			{
				registrationLogger.Info("User is not subscribed");
			}
			else
			{
				registrationLogger.InfoFormat("Edition: {0}", subscription.Edition.ToString());

				registrationLogger.InfoFormat("The subscription is {0} valid",
					(subscription.IsValid() ? "" : "not"));
			}
		}

		public static void ResetEditionMediatorSingleton()
		{
			registrationLogger.Info("Edition mediator singleton reset");

			// Ejecting first drops the cached singleton, so the new registration reads the
			// subscription again.
			ObjectFactory.EjectAllInstancesOf<IEditionMediator>();
			ObjectFactory.Configure(delegate (ConfigurationExpression x)
			{
				SetEditionMediatorCreationLogic(x);
			});
		}

		public static ProjectCollection GetProjectCollection()
		{
			ProjectCollection instance = ObjectFactory.GetInstance<ProjectCollection>();			
			// Init runs on every call, and its result is not checked, unlike the filter getters
			// below.
			instance.Init();

			return instance;
		}

		public static IProjectsHandler GetProjectsHandler()
		{
			return ObjectFactory.GetInstance<IProjectsHandler>();
		}

		public static IFSNameHelper GetFileSystemNameHelper()
		{
			return ObjectFactory.GetInstance<IFSNameHelper>();
		}

		public static CustomFilterCollection GetCustomFilterCollection()
		{
			var instance = ObjectFactory.GetInstance<CustomFilterCollection>();
			// Returns null when Init reports failure, so callers must handle a missing collection.
			return instance.Init() ? instance : null;
		}

		public static ExpressionsSetCollection GetExpressionsSetCollection()
		{
			var instance = ObjectFactory.GetInstance<ExpressionsSetCollection>();
			return instance.Init() ? instance : null;
		}

		public static AdministeredSiteCollection GetAdministeredSiteCollection()
		{
			var instance = ObjectFactory.GetInstance<AdministeredSiteCollection>();
			instance.Init();

			return instance;
		}

		public static IEditionMediator GetEditionMediator()
		{
			return ObjectFactory.GetInstance<IEditionMediator>();
		}

		public static ILog GetRegistrationLogger()
		{
			return registrationLogger;
		}
	}
}
