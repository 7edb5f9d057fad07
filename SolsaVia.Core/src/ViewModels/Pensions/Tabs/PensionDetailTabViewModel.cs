/*
 * Builds the pension detail tab. The constructor initialises a detail operation with the pension
 * product, ViewIsInitializing checks whether the customer has current policy documents, and
 * CreateElements hands the operation a model full of callbacks plus two feature flags. Most
 * callbacks either log a tag and show an informational alert, or log a tag with the pension
 * provider as context and navigate to a screen keyed by the policy numbers. The documents flag
 * reads _hasPensionPolicyDocuments, so it reflects the document check only if ViewIsInitializing
 * ran before CreateElements. The snapshot callback fetches a report under a progress indicator,
 * then opens it modally or shows a generic error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Behaviors.Documents;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Core;
using SolsaVia.Core.Models;
using SolsaVia.Core.ViewModels.Documents;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using SolsaVia.Core.StringResources.Analytics;
using AppResources = Bellalin.Mobile.ViewModels.Resources.AppResources;

namespace SolsaVia.Core.ViewModels.Pensions.Tabs
{
    public class PensionDetailTabViewModel : BaseSolsaViaElementBasedViewModel, IPensionDetailTabViewModel
    {
        /// <summary>
        /// Starts false and is only ever set to true: a customer must exist and the document lookup
        /// must succeed with at least one current document. It feeds
        /// PensionDocumentsFeatureToggleEnabled.
        /// </summary>
        bool _hasPensionPolicyDocuments;
        readonly PensionProduct _pensionProduct;
        readonly IAnalyticsTracker _analyticsTracker;
        readonly IPensionDetailTabOperation _pensionDetailTabOperation;
        readonly IPensionSnapshotBehavior _pensionSnapshotBehavior;
        readonly AppConfiguration _appConfiguration;
        readonly IBasicRepository<Customer> _customerRepository;
        readonly IDocumentsBehavior _documentBehavior;

        public override string Title => PensionStrings.PensionTitle;

        public PensionDetailTabViewModel(IAnalyticsTracker analyticsTracker, IPensionDetailTabOperation pensionDetailTabOperation, PensionProduct pensionProduct, AppConfiguration appConfiguration, IPensionSnapshotBehavior pensionSnapshotBehavior, IBasicRepository<Customer> customerRepository, IDocumentsBehavior documentsBehavior)
        {
            _analyticsTracker = analyticsTracker;
            _pensionDetailTabOperation = pensionDetailTabOperation;
            _pensionProduct = pensionProduct;
            _appConfiguration = appConfiguration;
            _pensionSnapshotBehavior = pensionSnapshotBehavior;
            _customerRepository = customerRepository;
            _documentBehavior = documentsBehavior;
            // The operation receives the product once, here, before any CreateElementSections call
            // made from CreateElements.
            _pensionDetailTabOperation.Initialize(_pensionProduct);
        }

        public override void ViewIsInitializing()
        {
            // Both lookups are awaited with GetAwaiter().GetResult(), so this method returns only
            // after the document check has finished and the flag is settled.
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            if (customer != null)
            {
                // Documents are looked up by the secure policy number; when no customer is found
                // this is skipped and the flag stays false.
                var policyDocuments = _documentBehavior.GetPolicyDocuments(_pensionProduct.SecurePolicyNumber).GetAwaiter().GetResult();
                // Both conditions are required: a successful retrieval with an empty
                // CurrentDocuments list still leaves the documents entry hidden.
                if (policyDocuments.RetrievalStatus == PolicyDocumentRetrievalStatus.Success
                    && policyDocuments.CurrentDocuments.Any())
                {
                    _hasPensionPolicyDocuments = true;
                }
            }
        }

        /// <summary>
        /// Each action is created here as a Func&lt;Task&gt; closure and runs only when the
        /// operation invokes it. The two tax relief tooltips share title and content but log
        /// different tags, and the direct debit tooltip reuses the net payment title. The documents
        /// entry needs both the PensionDocumentsEnabled toggle and _hasPensionPolicyDocuments: with
        /// the toggle on but no current documents, the flag is false.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements() => _pensionDetailTabOperation.CreateElementSections(
            new PensionDetailTabOperationModel
            {
                YourRegularPaymentGrossTooltipAction = ShowPopup(PensionStrings.PopupGrossPaymentTitle, PensionStrings.PopupGrossContent, PensionTags.TotalRegularPaymentGrossActionTagTapped),
                YourRegularPaymentNetTooltipAction = ShowPopup(PensionStrings.PopupNetPaymentTitle, PensionStrings.PopupNetContent, PensionTags.PensionYourContributionNetTooltipTappedActionTag),
                EmployerContributionTooltipAction = ShowPopup(PensionStrings.PopupEmployerTitle, PensionStrings.PopupEmployerContent, PensionTags.PensionYourEmployerContributionTooltipTappedActionTag),
                YourAvcTooltipAction = ShowPopup(PensionStrings.PopupYourAvcTitle, PensionStrings.PopupYourAvcContent, PensionTags.PensionYourAvcTooltipTappedActionTag),
                SalaryExchangeTooltipAction = ShowPopup(PensionStrings.PopupSalaryExchangeGrossTitle, PensionStrings.PopupSalaryExchangeGrossContent, PensionTags.SalaryExchangeGrossActionTagTapped),
                AccumulationFundValueTooltipAction = ShowPopup(PensionStrings.PopupAccumulationTitle, PensionStrings.PopupAccumulationContent, PensionTags.PensionAccumulationTooltipTappedActionTag),
                DrawdownFundValueTooltipAction = ShowPopup(PensionStrings.PopupDrawdownTitle, PensionStrings.PopupDrawdownContent, PensionTags.PensionDrawdownTooltipTappedActionTag),
                TaxReliefTooltipAction = ShowPopup(PensionStrings.PopupTaxReliefTitle, PensionStrings.PopupTaxReliefContent, PensionTags.PensionTaxReliefTooltipTappedActionTag),
                TaxReliefDirectDebitTooltipAction = ShowPopup(PensionStrings.PopupTaxReliefTitle, PensionStrings.PopupTaxReliefContent, PensionTags.PensionTaxReliefDirectDebitTooltipTappedActionTag),
                DirectDebitTooltipAction = ShowPopup(PensionStrings.PopupNetPaymentTitle, PensionStrings.PopupDirectDebitContent, PensionTags.PensionDirectDebitTooltipTappedActionTag),
                ThirdPartyPaymentTooltipAction = ShowPopup(PensionStrings.PopupThirdPartyTitle, PensionStrings.PopupThirdPartyContent, PensionTags.PensionYourThirdPartyTooltipTappedActionTag),
                PaymentBreakdownAction = NavigateWithAnalytics<YourPaymentBreakdownViewModel>(PensionTags.PensionYourPaymentBreakdownTappedActionTag),
                HowFundsAreInvestedAction = NavigateWithAnalytics<HowFundsAreInvestedViewModel>(PensionTags.PensionHowYourFundsAreInvestedTappedActionTag),
                TransferValueAction = NavigateWithAnalytics<TransferValueViewModel>(PensionTags.PensionTransferValueTappedActionTag),
                MoreFromYourPensionAction = NavigateWithAnalytics<MoreFromYourPensionViewModel>(PensionTags.PensionMoreFromYourPensionTappedActionTag),
                HelpAction = NavigateWithAnalytics<HelpPensionViewModel>(PensionTags.HelpPensionTappedActionTag),
                EmployerAvcTooltipAction = ShowPopup(PensionStrings.PopupEmployerAvcTitle, PensionStrings.PopupEmployerAvcContent, PensionTags.PensionYourEmployerAvcTooltipTappedActionTag),
                SnapshotAction = SnapshotAction,
                ViewPensionDocumentsAction = ViewPensionDocumentsAction,
                PensionDocumentsFeatureToggleEnabled = _appConfiguration.FeatureToggles.PensionDocumentsEnabled && _hasPensionPolicyDocuments,
                IsSnapshotEnabled = _appConfiguration.FeatureToggles.PensionSnapshotEnabled
            });

        /// <summary>
        /// Returns a closure instead of acting at once. When invoked, it logs the tag without the
        /// Platform context, unlike NavigateWithAnalytics, and opens an alert whose OK button
        /// dismisses it.
        /// </summary>
        Func<Task> ShowPopup(string popupTitle, string popupContent, string actionTag) => () =>
        {
            _analyticsTracker.ReportUserAction(actionTag);
            ShowPopupMessage(popupTitle, popupContent, DismissPopupMessage);
            return Task.CompletedTask;
        };

        /// <summary>
        /// T must derive from BaseViewModel. When invoked, the closure logs the tag with Platform
        /// context and sends both the plain and the secure policy number as encoded navigation
        /// data.
        /// </summary>
        Func<Task> NavigateWithAnalytics<T>(string actionTag) where T : BaseViewModel => () =>
        {
            ReportUserActionWithContext(actionTag);
            SimpleNavigator.NavigateTo<T>(new PolicyNumberNavigationData() { PolicyNumber = _pensionProduct.PolicyNumber, SecurePolicyNumber = _pensionProduct.SecurePolicyNumber }.EncodeIntoDictionary());

            return Task.CompletedTask;
        };

        /// <summary>
        /// If ICommonCtaResources cannot be resolved from the container, no alert appears and the
        /// tap produces only the analytics event.
        /// </summary>
        void ShowPopupMessage(string title, string message, Func<Task> command)
        {
            if (AppContainerProxy.Instance.TryGetInstance(out ICommonCtaResources cta))
            {
                // The single neutral button uses the shared OK caption and runs command in
                // parallel mode; every caller passes DismissPopupMessage here.
                var alertViewModel = new AlertViewModel()
                {
                    Title = title,
                    Message = message,
                    NeutralAction = new Tuple<string, IAsyncCommand>(
                        cta.Ok,
                        new NonMvvmCrossAsyncCommand(command, AsyncCommandExecution.Parallel))
                };
                SimplePopupPresenter.ShowAlert(alertViewModel);
            }
        }

        Task DismissPopupMessage()
        {
            SimplePopupPresenter.DismissAlert();
            return Task.CompletedTask;
        }

        /// <summary>
        /// forceRefreshData is false, so the behaviour may use existing snapshot data. Progress is
        /// dismissed after the fetch returns and before the result is inspected.
        /// </summary>
        async Task SnapshotAction()
        {
            ReportUserActionWithContext(PensionTags.YourPensionSnapshotTappedActionTag);
            await SimplePopupPresenter.ShowProgressAsync(Core.StringResources.CommonStrings.FirstLoadingMessage);
            var snapShotData = await _pensionSnapshotBehavior.GetSnapshotReport(forceRefreshData: false, securePolicyNumber: _pensionProduct.SecurePolicyNumber);
            await SimplePopupPresenter.DismissProgressAsync();

            // Null-conditional access treats a missing ResultData and a null Report the same way,
            // as failure. On success only the secure policy number is passed to the modal snapshot
            // screen.
            if (snapShotData.ResultData?.Report != null)
            {
                SimpleNavigator.NavigateToModal<SnapshotViewModel>(new SecurePolicyNumberNavigationData() { SecurePolicyNumber = _pensionProduct.SecurePolicyNumber }.EncodeIntoDictionary());
            }
            else
            {
                // The failure alert's OK command completes immediately. It takes its strings from
                // Core resources directly, so it does not depend on the container lookup used by
                // ShowPopupMessage.
                var alertViewModel = new AlertViewModel()
                {
                    Title = Core.StringResources.ErrorStrings.GenericErrorMessageTitle,
                    Message = Core.StringResources.ErrorStrings.GenericErrorMessageContent,
                    NeutralAction = new Tuple<string, IAsyncCommand>(
                        Core.StringResources.CommonStrings.Ok,
                        new NonMvvmCrossAsyncCommand(() => Task.CompletedTask, AsyncCommandExecution.Parallel))
                };
                SimplePopupPresenter.ShowAlert(alertViewModel);
            }
        }

        Task ViewPensionDocumentsAction()
        {
            ReportUserActionWithContext(PensionTags.YourPensionDocumentsTappedActionTag);
            // IsPensionJourney is set to true so the documents screen receives a pension context
            // alongside the secure policy number.
            SimpleNavigator.NavigateTo<DocumentsViewModel>(new DocumentNavigationData()
            {
                SecurePolicyNumber = _pensionProduct.SecurePolicyNumber,
                IsPensionJourney = true
            }.EncodeIntoDictionary());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Attaches the product's PensionProvider under the key "Platform" to the navigation,
        /// snapshot and documents events; tooltip taps go through ShowPopup and carry no context.
        /// </summary>
        void ReportUserActionWithContext(string actionTag) => _analyticsTracker.ReportUserAction(actionTag, new Dictionary<string, object>() { { "Platform", _pensionProduct.PensionProvider } });

        /// <summary>
        /// Maps the tab interface's ElementSections onto the base class storage, so both views of
        /// the property share one list.
        /// </summary>
        IList<ElementSectionViewModel> IPensionTabViewModel.ElementSections { get => base.ElementSections; set => base.ElementSections = value; }
    }
}
