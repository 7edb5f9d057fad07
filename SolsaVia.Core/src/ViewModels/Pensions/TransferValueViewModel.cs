/*
 * Shows a pension's transfer value breakdown as element sections that an
 * IPensionTransferValueOperation builds from a shared operation model. On initialization it reads
 * the policy number from navigation data, builds the model with one popup action per info button,
 * loads the values for that policy and then rebuilds ElementSections from the updated model. Each
 * popup action reports its own analytics tag and shows an alert whose OK button dismisses it, so
 * every tooltip follows the same show-and-dismiss path through ShowPopupMessage and
 * DismissPopupMessage.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Analytics = SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using ViewTitles = SolsaVia.Core.StringResources.ViewTitleStrings;

namespace SolsaVia.Core.ViewModels.Pensions
{
    /// <summary>
    /// Rebuilds its sections itself in InitializePensionValues instead of waiting for the base
    /// class to call CreateElements.
    /// </summary>
    public class TransferValueViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Set in ViewIsInitializing and read by CreateElements, so the model must exist before any
        /// sections are built.
        /// </summary>
        private PensionTransferValueOperationModel _pensionOperationModel;
        /// <summary>
        /// Kept so InitializePensionValues can pass it to the operation when loading values.
        /// </summary>
        private string _policyNumber;

        private readonly IAnalyticsTracker _analyticsTracker;
        /// <summary>
        /// Does both jobs on this screen: loading values for a policy and turning the model into
        /// element sections.
        /// </summary>
        private readonly IPensionTransferValueOperation _pensionOperation;
        /// <summary>
        /// Supplies the OK label for the single button on each tooltip alert.
        /// </summary>
        private readonly ICommonCtaResources _ctaResources;
        public override string Title => PensionStrings.TransferValueTitle;

        /// <summary>
        /// Unlike the tax relief screen, the tracker is kept in a private field rather than passed
        /// to a base constructor.
        /// </summary>
        public TransferValueViewModel(IPensionTransferValueOperation operation, ICommonCtaResources ctaResources, IAnalyticsTracker analyticsTracker)
        {
            _pensionOperation = operation;
            _ctaResources = ctaResources;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // Needs navigation data carrying a policy number before the values are loaded.
            var navData = this.GetNavigationContext<PolicyNumberNavigationData>();
            // Stored in a field because InitializePensionValues reads it later instead of taking a
            // parameter.
            _policyNumber = navData.PolicyNumber;

            // LoadData starts true and is cleared once values are initialized, so the element
            // sections built afterwards can tell loading from loaded.
            _pensionOperationModel = new PensionTransferValueOperationModel
            {
                LoadData = true,
                LoyaltyAction = ShowPopup(PensionStrings.PopupLoyaltyBonusTitle, PensionStrings.PopupLoyaltyBonusContent,
                    StringResources.Analytics.PensionTags.YourPensionTransferValueLoyaltyBonusTooltipTappedActionTag),
                FinalBonusAction = ShowPopup(PensionStrings.PopupFinalBonusTitle, PensionStrings.PopupFinalBonusContent,
                    StringResources.Analytics.PensionTags.YourPensionTransferValueFinalBonusTooltipTappedActionTag),
                EarlyExitChargeAction = ShowPopup(PensionStrings.PopupExitChargeTitle, PensionStrings.PopupExitChargeContent,
                    StringResources.Analytics.PensionTags.YourPensionTransferValueEarlyExitChargeTooltipTappedActionTag),
                FundValueAction = ShowPopup(PensionStrings.PopupFundValueTitle, PensionStrings.PopupFundValueContent,
                    StringResources.Analytics.PensionTags.YourPensionTransferValueFundValueTooltipTappedActionTag),
                MarketingDepreciationDiscountAction = ShowPopup(PensionStrings.PopupMarketDepreciationDiscountTitle, PensionStrings.PopupMarketDepreciationDiscountContent,
                    StringResources.Analytics.PensionTags.YourPensionTransferValueMarketDepreciationDiscountTooltipTappedActionTag),
                MarketValueReductionAction = ShowPopup(PensionStrings.PopupMarketValueReductionTitle, PensionStrings.PopupMarketValueReductionContentParagraphOne,
                    StringResources.Analytics.PensionTags.YourPensionTransferValueMarketValueReductionTooltipTappedActionTag),
                TransferValueAction = ShowPopup(PensionStrings.PopupTransferValueTitle, PensionStrings.PopupTransferValueContent,
                    StringResources.Analytics.PensionTags.YourPensionTransferValueTransferValueTooltipTappedActionTag),
            };

            // Must run after the model is created, because it sets LoadData and builds
            // ElementSections from it.
            InitializePensionValues();
            // Reports the same page tag as the transfer pension fund screen, so analytics cannot
            // tell the two apart.
            _analyticsTracker.ReportAppState(StringResources.Analytics.PensionTags.TransferYourPensionPageTag);
        }

        /// <summary>
        /// Delegates wholly to the operation; the sections reflect whatever LoadData and actions
        /// the current model holds.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements() => _pensionOperation.CreateElementSections(_pensionOperationModel);

        /// <summary>
        /// The order matters: values are loaded for the policy, the loading flag is cleared, and
        /// only then are the sections rebuilt.
        /// </summary>
        protected void InitializePensionValues()
        {
            // Values are initialized synchronously before the sections are built; the sections
            // read what this call stored.
            _pensionOperation.InitializeValues(_policyNumber);
            // Cleared before CreateElements so the sections built next show the loaded state
            // rather than the loading one.
            _pensionOperationModel.LoadData = false;
            // Replaces any sections already held with ones built from the loaded model.
            ElementSections = CreateElements();
        }

        /// <summary>
        /// The command becomes the OK button's action; ShowPopup always passes DismissPopupMessage,
        /// so tapping OK closes the alert.
        /// </summary>
        protected void ShowPopupMessage(string title, string message, System.Func<Task> command)
        {
            // Only a neutral action is set here, so the alert shows one button labelled from the
            // CTA resources.
            var viewmodel = new AlertViewModel
            {
                Title = title,
                Message = message,
                NeutralAction = new System.Tuple<string, IAsyncCommand>(_ctaResources.Ok, new NonMvvmCrossAsyncCommand(command))
            };

            SimplePopupPresenter.ShowAlert(viewmodel);
        }

        protected Task DismissPopupMessage()
        {
            // Closes the alert shown by ShowPopupMessage.
            SimplePopupPresenter.DismissAlert();
            // Dismissal is synchronous, so a completed task satisfies the async command signature.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Captures the title, content and tag in a closure, so every info button shares one popup
        /// pattern with its own analytics tag.
        /// </summary>
        private System.Func<Task> ShowPopup(string popupTitle, string popupContent, string actionTag)
             => () =>
             {
                 // Reported on every tap, before the alert is shown, so each info button is
                 // counted under its own tag.
                 _analyticsTracker.ReportUserAction(actionTag);
                 // For example, the loyalty bonus action shows the loyalty bonus title and content
                 // with an OK button that dismisses the alert.
                 ShowPopupMessage(popupTitle, popupContent, DismissPopupMessage);
                 // Nothing is awaited, so the handler returns an already completed task.
                 return Task.CompletedTask;
             };
    }
}
