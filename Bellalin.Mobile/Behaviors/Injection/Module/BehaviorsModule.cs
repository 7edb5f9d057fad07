/*
 * Registers the framework behaviours, state repositories, display-data mappers and factories with
 * the app container in one pass. Each line uses either LazyRegisterInstance or RegisterType. Some
 * registrations carry a name, so one interface can hold several implementations that are picked by
 * key.
 */
using Bellalin.Mobile.Application.Support.Developer;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Application.Support.Reflection;
using Bellalin.Mobile.Behaviors.AppReview;
using Bellalin.Mobile.Behaviors.AppUpdate;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Developer;
using Bellalin.Mobile.Behaviors.MyDrive.Onboarding;
using Bellalin.Mobile.Behaviors.Notifications;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Behaviors.TailoredOffers;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models.Developer;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;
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
            // These three are registered by interface alone, with no name.
            container.LazyRegisterInstance<IReplaceVehicleBehavior, ReplaceVehicleBehavior>();
            container.LazyRegisterInstance<IPensionSnapshotBehavior, PensionSnapshotBehavior>();
            container.LazyRegisterInstance<IPensionDetailsDataBehavior, PensionDetailsDataBehavior>();

            // Start-up prompts and web journeys.
            container.LazyRegisterInstance<IBasicRepository<AppUpdateState>, BasicSerializingRepository<AppUpdateState>>();
            // This behaviour's state repository is registered on the line above with the
            // serializing implementation; the MyDrive onboarding behaviour below is paired the
            // same way with its own state type.
            container.LazyRegisterInstance<IAppUpdateBehavior, AppUpdateBehavior>();
            container.LazyRegisterInstance<IAppReviewBehavior, AppReviewBehavior>();
            container.LazyRegisterInstance<INotificationsBehavior, NotificationsBehavior>();
            container.LazyRegisterInstance<IWebDeepLinkJourneyBehavior, WebDeepLinkJourneyBehavior>();

            // Session state cleared at logout, and the driving-score onboarding flag kept on the device.
            container.LazyRegisterInstance<ITailoredOffersBehavior, TailoredOffersBehavior>();
            container.LazyRegisterInstance<IPhotoVerificationBehavior, PhotoVerificationBehavior>();
            container.LazyRegisterInstance<IBasicRepository<MyDriveOnboardingState>, BasicSerializingRepository<MyDriveOnboardingState>>();
            container.LazyRegisterInstance<IMyDriveOnboardingBehavior, MyDriveOnboardingBehavior>();

            // The dashboard's cards. Product card mappers are resolved by name so that an app can
            // replace one ("LockedProductDisplayDataMapper" is the app's own).
            container.LazyRegisterInstance<IDisplayDataMapperFactory, DisplayDataMapperFactory>();
            // The key comes from the factory's own constant, so the name the factory looks up and
            // the name registered here stay the same.
            container.RegisterType<IProductDisplayDataMapper, ProductDisplayDataMapper>(DisplayDataMapperFactory.ProductDisplayDataMapperName);
            // The mappers and factories from here to the propositions factory are unnamed, one
            // implementation per interface.
            container.RegisterType<ITitleImageElementMapper, TitleImageElementMapper>();
            container.RegisterType<IPlatformAccountDisplayDataMapper, PlatformAccountDisplayDataMapper>();
            container.RegisterType<ISectionHeaderDisplayDataMapper, SectionHeaderDisplayDataMapper>();
            container.RegisterType<IUnsupportedProductsMessageDisplayDataMapper, UnsupportedProductsMessageDisplayDataMapper>();
            container.RegisterType<IGroupAccountDisplayDataFactory, GroupAccountDisplayDataFactory>();
            container.RegisterType<INorravoGroupAccountDisplayDataFactory, NorravoGroupAccountDisplayDataFactory>();
            container.RegisterType<IPropositionDisplayDataFactory, PropositionDisplayDataFactory>();

            // The dashboard's framework sections, resolved by name by the home screen.
            container.LazyRegisterInstance<IHomeDisplayDataEventCoordinator, HomeDisplayDataEventCoordinator>();
            // Four section factories share IDisplaySectionFactory and differ only by name. Because
            // nameof ties each key to its class name, renaming a class changes the key the home
            // screen must ask for.
            container.RegisterType<IDisplaySectionFactory, HeaderSectionFactory>(nameof(HeaderSectionFactory));
            container.RegisterType<IDisplaySectionFactory, CustomerMessageHighestPrioritySectionFactory>(nameof(CustomerMessageHighestPrioritySectionFactory));
            container.RegisterType<IDisplaySectionFactory, TailoredOffersSectionFactory>(nameof(TailoredOffersSectionFactory));
            container.RegisterType<IDisplaySectionFactory, PropositionSectionFactory>(nameof(PropositionSectionFactory));

            // The message centre.
            container.RegisterType<CommunicationCenter.ICommunicationCenterRetrievalBehavior, CommunicationCenter.CommunicationCenterBehavior>();
            container.RegisterType<CommunicationCenter.ICommunicationCenterFeedbackBehavior, CommunicationCenter.CommunicationCenterBehavior>();
            // The partial names resolve through the enclosing Bellalin.Mobile namespaces. The
            // ViewModels prefix keeps these types apart from the behaviours' CommunicationCenter
            // namespace used on the lines above.
            container.RegisterType<ViewModels.DisplayData.CommunicationCenter.ICommunicationCenterMessageDisplayDataMapper, ViewModels.DisplayData.CommunicationCenter.CommunicationCenterMessageDisplayDataMapper>();
            container.RegisterType<ViewModels.DisplayData.CommunicationCenter.ICommunicationCenterFooterDisplayDataMapper, ViewModels.DisplayData.CommunicationCenter.CommunicationCenterFooterDisplayDataMapper>();

            // The commands of cards shown with minimum data, by class name as the app's factory asks.
            container.RegisterType<IDisplayDataCommandCreator, MinimumDataDisplayCommandCreator>(nameof(MinimumDataDisplayCommandCreator));

            // Explore's offers and the quote journeys.
            container.LazyRegisterInstance<NewBusiness.INewBusinessOffersBehavior, NewBusiness.NewBusinessOffersBehavior>();
            container.RegisterType<ViewModels.DisplayData.Offers.NewBusiness.INewBusinessOfferCreator, ViewModels.DisplayData.Offers.NewBusiness.NewBusinessOfferCreator>();
            container.RegisterType<Quote.IQuoteWebJourneyBehavior, Quote.QuoteWebJourneyBehavior>();

            // The app swaps in its own ConfigurationChangeBehavior<T> in developer mode.
            DeveloperMode.IfActive(() =>
                container.LazyRegisterInstance<IConfigurationChangeBehavior, ConfigurationChangeBehavior<DeveloperModeConfigChanges>>());

            // MyDrive: activation, driving data, journeys and tips from the server.
            container.LazyRegisterInstance<MyDrive.Activation.IMyDriveActivationBehavior, MyDrive.Activation.MyDriveActivationBehavior>();
            // In this group only activation is a lazily registered instance; data, journeys and
            // insights are plain type registrations.
            container.RegisterType<MyDrive.Data.IMyDriveDataBehavior, MyDrive.Data.MyDriveDataBehavior>();
            container.RegisterType<MyDrive.Journeys.IMyDriveJourneyBehavior, MyDrive.Journeys.MyDriveJourneyBehavior>();
            container.RegisterType<MyDrive.IMyDriveInsightsContentBehavior, MyDrive.MyDriveInsightsContentBehavior>();

            // The feature toggles' developer screen reads the toggles' properties.
            container.LazyRegisterInstance<ITypeInspector, TypeInspector>();
        }
    }
}
