/*
 * Registers the pension screen's operations with the app container, each line mapping an interface
 * to the class the container builds for it. Some registrations carry a name taken from the class,
 * so that class is reached by that name. The non-generic IElementSectionViewModelOperation is
 * registered three times, told apart only by name. The rest are registered without a name and
 * resolved by interface alone.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;

namespace SolsaVia.Core.ViewModels.Pensions.Operations.Injection.Module
{
    /// <summary>
    /// The operations that make the pension screen, its tabs and the screens they open (payment
    /// breakdown, funds, transfer value, transfer in).
    /// </summary>
    public class PensionOperationsModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // Each of these unnamed interfaces is mapped to a single class here.
            container.RegisterType<IPensionValuesOperation, PensionValuesOperation>();
            container.RegisterType<IPensionChartOperation, PensionChartOperation>();
            container.RegisterType<IPensionOperation, PensionOperation>();
            container.RegisterType<IPensionDetailTabOperation, PensionDetailTabOperation>();
            container.RegisterType<IPensionManageTabOperation, PensionManageTabOperation>();
            // HowFundsAreInvestedOperation keeps the pension and the fund allocation in fields
            // between calls, so each instance the container hands out carries its own cache.
            container.RegisterType<IHowFundsAreInvestedOperation, HowFundsAreInvestedOperation>();
            container.RegisterType<IYourPaymentBreakdownOperation, YourPaymentBreakdownOperation>();
            container.RegisterType<IElementSectionViewModelOperation<YourPaymentBreakdownTabOperationModel>, YourPaymentBreakdownTabOperation>();
            container.RegisterType<IPensionTransferValueOperation, PensionTransferValueOperation>();
            // Named with the class's own RegistrationName constant, so the name used to resolve it
            // comes from that class.
            container.RegisterType<IElementSectionViewModelOperation<TransferPensionFundOperationModel>, TransferPensionFundOperation>(TransferPensionFundOperation.RegistrationName);
            // The only registration of IYourRetirementAgeOperation here is the native one, and it
            // is named.
            container.RegisterType<IYourRetirementAgeOperation, NativeYourRetirementAgeOperation>(NativeYourRetirementAgeOperation.RegistrationName);
            container.RegisterType<IYourBeneficiariesOperation, YourBeneficiariesOperation>();
            // Here the model type is IAsyncCommand<string> rather than a model class.
            container.RegisterType<IElementSectionViewModelOperation<IAsyncCommand<string>>, FutureOfYourPensionOperation>(FutureOfYourPensionOperation.RegistrationName);
            // nameof gives the plain class-name string "MoreFromYourPensionOperation" instead of a
            // RegistrationName constant.
            container.RegisterType<IElementSectionViewModelOperation<MoreFromYourPensionOperationModel>, MoreFromYourPensionOperation>(nameof(MoreFromYourPensionOperation));
            container.RegisterType<IElementSectionViewModelOperation<BookGuidanceCallOperationModel>, BookGuidanceCallOperation>(BookGuidanceCallOperation.RegistrationName);
            // Three classes share the non-generic interface on these lines, so resolving one of
            // them needs its RegistrationName.
            container.RegisterType<IElementSectionViewModelOperation, MakePaymentsRegularPaymentOperation>(MakePaymentsRegularPaymentOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation, SinglePaymentOnlineOperation>(SinglePaymentOnlineOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation, SinglePaymentMyMoneyOperation>(SinglePaymentMyMoneyOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<SinglePaymentUnisureOperationModel>, SinglePaymentUnisureOperation>(SinglePaymentUnisureOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<SinglePaymentInAppOperationModel>, SinglePaymentInAppOperation>(SinglePaymentInAppOperation.RegistrationName);
            // The in-app single payment steps (detail, fund allocation, submit, pay and complete)
            // each have their own interface and are registered without names.
            container.RegisterType<ISinglePaymentInAppDetailOperation, SinglePaymentInAppDetailOperation>();
            container.RegisterType<ISinglePaymentInAppFundAllocationOperation, SinglePaymentInAppFundAllocationOperation>();
            container.RegisterType<ISinglePaymentInAppSubmitOperation, SinglePaymentInAppSubmitOperation>();
            container.RegisterType<ISinglePaymentInAppPayOperation, SinglePaymentInAppPayOperation>();
            container.RegisterType<ISinglePaymentInAppCompleteOperation, SinglePaymentInAppCompleteOperation>();
        }
    }
}
