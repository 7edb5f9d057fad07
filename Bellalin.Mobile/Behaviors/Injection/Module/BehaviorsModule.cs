using Bellalin.Mobile.Application.Support.Developer;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.AppReview;
using Bellalin.Mobile.Behaviors.AppUpdate;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Developer;
using Bellalin.Mobile.Behaviors.Notifications;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models.Developer;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Section;

namespace Bellalin.Mobile.Behaviors.Injection.Module
{
    /// <summary>
    /// The framework's behaviours that the app uses but does not register itself. Those holding
    /// session state are single instances.
    /// </summary>
    public class BehaviorsModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<IReplaceVehicleBehavior, ReplaceVehicleBehavior>();
            container.LazyRegisterInstance<IPensionSnapshotBehavior, PensionSnapshotBehavior>();
            container.LazyRegisterInstance<IPensionDetailsDataBehavior, PensionDetailsDataBehavior>();

            // Start-up prompts and web journeys (jobs 27, 28).
            container.LazyRegisterInstance<IBasicRepository<AppUpdateState>, BasicSerializingRepository<AppUpdateState>>();
            container.LazyRegisterInstance<IAppUpdateBehavior, AppUpdateBehavior>();
            container.LazyRegisterInstance<IAppReviewBehavior, AppReviewBehavior>();
            container.LazyRegisterInstance<INotificationsBehavior, NotificationsBehavior>();
            container.LazyRegisterInstance<IWebDeepLinkJourneyBehavior, WebDeepLinkJourneyBehavior>();

            // The dashboard's framework sections, resolved by name by the home screen.
            container.LazyRegisterInstance<IHomeDisplayDataEventCoordinator, HomeDisplayDataEventCoordinator>();
            container.RegisterType<IDisplaySectionFactory, HeaderSectionFactory>(nameof(HeaderSectionFactory));
            container.RegisterType<IDisplaySectionFactory, CustomerMessageHighestPrioritySectionFactory>(nameof(CustomerMessageHighestPrioritySectionFactory));
            container.RegisterType<IDisplaySectionFactory, TailoredOffersSectionFactory>(nameof(TailoredOffersSectionFactory));
            container.RegisterType<IDisplaySectionFactory, PropositionSectionFactory>(nameof(PropositionSectionFactory));

            // The app swaps in its own ConfigurationChangeBehavior<T> in developer mode.
            DeveloperMode.IfActive(() =>
                container.LazyRegisterInstance<IConfigurationChangeBehavior, ConfigurationChangeBehavior<DeveloperModeConfigChanges>>());
        }
    }
}
