/*
 * Registers the app's behaviour services with the injection container in three groups: background
 * behaviours under the shared IBackgroundBehavior interface, each keyed by class name, then lazily
 * created instances, then plain type registrations. The method ends with an alias that maps
 * IStartUpBehavior to whatever IAppStartUpBehavior resolves to. The alias uses a lambda, so the
 * lookup happens at resolve time, not during registration. Configuration is read once, partway
 * through, to decide whether the pension snapshot background behaviour is registered at all.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Analytics;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Behaviors.Customer;
using Bellalin.Mobile.Behaviors.Customer.Merge;
using Bellalin.Mobile.Behaviors.Customer.Messages;
using Bellalin.Mobile.Behaviors.DateTimes;
using Bellalin.Mobile.Behaviors.Documents;
using Bellalin.Mobile.Behaviors.LinkHandling;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.Behaviors.Onboarding;
using Bellalin.Mobile.Behaviors.PlatformAccounts;
using Bellalin.Mobile.Behaviors.StartUp;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Behaviors.TailoredOffers;
using SolsaVia.Core.Behaviors.AbTesting;
using SolsaVia.Core.Behaviors.ProspectOffers;
using SolsaVia.Core.Behaviors.Pensions;
using SolsaVia.Core.Behaviors.AppDetection;
using SolsaVia.Core.Behaviors.CommunicationCenter;
using SolsaVia.Core.Behaviors.Logout;
using SolsaVia.Core.Behaviors.MyDrive;
using SolsaVia.Core.Behaviors.Notifications;
using SolsaVia.Core.Behaviors.Offers;
using SolsaVia.Core.Behaviors.ProductHolding;
using SolsaVia.Core.Behaviors.Recovery;
using SolsaVia.Core.Behaviors.StartUp;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Models;
using SolsaVia.Core.Behaviors.SecurityFeature;

namespace SolsaVia.Core.Behaviors.Injection.Module
{
    /// <summary>
    /// Implements IModule so container setup can run it as one registration step; during
    /// registration the only thing it resolves is AppConfiguration.
    /// </summary>
    public class BehaviorModule : IModule
    {
        /// <summary>
        /// Background behaviours are registered first because that step resolves AppConfiguration
        /// from the container, which must already be registered when this module runs.
        /// </summary>
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // Only this step reads configuration; every registration made after it in this method
            // is unconditional.
            RegisterBackgroundBehaviors(container);

            // These are lazily registered instances, so each is created on first resolve and the
            // same object is returned afterwards, unlike the RegisterType entries below.
            container.LazyRegisterInstance<IAppDetectionBehavior, AppDetectionBehavior>();
            // StartUpBehavior is registered here under IAppStartUpBehavior, and the
            // IStartUpBehavior alias at the end of the method resolves through this entry. Both
            // interfaces therefore lead to the same lazily created StartUpBehavior. Changing this
            // line also changes what IStartUpBehavior returns.
            container.LazyRegisterInstance<IAppStartUpBehavior, StartUpBehavior>();
            container.LazyRegisterInstance<IGroupAccountDetailDisplayDataBehavior, GroupAccountDetailDisplayDataBehavior>();
            container.LazyRegisterInstance<IHomeDisplayDataBehavior, HomeDisplayDataBehavior>();
            container.LazyRegisterInstance<ILoyaltyBehavior, LoyaltyBehavior>();
            container.LazyRegisterInstance<ILogoutBehavior, LogoutBehavior>();
            container.LazyRegisterInstance<IUserTeardownBehavior, UserTeardownBehavior>();
            container.LazyRegisterInstance<IOnboardingBehavior, OnboardingBehavior>();
            container.LazyRegisterInstance<IPolicyWebJourneyBehavior, PolicyWebJourneyBehavior>();
            container.LazyRegisterInstance<IProspectOffersBehavior, ProspectOffersBehavior>();
            container.LazyRegisterInstance<IUserActivityMonitoringBehavior, UserActivityMonitoringBehavior>();
            container.LazyRegisterInstance<INorravoWebJourneyBehavior, NorravoWebJourneyBehavior>();

            // Registered as types, not lazy instances.
            container.RegisterType<ICommunicationCenterDisplayDataBehavior, CommunicationCenterDisplayDataBehavior>();
            container.RegisterType<ISecurityFeatureOnboardingBehavior, SecurityFeatureOnboardingBehavior>();
            container.RegisterType<IAbTestingBehavior, AbTestingBehavior>();
            container.RegisterType<IAbTestingRequestDataFactory, AbTestingRequestDataFactory>();
            container.RegisterType<IPensionGuidanceCallEligibilityChecker, PensionGuidanceCallEligibilityChecker>();
            container.RegisterType<ISnapshotJourneyBehavior, SnapshotJourneyBehavior>();
            container.RegisterType<IPensionSnapshotProviderWhitelist, PensionSnapshotProviderWhitelist>();
            // The constructor of MyDrivePermissionInstructionsBehavior takes IDeviceInfo and
            // ILocationOptionNameProvider, so both must be registered in the container for this
            // type to resolve.
            container.RegisterType<IMyDrivePermissionInstructionsBehavior, MyDrivePermissionInstructionsBehavior>();

            // The prompts that come with signing in (the login's handler asks for them).
            container.LazyRegisterInstance<IStartUpBehavior>(() => container.GetInstance<IAppStartUpBehavior>());
        }

        /// <summary>
        /// Every background behaviour is registered under IBackgroundBehavior with its class name
        /// as the key; the names must be unique or a later registration can replace an earlier one.
        /// </summary>
        private void RegisterBackgroundBehaviors(IAppContainer container)
        {
            // Keys come from nameof on the concrete class, so renaming a class changes its key;
            // any code that asks for a background behaviour by name would then need the new
            // string.
            container.RegisterType<IBackgroundBehavior, AbTestingBackgroundBehavior>(nameof(AbTestingBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, NewBusinessOffersContentBackgroundBehavior>(nameof(NewBusinessOffersContentBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, NotificationEventCampaignBackgroundBehavior>(nameof(NotificationEventCampaignBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, NotificationEventDpaBackgroundBehavior>(nameof(NotificationEventDpaBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, PolicyDetailsEventBackgroundBehavior>(nameof(PolicyDetailsEventBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, ProductHoldingBackgroundBehavior>(nameof(ProductHoldingBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, RecordLoginBackgroundBehavior>(nameof(RecordLoginBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, TailoredOfferSyncBackgroundBehavior>(nameof(TailoredOfferSyncBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, ProductsSyncBackgroundBehavior>(nameof(ProductsSyncBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, SubAccountSyncBackgroundBehavior>(nameof(SubAccountSyncBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, GroupAccountSyncBackgroundBehavior>(nameof(GroupAccountSyncBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, CustomerMessagesRetrievalBackgroundBehavior>(nameof(CustomerMessagesRetrievalBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, SessionManagementBackgroundBehavior>(nameof(SessionManagementBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, SessionTeardownBackgroundBehavior>(nameof(SessionTeardownBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, DocumentsRetrievalBackgroundBehavior>(nameof(DocumentsRetrievalBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, PlatformAccountRetrievalBackgroundBehavior>(nameof(PlatformAccountRetrievalBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, NewBusinessQuotesRetrievalBackgroundBehavior>(nameof(NewBusinessQuotesRetrievalBackgroundBehavior));
            container.RegisterType<IBackgroundBehavior, PasswordResetBackgroundBehavior>(nameof(PasswordResetBackgroundBehavior));
            // Every entry up to here is registered whatever the configuration; only the pension
            // snapshot entry below depends on a toggle.
            container.RegisterType<IBackgroundBehavior, LinkHandlingBackgroundBehavior>(nameof(LinkHandlingBackgroundBehavior));
            // The feature toggle is read once at registration time, so changing it later has no
            // effect until the container is built again.
            var appConfig = container.Resolve<AppConfiguration>();
            // FeatureToggles is read without a null check, so AppConfiguration must carry a
            // toggles object when this module runs.
            if (appConfig.FeatureToggles.PensionSnapshotEnabled)
            {
                // When the toggle is off, no pension snapshot background behaviour exists, so
                // nothing listens for its events.
                container.RegisterType<IBackgroundBehavior, PensionSnapshotBackgroundBehavior>(nameof(PensionSnapshotBackgroundBehavior));
            }
        }
    }
}
