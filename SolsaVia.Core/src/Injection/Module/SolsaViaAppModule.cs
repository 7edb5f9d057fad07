/*
 * Registers the app's repositories, mappers, converters, view-model creators, factories,
 * migrations and analytics hooks with a dependency container, pairing each interface with the
 * class that implements it. All the work happens in RegisterWithContainer, which makes the
 * registrations one after another in a single pass and returns nothing. The module holds no state
 * besides two constant registration names. It uses three container calls: LazyRegisterInstance,
 * RegisterType and ReplaceRegisteredType. When one interface has several implementations, each
 * registration carries a string name, and that name is the only thing here that tells them apart.
 */
using Bellalin.Mobile.Application.Support.Analytics.Context;
using Bellalin.Mobile.Application.Support.Analytics.Interpreters;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Behaviors.Analytics;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Behaviors.LinkHandling;
using Bellalin.Mobile.Behaviors.MyDrive.Data;
using Bellalin.Mobile.Behaviors.MyDrive.Journeys;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.Converter.Validation;
using Bellalin.Mobile.Data;
using Bellalin.Mobile.Extensions;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Configuration.Corporate;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Migrations;
using Bellalin.Mobile.Services.Content;
using Bellalin.Mobile.Services.Content.Campaigns;
using Bellalin.Mobile.Services.Content.Context;
using Bellalin.Mobile.Services.Mapper.InvestmentsTranslations;
using Bellalin.Mobile.Services.Mapper.Portfolio;
using Bellalin.Mobile.Services.Mapper.Portfolio.Default;
using Bellalin.Mobile.Services.Users.PinCode;
using Bellalin.Mobile.UserActivity;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Account.Authentication;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.RetrievalSyncing;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.Products.Insurance;
using Bellalin.Mobile.ViewModels.DisplayData.Section;
using Bellalin.Mobile.ViewModels.Explore.ProductInformation;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.NewBusiness;
using Bellalin.Mobile.ViewModels.Notifications;
using Bellalin.Mobile.ViewModels.Pensions.Content.MA01;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Products;
using Bellalin.Mobile.ViewModels.Products.Detail.Insurance;
using Bellalin.Mobile.ViewModels.Products.Information;
using Bellalin.Mobile.ViewModels.Profile;
using Bellalin.Mobile.ViewModels.Reminders;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Sort;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Converters;
using SolsaVia.Core.Analytics;
using SolsaVia.Core.Analytics.Interpreters;
using SolsaVia.Core.Behaviors.MyDrive.RequiredDataProviders;
using SolsaVia.Core.Behaviors.MyDrive.Repositories;
using SolsaVia.Core.ContentValidators;
using SolsaVia.Core.Converter;
using SolsaVia.Core.Converter.MyDrive;
using SolsaVia.Core.Converter.ProductDetail;
using SolsaVia.Core.Converter.Support;
using SolsaVia.Core.Data;
using SolsaVia.Core.LinkInterpreters;
using SolsaVia.Core.Mappers;
using SolsaVia.Core.Mappers.Campaigns;
using SolsaVia.Core.Mappers.OAPS;
using SolsaVia.Core.Models;
using SolsaVia.Core.Models.AbTesting;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.Models.DisplayData.MyDrive;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.Models.DisplayData.Products.Insurance;
using SolsaVia.Core.Repositories;
using SolsaVia.Core.Repositories.Migrations;
using SolsaVia.Core.Services;
using SolsaVia.Core.Services.DTO;
using SolsaVia.Core.Support.Analytics;
using SolsaVia.Core.Timer;
using SolsaVia.Core.ViewModels;
using SolsaVia.Core.ViewModels.Account;
using SolsaVia.Core.ViewModels.Account.Authentication;
using SolsaVia.Core.ViewModels.Claim;
using SolsaVia.Core.ViewModels.DisplayData.Products;
using SolsaVia.Core.ViewModels.DisplayData.Products.Insurance;
using SolsaVia.Core.ViewModels.DisplayData.Section;
using SolsaVia.Core.ViewModels.Explore;
using SolsaVia.Core.ViewModels.Mvx;
using SolsaVia.Core.ViewModels.Notifications;
using SolsaVia.Core.ViewModels.Notifications.Behaviours;
using SolsaVia.Core.ViewModels.Offers;
using SolsaVia.Core.ViewModels.Pensions;
using SolsaVia.Core.ViewModels.Pensions.Content.MA01;
using SolsaVia.Core.ViewModels.Pensions.Tabs;
using SolsaVia.Core.ViewModels.Products;
using SolsaVia.Core.ViewModels.Products.Detail.Cancellation;
using SolsaVia.Core.ViewModels.Products.Detail.Dpa.Factories;
using SolsaVia.Core.ViewModels.Products.Detail.ExcessManagement;
using SolsaVia.Core.ViewModels.Products.Detail.Health;
using SolsaVia.Core.ViewModels.Products.Detail.Home;
using SolsaVia.Core.ViewModels.Products.Detail.Home.Voluntary;
using SolsaVia.Core.ViewModels.Products.Detail.Motor;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline.Tabs;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;
using SolsaVia.Core.ViewModels.Products.Detail.SolsaViaSaveForLater;
using SolsaVia.Core.ViewModels.Products.Detail.Renew;
using SolsaVia.Core.ViewModels.Products.Detail.Response;
using SolsaVia.Core.ViewModels.Products.Detail.Travel;
using SolsaVia.Core.ViewModels.Products.Detail.VehiclesInformation.AdditionalDriver;
using SolsaVia.Core.ViewModels.Profile;
using SolsaVia.Core.ViewModels.Profile.MyDetails;
using SolsaVia.Core.ViewModels.Resources.Authentication;
using SolsaVia.Core.Support.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.CallToAction;
using SolsaVia.Core.Services.Factories;
using SolsaVia.Core.ViewModels.Products.Command;
using SolsaVia.Core.ViewModels.MyDrive;
using SolsaVia.Core.ViewModels.DisplayData.MyDrive;
using SolsaVia.Core.ViewModels.DisplayData.Section.MyDrive;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using SolsaVia.Core.ViewModels.MyDrive.Dialogs;
using SolsaVia.Core.Converter.Mappers.MyDrive;
using SolsaVia.Core.Mappers.ExpandableCard;
using SolsaVia.Core.ViewModels.MyDrive.JourneyDetail;
using Bellalin.Mobile.ViewModels.Profile.Help;
using SolsaVia.Core.ViewModels.DisplayData.NewBusinessQuotes;

namespace SolsaVia.Core.Injection.Module
{
    /// <summary>
    /// Implements IModule so that a container can be filled from this one class. Each mapping from
    /// interface to class for this app lives in the method below, so a new or swapped service is
    /// added by inserting a single call there.
    /// </summary>
    public class SolsaViaAppModule : IModule
    {
        /// <summary>
        /// Registration name for the UserMigration entry of IRepositoryMigration. It is a constant
        /// rather than an inline literal, so the name used for that migration is set in one place.
        /// </summary>
        private const string MigrationAppUserName = "AppUser";
        /// <summary>
        /// Registration name for the TableMigration entry of IRepositoryMigration. It must differ
        /// from MigrationAppUserName, because the two migrations share one interface and only their
        /// names tell them apart.
        /// </summary>
        private const string MigrationTableName = "Tables";

        /// <summary>
        /// Makes every registration in straight-line source order, with no branches, so every call
        /// below runs on every invocation. The registrations are grouped by area: repositories and
        /// small services come first, then product detail converters and creators, new-business and
        /// pension factories, MyDrive mappers, link and display-data entries, migrations, and
        /// finally analytics interpreters and context providers.
        /// </summary>
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // These opening entries go through LazyRegisterInstance, not RegisterType.
            // AbTestingConfig, AppStartUpData and, further down, CorporateConfiguration all map to
            // the generic BasicInMemoryRepository closed over their own type. The generic
            // IBasicRepository therefore gets a separate registration for each model type.
            container.LazyRegisterInstance<IBasicRepository<AbTestingConfig>, BasicInMemoryRepository<AbTestingConfig>>();
            // SessionState is the one model in this group backed by a dedicated repository class
            // instead of the generic in-memory one.
            container.LazyRegisterInstance<IBasicRepository<SessionState>, SessionStateRepository>();
            // AppStartUpData uses the same generic in-memory repository as AbTestingConfig, closed
            // over its own model type.
            container.LazyRegisterInstance<IBasicRepository<AppStartUpData>, BasicInMemoryRepository<AppStartUpData>>();

            // These are single, unnamed services that are still registered through
            // LazyRegisterInstance. They cover product operations, diagnostics, web page handling
            // and phone number conversion.
            container.LazyRegisterInstance<IProductOperationMapper, ProductOperationMapper>();
            container.LazyRegisterInstance<IDiagnosticsOperationService, DiagnosticsOperationService>();
            container.LazyRegisterInstance<IProductDiagnosticsOperationService, ProductDiagnosticsOperationService>();
            container.LazyRegisterInstance<IWebPageHandler, WebPageHandler>();
            container.LazyRegisterInstance<IPhoneNumberConverter, PhoneNumberConverter>();

            // These are header, footer and retrieval components for DPA status, quote headers,
            // group accounts and the online motor header. Like the entries above, they are
            // registered through LazyRegisterInstance.
            container.LazyRegisterInstance<IDpaStatusChecker, DpaStatusChecker>();
            container.LazyRegisterInstance<IHeaderDisplayDataMapper, HeaderDisplayDataMapper>();
            container.LazyRegisterInstance<IFindQuoteHeaderMapper, FindQuoteHeaderMapper>();
            container.LazyRegisterInstance<INewBusinessQuotesHeaderMapper, NewBusinessQuotesHeaderMapper>();
            container.LazyRegisterInstance<INewBusinessQuotesRetrievalBehavior, NewBusinessQuotesRetrievalBehavior>();
            container.LazyRegisterInstance<IGroupAccountHeaderDisplayDataMapper, GroupAccountHeaderDisplayDataMapper>();
            container.LazyRegisterInstance<IGroupAccountFooterDisplayDataMapper, GroupAccountFooterDisplayDataMapper>();
            container.LazyRegisterInstance<IBellalinOnlineHeaderDisplayDataMapper, BellalinOnlineHeaderDisplayDataMapper>();
            // ProspectOfferContent is stored through BasicSerializingRepository, not the in-memory
            // variant. Its content validator is registered further down, as
            // IContentValidator<ProspectOfferContent>.
            container.LazyRegisterInstance<IBasicRepository<ProspectOfferContent>, BasicSerializingRepository<ProspectOfferContent>>();

            // CorporateConfiguration is the third model mapped to the generic in-memory
            // repository.
            container.LazyRegisterInstance<IBasicRepository<CorporateConfiguration>, BasicInMemoryRepository<CorporateConfiguration>>();

            // From here on, registrations use RegisterType. The call has no name argument unless
            // an interface gets several implementations.
            container.RegisterType<IUserService, UserService>();
            container.RegisterType<IServerStatusAnalyticsMapper, ServerStatusAnalyticsMapper>();
            container.RegisterType<IVehicleDisplayDataConverter, VehicleDisplayDataConverter>();
            container.RegisterType<ISupportItemTitleConverter, AppSupportItemTitleConverter>();
            container.RegisterType<IContactUsDataConverter, AppContactUsDataConverter>();
            container.RegisterType<IMigrationService, MigrationService>();
            // IProductDetailCallToActionBuilder is closed over a product type, so pensions,
            // investments and protection each get their own builder. A new product type needs its
            // own closed registration here.
            container.RegisterType<IProductDetailCallToActionBuilder<PensionProduct>, PensionDetailCallToActionBuilder>();
            container.RegisterType<IProductDetailCallToActionBuilder<InvestmentProduct>, InvestmentBondDetailCallToActionBuilder>();
            container.RegisterType<IProductDetailCallToActionBuilder<ProtectionProduct>, ProtectionDetailCallToActionBuilder>();

            // These converters cover the parts of a home product: buildings cover, excess,
            // contents cover and home detail.
            container.RegisterType<IBuildingsCoverDisplayDataConverter, BuildingsCoverDisplayDataConverter>();
            container.RegisterType<IHomeExcessDisplayDataConverter, HomeExcessDisplayDataConverter>();
            container.RegisterType<IContentsCoverDisplayDataConverter, ContentsCoverDisplayDataConverter>();
            container.RegisterType<IHomeDetailDisplayDataConverter, HomeDetailDisplayDataConverter>();

            // IProductDisplayDataConverter takes a product type and a display-data type. Each pair
            // below, for example MotorProduct with MotorDisplayData, is registered separately with
            // its own converter.
            container.RegisterType<IProductDisplayDataConverter<ProtectionProduct, ProtectionDisplayData>, ProtectionProductDisplayDataConverter>();
            // BellalinPlus has its own converter interface and sits among the protection and
            // product converters.
            container.RegisterType<IBellalinPlusDisplayDataConverter, BellalinPlusDisplayDataConverter>();

            // These are the travel, home, motor, response and private health insurance
            // product-to-display-data converters. Each is closed over a matching product and
            // display-data pair.
            container.RegisterType<IProductDisplayDataConverter<TravelProduct, TravelDisplayData>, TravelProductDisplayDataConverter>();
            container.RegisterType<IProductDisplayDataConverter<HomeProduct, HomeDisplayData>, HomeProductDisplayDataConverter>();
            container.RegisterType<IProductDisplayDataConverter<MotorProduct, MotorDisplayData>, MotorProductDisplayDataConverter>();
            container.RegisterType<IProductDisplayDataConverter<ResponseProduct, ResponseDisplayData>, ResponseProductDisplayDataConverter>();
            container.RegisterType<IProductDisplayDataConverter<PrivateHealthInsuranceProduct, PrivateHealthInsuranceDisplayData>, PrivateHealthInsuranceProductDisplayDataConverter>();

            // These are view-model creators for product detail and detail-information screens, one
            // interface per product type. Command factories, the app start tracker and the quote
            // detail creator follow them in the same block.
            container.RegisterType<IPrivateHealthInsuranceDetailsViewModelCreator, PrivateHealthInsuranceDetailsViewModelCreator>();
            container.RegisterType<ITravelDetailsViewModelCreator, TravelDetailsViewModelCreator>();
            container.RegisterType<IMotorDetailsViewModelCreator, MotorDetailsViewModelCreator>();
            container.RegisterType<IHomeDetailsViewModelCreator, HomeDetailsViewModelCreator>();
            container.RegisterType<IResponseDetailsViewModelCreator, ResponseDetailsViewModelCreator>();
            container.RegisterType<IInformationPopupCommandFactory, InformationPopupCommandFactory>();
            container.RegisterType<IHomeDetailsInformationViewModelCreator, HomeDetailsInformationViewModelCreator>();
            container.RegisterType<IMotorDetailsInformationViewModelCreator, MotorDetailsInformationViewModelCreator>();
            container.RegisterType<IPrivateHealthInsuranceDetailsInformationViewModelCreator, PrivateHealthInsuranceDetailsInformationViewModelCreator>();
            container.RegisterType<IAppStartTracker, AppStartTracker>();
            container.RegisterType<IOfferCommandFactory, OfferCommandFactory>();
            container.RegisterType<INewBusinessOfferTabViewModelFactory, NewBusinessOfferTabViewModelFactory>();
            container.RegisterType<IQuoteDetailViewModelCreator, QuoteDetailViewModelCreator>();

            // AppUserActivity gets a dedicated repository class, and unlike the earlier
            // repositories it is registered with RegisterType.
            container.RegisterType<IBasicRepository<AppUserActivity>, AppUserActivityRepository>();
            // This maps the concrete BaseViewModel class, not an interface, to
            // BaseSolsaViaViewModel.
            container.RegisterType<BaseViewModel, BaseSolsaViaViewModel>();
            // This validator targets the same ProspectOfferContent type whose serializing
            // repository is registered above.
            container.RegisterType<IContentValidator<ProspectOfferContent>, ProspectOfferContentValidator>();

            // These are new-business command and mapper factories and the home child view-model
            // factory. They come just before the two named quote mappers that share one interface.
            container.RegisterType<INewBusinessOfferCommandCreator, NewBusinessOfferCommandCreator>();
            container.RegisterType<IHomeChildViewModelFactory, HomeChildViewModelFactory>();
            container.RegisterType<INewBusinessQuoteMapperFactory, NewBusinessQuoteMapperFactory>();
            // Motor and home quote mappers both implement INewBusinessQuoteDisplayDataMapper. They
            // are registered under names that match their class names.
            container.RegisterType<INewBusinessQuoteDisplayDataMapper, MotorNewBusinessQuoteDisplayDataMapper>("MotorNewBusinessQuoteDisplayDataMapper");
            container.RegisterType<INewBusinessQuoteDisplayDataMapper, HomeNewBusinessQuoteDisplayDataMapper>("HomeNewBusinessQuoteDisplayDataMapper");

            // These are pension tab and single-payment progress factories.
            container.RegisterType<IPensionTabViewModelFactory, PensionTabViewModelFactory>();
            container.RegisterType<ISinglePaymentProgressElementCreator, SinglePaymentProgressElementCreator>();

            // These are MFA navigation-data factories and the logged-in handler.
            container.RegisterType<IMfaActivationCompleteNavigationDataFactory, MfaActivationCompleteNavigationDataFactory>();
            container.RegisterType<IUserLoggedInHandler, UserLoggedInHandler>();
            container.RegisterType<IMfaHelpNavigationDataFactory, MfaHelpNavigationDataFactory>();

            // ProductSectionFactory carries a name even though it is the only
            // IDisplaySectionFactory registered in this method.
            container.RegisterType<IDisplaySectionFactory, ProductSectionFactory>("ProductSectionFactory");
            // This entry is the online motor details feature toggle provider. It is followed by
            // the percentage random generator.
            container.RegisterType<IBellalinOnlineMotorDetailsFeatureToggleProvider, BellalinOnlineMotorDetailsFeatureToggleProvider>();
            container.RegisterType<IPercentageRandomGenerator, PercentageRandomGenerator>();
            // The detail and manage tabs share IBellalinOnlineMotorTab, and their name strings
            // repeat their class names.
            container.RegisterType<IBellalinOnlineMotorTab, BellalinOnlineMotorDetailTabViewModel>("BellalinOnlineMotorDetailTabViewModel");
            container.RegisterType<IBellalinOnlineMotorTab, BellalinOnlineMotorManageTabViewModel>("BellalinOnlineMotorManageTabViewModel");

            // The score, journeys and insights tabs share IMyDriveTabViewModel, each under its
            // class name.
            container.RegisterType<IMyDriveTabViewModel, MyDriveScoreTabViewModel>("MyDriveScoreTabViewModel");
            container.RegisterType<IMyDriveTabViewModel, MyDriveJourneysTabViewModel>("MyDriveJourneysTabViewModel");
            container.RegisterType<IMyDriveTabViewModel, MyDriveInsightsTabViewModel>("MyDriveInsightsTabViewModel");

            // These are MyDrive score status, test data providers, card and score display mappers,
            // and the completion state calculator. Each one is a single unnamed registration.
            container.RegisterType<IMyDriveScoreStatusConverter, MyDriveScoreStatusConverter>();
            container.RegisterType<IJourneyTestDataProvider, JourneyTestDataProvider>();
            container.RegisterType<IJourneyDetailTestDataProvider, JourneyDetailTestDataProvider>();
            container.RegisterType<IScoreTestDataProvider, ScoreTestDataProvider>();
            container.RegisterType<IInsightsTestDataProvider, InsightsTestDataProvider>();
            container.RegisterType<IJourneyCardDisplayDataMapper, JourneyCardDisplayDataMapper>();
            container.RegisterType<IMyDriveScoreSummaryDisplayDataMapper, MyDriveScoreSummaryDisplayDataMapper>();
            container.RegisterType<ISummaryBreakdownDisplayDataMapper, SummaryBreakdownDisplayDataMapper>();
            container.RegisterType<IMyDriveInsightsDetailScoreDisplayDataMapper, MyDriveInsightsDetailScoreDisplayDataMapper>();
            container.RegisterType<IMyDriveInsightsOverallScoreDisplayDataMapper, MyDriveInsightsOverallScoreDisplayDataMapper>();
            container.RegisterType<ICompletionStateCalculator, CompletionStateCalculator>();

            // WebTransferLinkInterpreter is registered under a name that matches its class.
            container.RegisterType<ILinkInterpreter, WebTransferLinkInterpreter>("WebTransferLinkInterpreter");
            // IProductDisplayDataFactory is registered with ReplaceRegisteredType rather than
            // RegisterType.
            container.ReplaceRegisteredType<IProductDisplayDataFactory, ProductDisplayDataFactory>();
            // These two IHighPriorityPropositionDisplayDataMapper entries use short names,
            // "Snapshot" and "MyDrive", not their class names as most named entries here do.
            container.RegisterType<IHighPriorityPropositionDisplayDataMapper, SnapshotHighPriorityPropositionDisplayDataMapper>("Snapshot");
            container.RegisterType<IHighPriorityPropositionDisplayDataMapper, MyDriveHighPriorityPropositionDisplayDataMapper>("MyDrive");

            // The two migrations share IRepositoryMigration and are told apart by the constants
            // declared on the class.
            container.RegisterType<IRepositoryMigration, UserMigration>(MigrationAppUserName);
            container.RegisterType<IRepositoryMigration, TableMigration>(MigrationTableName);

            // AnalyticsBackgroundBehavior is the one IBackgroundBehavior registered here, and it
            // is named after its class.
            container.RegisterType<IBackgroundBehavior, AnalyticsBackgroundBehavior>("AnalyticsBackgroundBehavior");
            // This is a long run of named IAnalyticsInterpreter entries, one for each success or
            // error outcome: registration, login, customer and product retrieval, pension
            // snapshots, documents, offers, payments, MFA steps, guest users and policy
            // validation. Each name repeats its class name, so the names stay distinct as long as
            // the classes do.
            container.RegisterType<IAnalyticsInterpreter, UserRegistrationErrorAnalyticsInterpreter>("UserRegistrationErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, LoginProcessErrorAnalyticsInterpreter>("LoginProcessErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, LoginSuccessAnalyticsInterpreter>("LoginSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, CustomerRetrievalErrorAnalyticsInterpreter>("CustomerRetrievalErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, ProductRetrievalFailedAnalyticsInterpreter>("ProductRetrievalFailedAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, ProductRetrievalAbortedAnalyticsInterpreter>("ProductRetrievalAbortedAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, ProductRetrievalSuccessAnalyticsInterpreter>("ProductRetrievalSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, ProductsRetrievalCompletedAnalyticsInterpreter>("ProductsRetrievalCompletedAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, SelfRegistrationErrorAnalyticsInterpreter>("SelfRegistrationErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, PensionSnapshotRetrievalErrorAnalyticsInterpreter>("PensionSnapshotRetrievalErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, PensionSnapshotRetrievalSuccessAnalyticsInterpreter>("PensionSnapshotRetrievalSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, PensionSnapshotRetrievalServiceErrorAnalyticsInterpreter>("PensionSnapshotRetrievalServiceErrorAnalyticsInterpreter");
            // Four named IAnalyticsContextProvider entries sit between the interpreters. They
            // cover app info, customer info, policy info and recommendations.
            container.RegisterType<IAnalyticsContextProvider, AppInfoAnalyticsContextProvider>("AppInfoAnalyticsContextProvider");
            container.RegisterType<IAnalyticsContextProvider, CustomerInfoAnalyticsContextProvider>("CustomerInfoAnalyticsContextProvider");
            container.RegisterType<IAnalyticsContextProvider, PolicyInfoAnalyticsContextProvider>("PolicyInfoAnalyticsContextProvider");
            container.RegisterType<IAnalyticsContextProvider, RecommendationsAnalyticsContextProvider>("RecommendationsAnalyticsContextProvider");
            // These are more named interpreters for document retrieval, tailored offer sync,
            // single payments, MFA, registration, fast track and guest or policy validation.
            container.RegisterType<IAnalyticsInterpreter, DocumentsRetrievalErrorAnalyticsInterpreter>("DocumentsRetrievalErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, DocumentsRetrievalSuccessAnalyticsInterpreter>("DocumentsRetrievalSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, TailoredOfferSyncErrorAnalyticsInterpreter>("TailoredOfferSyncErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, TailoredOfferSyncSuccessAnalyticsInterpreter>("TailoredOfferSyncSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, SinglePaymentRequestSuccessAnalyticsInterpreter>("SinglePaymentRequestSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, DocumentRetrievalErrorAnalyticsInterpreter>("DocumentRetrievalErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, DocumentRetrievalSuccessAnalyticsInterpreter>("DocumentRetrievalSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, GetMfaPreferenceSuccessAnalyticsInterpreter>("GetMfaPreferenceSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, GetMfaPreferenceErrorAnalyticsInterpreter>("GetMfaPreferenceErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, GenerateFactorSuccessAnalyticsInterpreter>("GenerateFactorSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, GenerateFactorErrorAnalyticsInterpreter>("GenerateFactorErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, VerifyFactorSuccessAnalyticsInterpreter>("VerifyFactorSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, VerifyFactorErrorAnalyticsInterpreter>("VerifyFactorErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, UpdateMfaPreferenceSuccessAnalyticsInterpreter>("UpdateMfaPreferenceSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, UpdateMfaPreferenceErrorAnalyticsInterpreter>("UpdateMfaPreferenceErrorAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, UserRegistrationSuccessAnalyticsInterpreter>("UserRegistrationSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, FastTrackValidationSuccessAnalyticsInterpreter>("FastTrackValidationSuccessAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, ValidateGuestUserCompletedAnalyticsInterpreter>("ValidateGuestUserCompletedAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, CreateGuestUserCompletedAnalyticsInterpreter>("CreateGuestUserCompletedAnalyticsInterpreter");
            container.RegisterType<IAnalyticsInterpreter, PolicyValidationCompletedEventAnalyticsInterpreter>("PolicyValidationCompletedEventAnalyticsInterpreter");
            // MfaResources is registered unnamed, after the last interpreter.
            container.RegisterType<IMfaResources, MfaResources>();

            // This replacement is keyed by the name "LockedProductDisplayDataMapper", which
            // differs from the class name AppLockedProductDisplayDataMapper.
            container.ReplaceRegisteredType<IProductDisplayDataMapper, AppLockedProductDisplayDataMapper>("LockedProductDisplayDataMapper");

            // IRegistrationResources is registered through ReplaceRegisteredType and mapped to
            // AppRegistrationResources.
            container.ReplaceRegisteredType<IRegistrationResources, AppRegistrationResources>();

            // These are the authentication popup delegate and the MyDrive prerequisite and
            // overview header mappers.
            container.RegisterType<IAuthenticationStatusPopupDelegate, AuthenticationStatusPopupDelegate>();
            container.RegisterType<IMyDrivePrerequisiteNotificationElementMapper, MyDrivePrerequisiteNotificationElementMapper>();
            container.RegisterType<IMyDriveOverviewHeaderDisplayDataMapper, MyDriveOverviewHeaderDisplayDataMapper>();

            // These are the address-support details provider and the MyDrive tailored insights
            // card mapper. The registration after this pair names its interface in full, because
            // its namespace has no using directive above.
            container.RegisterType<ICantFindAddressSupportDetailsProvider, CantFindAddressSupportDetailsProvider>();
            container.RegisterType<IMyDriveTailoredInsightsCardMapper, MyDriveTailoredInsightsCardMapper>();

            // The offer pages' rows.
            container.RegisterType<Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer.IOfferBufferDisplayDataMapper, OfferBufferDisplayDataMapper>();
        }
    }
}
