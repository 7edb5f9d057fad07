/*
 * Registers the pension screens' services and view models with the app container, mapping each
 * interface to one implementation, so resolving an interface yields the class named beside it. The
 * pension service uses LazyRegisterInstance; every other registration uses RegisterType. Two
 * MyMoney payment interfaces are mapped onto Unisure classes, so both payment routes share those
 * screens, and a change to one of those classes affects both routes.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;

namespace Bellalin.Mobile.ViewModels.Pensions.Injection.Module
{
    /// <summary>
    /// The framework's parts of the pension screens: the pension service, which parts are shown,
    /// the estimated maturity value's content and the snapshot journey's content and pages.
    /// </summary>
    public class PensionsModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // This is the only LazyRegisterInstance call here; the view models that take
            // IPensionService, such as the estimated value and payment screens, receive whatever
            // it registers.
            container.LazyRegisterInstance<IPensionService, PensionService>();
            container.RegisterType<IPensionVisibilityBehavior, PensionVisibilityBehavior>();
            container.RegisterType<IPensionEmvChildViewModel, PensionEmvChildViewModel>();
            // The snapshot journey's container view model and its pages, one registration per page
            // view model, ending with explore more.
            container.RegisterType<ISnapshotChildViewModel, SnapshotChildViewModel>();
            container.RegisterType<ISnapshotIntroductionChildViewModel, SnapshotIntroductionChildViewModel>();
            container.RegisterType<ISnapshotOverviewChildViewModel, SnapshotOverviewChildViewModel>();
            container.RegisterType<ISnapshotContributionsChildViewModel, SnapshotContributionsChildViewModel>();
            container.RegisterType<ISnapshotFundsChildViewModel, SnapshotFundsChildViewModel>();
            container.RegisterType<ISnapshotInvestmentsChildViewModel, SnapshotInvestmentsChildViewModel>();
            container.RegisterType<ISnapshotRetirementAgeChildViewModel, SnapshotRetirementAgeChildViewModel>();
            container.RegisterType<ISnapshotRetirementFundPotentialChildViewModel, SnapshotRetirementFundPotentialChildViewModel>();
            container.RegisterType<ISnapshotRetirementIncomePotentialChildViewModel, SnapshotRetirementIncomePotentialChildViewModel>();
            container.RegisterType<ISnapshotAdviceChildViewModel, SnapshotAdviceChildViewModel>();
            container.RegisterType<ISnapshotExploreMoreChildViewModel, SnapshotExploreMoreChildViewModel>();
            // Both screens of the retirement age change; each is resolved separately, and its
            // SetUp takes the policy number.
            container.RegisterType<IYourRetirementAgeMakeAChangeChildViewModel, YourRetirementAgeMakeAChangeChildViewModel>();
            container.RegisterType<IYourRetirementAgeMakeAChangeSuccessChildViewModel, YourRetirementAgeMakeAChangeSuccessChildViewModel>();
            // The five screens of the beneficiaries journey: manage, add, edit, review and
            // success.
            container.RegisterType<IManageBeneficiariesChildViewModel, ManageBeneficiariesChildViewModel>();
            container.RegisterType<IAddBeneficiaryChildViewModel, AddBeneficiaryChildViewModel>();
            container.RegisterType<IEditBeneficiaryChildViewModel, EditBeneficiaryChildViewModel>();
            container.RegisterType<IReviewBeneficiariesChildViewModel, ReviewBeneficiariesChildViewModel>();
            container.RegisterType<IBeneficiariesSuccessChildViewModel, BeneficiariesSuccessChildViewModel>();
            container.RegisterType<ISinglePaymentDetailNavigationBehavior, SinglePaymentDetailNavigationBehavior>();
            // The Unisure one-off payment screens, in registration order: details, managed or
            // chosen allocation, share editing, submit, then bank transfer, card and completion.
            container.RegisterType<ISinglePaymentInAppDetailUnisureChildViewModel, SinglePaymentInAppDetailUnisureChildViewModel>();
            container.RegisterType<ISinglePaymentFundAllocationUnisureManagedChildViewModel, SinglePaymentFundAllocationUnisureManagedChildViewModel>();
            container.RegisterType<ISinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel, SinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel>();
            container.RegisterType<ISinglePaymentEditFundAllocationUnisureChildViewModel, SinglePaymentEditFundAllocationUnisureChildViewModel>();
            container.RegisterType<ISinglePaymentSubmitUnisureChildViewModel, SinglePaymentSubmitUnisureChildViewModel>();
            container.RegisterType<ISinglePaymentBacsPayUnisureChildViewModel, SinglePaymentBacsPayUnisureChildViewModel>();
            container.RegisterType<ISinglePaymentCardPayUnisureChildViewModel, SinglePaymentCardPayUnisureChildViewModel>();
            container.RegisterType<ISinglePaymentCompleteUnisureChildViewModel, SinglePaymentCompleteUnisureChildViewModel>();
            // MyMoney details resolve to the Unisure in-app details class, which implements both
            // interfaces, so its validation and its writes to the session apply on both routes.
            container.RegisterType<ISinglePaymentDetailsMyMoneyChildViewModel, SinglePaymentInAppDetailUnisureChildViewModel>();
            // MyMoney managed allocation reuses the Unisure managed class in the same way,
            // unchanged.
            container.RegisterType<ISinglePaymentFundAllocationMyMoneyManagedChildViewModel, SinglePaymentFundAllocationUnisureManagedChildViewModel>();
            // Only choose-your-own, submit and request submitted have MyMoney classes of their
            // own, built on a Unisure class or on the in-app submit operation.
            container.RegisterType<ISinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel, SinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel>();
            container.RegisterType<ISinglePaymentSubmitMyMoneyChildViewModel, SinglePaymentSubmitMyMoneyChildViewModel>();
            container.RegisterType<ISinglePaymentRequestSubmittedMyMoneyChildViewModel, SinglePaymentRequestSubmittedMyMoneyChildViewModel>();
            // Registered apart from the pay screens, which send their own requests through the
            // pension service.
            container.RegisterType<ISinglePaymentRequestBehavior, SinglePaymentRequestBehavior>();
            // Written out in full because this namespace has no using directive above.
            container.RegisterType<Bellalin.Mobile.Presentation.Elements.IUnisureFundAllocationElementMapper, Bellalin.Mobile.Presentation.Elements.UnisureFundAllocationElementMapper>();
        }
    }
}
