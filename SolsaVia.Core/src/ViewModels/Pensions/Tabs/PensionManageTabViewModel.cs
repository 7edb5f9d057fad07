/*
 * Builds the element sections of a pension's manage tab by handing the manage-tab operation a
 * model full of tap callbacks, and lets callers rebuild those sections or pass a beneficiary count
 * through to that operation. Each callback first reports an analytics user action tagged with the
 * pension's provider, then navigates to a target view model with the policy number and secure
 * policy number encoded as navigation data. The make-payment callback picks its analytics tag from
 * a provider check and a feature toggle, and every other callback uses a fixed tag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Behaviors.Documents;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using  Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Native.Dashboard;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.Models;
using SolsaVia.Core.Tasks.Pension;
using Bellalin.Mobile.ViewModels.Mvx;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions.Tabs
{
    public class PensionManageTabViewModel : BaseSolsaViaElementBasedViewModel, IPensionManageTabViewModel
    {
        private readonly IPensionManageTabOperation _pensionManageTabOperation;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly AppConfiguration _appConfig;
        /// <summary>
        /// The pension this tab shows; its policy numbers go into every navigation and its provider
        /// goes into every analytics report.
        /// </summary>
        private readonly PensionProduct _pensionProduct;


        public override string Title => PensionStrings.PensionTitle;

        public PensionManageTabViewModel(IPensionManageTabOperation pensionManageTabOperation,
            IAnalyticsTracker analyticsTracker, AppConfiguration appConfig, PensionProduct pensionProduct)
        {
            _pensionManageTabOperation = pensionManageTabOperation;
            _analyticsTracker = analyticsTracker;
            _appConfig = appConfig;
            _pensionProduct = pensionProduct;
        }

        public void RefreshElements()
        {
            // Rebuilds every section from scratch, so a toggle or provider change since the last
            // build is picked up and each callback is a new closure.
            ElementSections = CreateElements();
        }

        public void UpdateBeneficiaries(int? beneficiariesCount)
        {
            // Only forwards the count; a null count is passed through unchanged and how it is
            // shown is left to the operation.
            _pensionManageTabOperation.UpdateBeneficiariesAdditionalInfo(beneficiariesCount);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Both checks must pass: a pension matching the provider string with
            // UnisureNativeSinglePaymentEnabled on reports the Unisure tag, and toggle off or any
            // other provider reports the generic tag. Only the analytics tag differs, because the
            // destination is MakePaymentsViewModel either way.
            var paymentActionTag = _pensionProduct.IsPensionWithProvider("Unisure") &&
                                   _appConfig.FeatureToggles.UnisureNativeSinglePaymentEnabled
                ? PensionTags.PensionMakePaymentTappedActionUnisureTag
                : PensionTags.PensionMakePaymentTappedActionTag;

            // The callbacks are built here but not run; policy numbers and provider are read from
            // _pensionProduct when the user taps, not when the sections are created.
            return _pensionManageTabOperation.CreateElementSections(new PensionManageTabOperationModel
            {
                ElementUpdater = ElementUpdater,
                PensionProduct = _pensionProduct,
                RetirementAgeAction = NavigateWithAnalytics<YourRetirementAgeViewModel>(PensionTags
                    .PensionYourRetirementAgeTappedActionTag),
                MakePaymentsAction = NavigateToMakePayments(paymentActionTag),
                TransferPensionFundAction =
                    NavigateWithAnalytics<TransferPensionFundViewModel>(PensionTags
                        .PensionTransferYourPensionTappedActionTag),
                YourBeneficiariesAction =
                    NavigateWithAnalytics<YourBeneficiariesViewModel>(PensionTags
                        .PensionManageYourBeneficiariesTappedActionTag),
                FutureOfYourPensionAction =
                    NavigateWithAnalytics<FutureOfYourPensionViewModel>(PensionTags
                        .PensionTheFutureOfYourPensionTappedActionTag),
                MoreFromYourPensionAction = NavigateWithAnalytics<MoreFromYourPensionViewModel>(PensionTags
                    .PensionMoreFromYourPensionTappedActionTag),
                BookGuidanceAction =
                    NavigateWithAnalytics<BookGuidanceCallViewModel>(
                        PensionTags.PensionDetailsBookGuidanceCallTappedActionTag)
            });

        }

        /// <summary>
        /// Returns a callback rather than navigating, so the operation can attach it to an element.
        /// Whatever NavigateTo returns is discarded, and the callback hands back an
        /// already-completed task.
        /// </summary>
        private Func<Task> NavigateWithAnalytics<T>(string actionTag) where T : BaseViewModel
        {
            return () =>
            {
                // Reporting comes before navigation, so the tap is recorded even if NavigateTo
                // throws.
                ReportUserActionWithContext(actionTag);
                SimpleNavigator.NavigateTo<T>(new PolicyNumberNavigationData
                {
                    PolicyNumber = _pensionProduct.PolicyNumber,
                    SecurePolicyNumber = _pensionProduct.SecurePolicyNumber
                }.EncodeIntoDictionary());
                return Task.CompletedTask;
            };
        }

        /// <summary>
        /// Same shape as NavigateWithAnalytics but builds MakePaymentsNavigationData, which the
        /// generic helper cannot do because it always builds PolicyNumberNavigationData.
        /// </summary>
        private Func<Task> NavigateToMakePayments(string actionTag)
        {
            return () =>
            {
                ReportUserActionWithContext(actionTag);
                SimpleNavigator.NavigateTo<MakePaymentsViewModel>(new MakePaymentsNavigationData
                {
                    PolicyNumber = _pensionProduct.PolicyNumber,
                    SecurePolicyNumber = _pensionProduct.SecurePolicyNumber
                }.EncodeIntoDictionary());
                return Task.CompletedTask;
            };
        }

        /// <summary>
        /// Each report carries a single "Platform" entry holding the pension's provider, so taps
        /// can be split by provider.
        /// </summary>
        private void ReportUserActionWithContext(string actionTag)
        {
            _analyticsTracker.ReportUserAction(actionTag, new Dictionary<string, object>
            {
                ["Platform"] = _pensionProduct.PensionProvider
            });
        }


    }
}
