/*
 * Registers the app's command creators with the dependency container in one pass. Creators whose
 * interface has a single implementation go in unnamed, through either LazyRegisterInstance or
 * RegisterType. Where several classes share one interface, each class is registered under a name
 * equal to its class name via nameof. Those implementations are therefore told apart only by those
 * name strings. The method keeps no state, and all its work is calls on the container it is given.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.Products.Investment;
using SolsaVia.Core.Commands.Authentication;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.Commands.NewBusinessQuotes;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.Commands.Products;
using SolsaVia.Core.Commands.Products.Investment;
using SolsaVia.Core.Commands.Products.Insurance;
using SolsaVia.Core.Commands.Products.Retirement;
using SolsaVia.Core.Commands.Profile;
using SolsaVia.Core.ViewModels.CommunicationCenter;

namespace SolsaVia.Core.Commands.Injection.Module
{
    public class CommandModule : IModule
    {
        /// <summary>
        /// This must run before anything resolves these interfaces from the container. It only adds
        /// registrations and returns nothing.
        /// </summary>
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // The display-data factory is registered alongside the many named
            // IDisplayDataCommandCreator entries below. Because those entries share one interface,
            // a consumer can reach a specific one only by its registration name.
            container.LazyRegisterInstance<IDisplayDataCommandCreatorFactory, DisplayDataCommandCreatorFactory>();
            // The proposition factory and its implementation are written with namespace prefixes
            // rather than a using directive. They pair with the seven named proposition creators
            // registered further down.
            container.LazyRegisterInstance<Bellalin.Mobile.ViewModels.DisplayData.Propositions.IPropositionDisplayDataCommandCreatorFactory, Propositions.PropositionDisplayDataCommandCreatorFactory>();

            container.LazyRegisterInstance<ICallCommandCreator, CallCommandCreator>();
            container.LazyRegisterInstance<ICanaryDisplayDataCommandCreator, CanaryDisplayDataCommandCreator>();
            container.LazyRegisterInstance<IContactUsCommandCreator, ContactUsCommandCreator>();
            // The Explore header creators are written with their full
            // SolsaVia.Core.ViewModels.Explore namespace, which this file does not import.
            container.LazyRegisterInstance<SolsaVia.Core.ViewModels.Explore.IFindQuoteHeaderCommandCreator, SolsaVia.Core.ViewModels.Explore.FindQuoteHeaderCommandCreator>();
            container.LazyRegisterInstance<ILockedCommandCreator, LockedCommandCreator>();
            container.LazyRegisterInstance<IOfferSectionHeaderCommandCreator, OfferSectionHeaderCommandCreator>();
            container.LazyRegisterInstance<IPortcullisDetectedDetailCommandCreator, PortcullisDetectedDetailCommandCreator>();
            container.LazyRegisterInstance<IProfileCommandCreator, ProfileCommandCreator>();
            // IRenewCommandCreator gets two unnamed lazy registrations here, one per
            // implementation. Both classes are registered again by class name further down, which
            // is the form that lets a caller pick one of the two explicitly.
            container.LazyRegisterInstance<IRenewCommandCreator, RenewCommandCreator>();
            container.LazyRegisterInstance<IRenewCommandCreator, BellalinOnlineRenewCommandCreator>();
            container.LazyRegisterInstance<IDocumentsCommandCreator, DocumentsCommandCreator>();
            container.LazyRegisterInstance<IPaperlessPreferencesCommandCreator, PaperlessPreferencesCommandCreator>();
            container.LazyRegisterInstance<IWebNavigationCommandCreator, WebNavigationCommandCreator>();
            container.LazyRegisterInstance<IUnsupportedProductsMessageCommandCreator, UnsupportedProductsMessageCommandCreator>();
            container.LazyRegisterInstance<IDpaUnlockCommandCreator, DpaUnlockCommandCreator>();

            container.LazyRegisterInstance<ISinglePaymentCommandCreator, SinglePaymentCommandCreator>();
            container.LazyRegisterInstance<IChangeRetirementAgeCommandCreator, ChangeRetirementAgeCommandCreator>();

            // Each product type's display-data creator shares IDisplayDataCommandCreator and is
            // keyed by nameof. For example, MotorDisplayDataCommandCreator is stored under the
            // string "MotorDisplayDataCommandCreator". Renaming a class therefore renames its key,
            // so any lookup that uses a literal string must change with it.
            container.RegisterType<IDisplayDataCommandCreator, AlpsCriticalIllnessDisplayDataCommandCreator>(nameof(AlpsCriticalIllnessDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, AlpsLifeDisplayDataCommandCreator>(nameof(AlpsLifeDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, AlpsSimpleLifeDisplayDataCommandCreator>(nameof(AlpsSimpleLifeDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, AnnuityDisplayDataCommandCreator>(nameof(AnnuityDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, BellalinPlusMotorDisplayDataCommandCreator>(nameof(BellalinPlusMotorDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, BellalinPlusHomeDisplayDataCommandCreator>(nameof(BellalinPlusHomeDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, GroupAccountDisplayDataCommandCreator>(nameof(GroupAccountDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, GroupProductDisplayDataCommandCreator>(nameof(GroupProductDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, HeatingAndBoilerDisplayDataCommandCreator>(nameof(HeatingAndBoilerDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, HomeDisplayDataCommandCreator>(nameof(HomeDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, IncomeDrawdownDisplayDataCommandCreator>(nameof(IncomeDrawdownDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, InvestmentBondDisplayDataCommandCreator>(nameof(InvestmentBondDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, LifeDisplayDataCommandCreator>(nameof(LifeDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, MotorDisplayDataCommandCreator>(nameof(MotorDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, MyMoneyLegacyDisplayDataCommandCreator>(nameof(MyMoneyLegacyDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, MyMoneyPlatformAccountDisplayDataCommandCreator>(nameof(MyMoneyPlatformAccountDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, PensionDisplayDataCommandCreator>(nameof(PensionDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, PrivateHealthDisplayDataCommandCreator>(nameof(PrivateHealthDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, TravelDisplayDataCommandCreator>(nameof(TravelDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, NorravoGroupAccountDisplayDataCommandCreator>(nameof(NorravoGroupAccountDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, BulkPurchaseAnnuityDisplayDataCommandCreator>(nameof(BulkPurchaseAnnuityDisplayDataCommandCreator));
            container.RegisterType<IDisplayDataCommandCreator, CanaryHomeDisplayDataCommandCreator>(nameof(CanaryHomeDisplayDataCommandCreator));
            // This class name lacks the word Display, so its key is
            // "BellalinOnlineMotorDataCommandCreator" rather than a name following its neighbours'
            // pattern. Lookups must use that exact string.
            container.RegisterType<IDisplayDataCommandCreator, BellalinOnlineMotorDataCommandCreator>(nameof(BellalinOnlineMotorDataCommandCreator));
            // The same two renew classes registered lazily above are also registered here, under
            // "RenewCommandCreator" and "BellalinOnlineRenewCommandCreator".
            container.RegisterType<IRenewCommandCreator, RenewCommandCreator>(nameof(RenewCommandCreator));
            container.RegisterType<IRenewCommandCreator, BellalinOnlineRenewCommandCreator>(nameof(BellalinOnlineRenewCommandCreator));

            // These two interfaces have one implementation each, so they are registered without a
            // name. The two Norravo creators after them use LazyRegisterInstance instead, even
            // though they sit in the same group.
            container.RegisterType<ICommunicationCenterMessageDisplayDataCommandCreator, CommunicationCenterMessageDisplayDataCommandCreator>();
            container.RegisterType<IPlatformSubAccountDisplayDataCommandCreator, PlatformSubAccountDisplayDataCommandCreator>();
            container.LazyRegisterInstance<INorravoDisplayDataCommandCreator, NorravoDisplayDataCommandCreator>();
            container.LazyRegisterInstance<INorravoGroupProductDisplayDataCommandCreator, NorravoGroupProductDisplayDataCommandCreator>();

            // Seven proposition creators share one interface and, like the display-data creators,
            // are keyed by their class names. Each implementation is taken from the same
            // Propositions namespace as the factory registered at the top.
            container.RegisterType<Bellalin.Mobile.ViewModels.DisplayData.Propositions.IPropositionDisplayDataCommandCreator, Propositions.BellalinCommunityFundPropositionDisplayDataCommandCreator>(nameof(Propositions.BellalinCommunityFundPropositionDisplayDataCommandCreator));
            container.RegisterType<Bellalin.Mobile.ViewModels.DisplayData.Propositions.IPropositionDisplayDataCommandCreator, Propositions.BellalinPlusOtherCarsPropositionDisplayDataCommandCreator>(nameof(Propositions.BellalinPlusOtherCarsPropositionDisplayDataCommandCreator));
            container.RegisterType<Bellalin.Mobile.ViewModels.DisplayData.Propositions.IPropositionDisplayDataCommandCreator, Propositions.DayInsurePropositionDisplayDataCommandCreator>(nameof(Propositions.DayInsurePropositionDisplayDataCommandCreator));
            container.RegisterType<Bellalin.Mobile.ViewModels.DisplayData.Propositions.IPropositionDisplayDataCommandCreator, Propositions.ItTakesBellalinPropositionDisplayDataCommandCreator>(nameof(Propositions.ItTakesBellalinPropositionDisplayDataCommandCreator));
            container.RegisterType<Bellalin.Mobile.ViewModels.DisplayData.Propositions.IPropositionDisplayDataCommandCreator, Propositions.MidLifePropositionDisplayDataCommandCreator>(nameof(Propositions.MidLifePropositionDisplayDataCommandCreator));
            container.RegisterType<Bellalin.Mobile.ViewModels.DisplayData.Propositions.IPropositionDisplayDataCommandCreator, Propositions.SherpaPropositionDisplayDataCommandCreator>(nameof(Propositions.SherpaPropositionDisplayDataCommandCreator));
            container.RegisterType<Bellalin.Mobile.ViewModels.DisplayData.Propositions.IPropositionDisplayDataCommandCreator, Propositions.OneBellalinPropositionDisplayDataCommandCreator>(nameof(Propositions.OneBellalinPropositionDisplayDataCommandCreator));

            // The motor and home quote creators and the quotes header each have one
            // implementation, so no name is given.
            container.RegisterType<IMotorNewBusinessQuoteCommandCreator, MotorNewBusinessQuoteCommandCreator>();
            container.RegisterType<IHomeNewBusinessQuoteCommandCreator, HomeNewBusinessQuoteCommandCreator>();
            container.RegisterType<SolsaVia.Core.ViewModels.Explore.INewBusinessQuotesHeaderCommandCreator, SolsaVia.Core.ViewModels.Explore.NewBusinessQuotesHeaderCommandCreator>();

            container.RegisterType<ICoverOptionDisplayDataCommandCreator, CoverOptionDisplayDataCommandCreator>();

            // The MyDrive creators are registered last. MyDrivePrerequisiteCommandCreator depends
            // on activation, onboarding, prerequisite, navigation and popup services, none of
            // which are registered in this module.
            container.RegisterType<IMyDriveNavigationCommandCreator, MyDriveNavigationCommandCreator>();
            container.RegisterType<IMyDrivePrerequisiteCommandCreator, MyDrivePrerequisiteCommandCreator>();
        }
    }
}
