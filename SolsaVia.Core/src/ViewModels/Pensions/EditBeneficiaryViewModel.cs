/*
 * Hosts the edit-beneficiary child view model and turns its user events into analytics actions. On
 * initialization it passes the beneficiary index from the navigation context to the child, reports
 * the page state and subscribes to the child's UserEvent. Cleanup removes that handler before the
 * base cleanup runs. A static table maps each event type to its action tag.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class EditBeneficiaryViewModel : BaseSolsaViaViewModel
    {
        public IEditBeneficiaryChildViewModel ChildViewModel { get; }
        public EditBeneficiaryViewModel(IEditBeneficiaryChildViewModel childViewModel, IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        /// <summary>
        /// Shared by every instance. Event types missing from this table produce no analytics call.
        /// </summary>
        private static readonly IDictionary<EditBeneficiaryEventType, string> UserEventAnalyticsTags =
            new Dictionary<EditBeneficiaryEventType, string>
            {
                {EditBeneficiaryEventType.OnSave, PensionTags.EditBeneficiarySaveTappedActionTag},
                {EditBeneficiaryEventType.OnExit, PensionTags.EditBeneficiaryExitTappedActionTag},
                {EditBeneficiaryEventType.OnExitEditBeneficiary, PensionTags.EditBeneficiaryExitConfirmedActionTag},
                {EditBeneficiaryEventType.OnAddressLookup, PensionTags.EditBeneficiaryAddressLookupTappedActionTag},
                {EditBeneficiaryEventType.OnNoAddressFoundCallPressed, PensionTags.EditBeneficiaryNoAddressesFoundCallTappedActionTag},
                {EditBeneficiaryEventType.OnNoAddressesFoundOkPressed, PensionTags.EditBeneficiaryNoAddressesFoundOkTappedActionTag},
                {EditBeneficiaryEventType.OnLookupFailedOkPressed, PensionTags.EditBeneficiaryAddressLookupFailedOkTappedActionTag},
                {EditBeneficiaryEventType.OnIsPolicyHolder, PensionTags.EditBeneficiarySameAsPolicyHolderTappedActionTag}
            };
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var beneficiaryIndexNavigationParameter = GetNavigationContext<BeneficiaryIndexNavigationData>();

            // SetUp runs before the handler is attached, so events the child raises during setup
            // are not reported.
            ChildViewModel.SetUp(beneficiaryIndexNavigationParameter.BeneficiaryIndex);
            AnalyticsTracker.ReportAppState(PensionTags.EditBeneficiaryPageTag);
            ChildViewModel.UserEvent += OnUserEvent;
        }
        public override void ViewWillBeCleanedUp()
        {
            // Must mirror the += in ViewIsInitializing; without it, the child would keep invoking
            // this instance's handler after cleanup.
            ChildViewModel.UserEvent -= OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        private void OnUserEvent(object sender, EditBeneficiaryEventType eventType)
        {
            // TryGetValue skips an unmapped event type silently instead of throwing
            // KeyNotFoundException, as the indexer would.
            if (UserEventAnalyticsTags.TryGetValue(eventType, out var tag))
            {
                AnalyticsTracker.ReportUserAction(tag);
            }
        }
    }
}
