/*
 * Sends user events raised by the add-beneficiary child view model to analytics as action tags,
 * and reports the page as an app state. ViewIsInitializing sets the child up and subscribes
 * OnUserEvent, and ViewWillBeCleanedUp unsubscribes it. The two calls must stay paired, or the
 * child's event keeps a reference to this instance.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class AddBeneficiaryViewModel : BaseSolsaViaViewModel
    {
        public AddBeneficiaryViewModel(IAnalyticsTracker analyticsTracker, IAddBeneficiaryChildViewModel childViewModel)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public IAddBeneficiaryChildViewModel ChildViewModel { get; }
        
        /// <summary>
        /// This map is static, so every instance shares it. It maps seven event types to their
        /// action tags, and any event type not listed here is never reported.
        /// </summary>
        private static readonly IDictionary<AddBeneficiaryEventType, string> UserEventAnalyticsTags = new Dictionary<AddBeneficiaryEventType, string>
        {
            {AddBeneficiaryEventType.SaveTapped, PensionTags.AddBeneficiarySaveTappedActionTag},
            {AddBeneficiaryEventType.ExitTapped, PensionTags.AddBeneficiaryExitTappedActionTag},
            {AddBeneficiaryEventType.ExitPressed, PensionTags.AddBeneficiaryExitConfirmedActionTag},
            {AddBeneficiaryEventType.AddressLookupTapped, PensionTags.AddBeneficiaryAddressLookupTappedActionTag},
            {AddBeneficiaryEventType.NoAddressesFoundCallUsTapped, PensionTags.AddBeneficiaryNoAddressesFoundCallUsTappedActionTag},
            {AddBeneficiaryEventType.NoAddressesFoundOkTapped, PensionTags.AddBeneficiaryNoAddressesFoundOkTappedTappedActionTag},
            {AddBeneficiaryEventType.AddressLookupFailedOkTapped, PensionTags.AddBeneficiaryAddressLookupFailedOkTappedActionTag}
        };

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(PensionTags.AddBeneficiaryPageTag);

            // The child is set up before the handler is attached, so events raised during SetUp
            // are not reported.
            ChildViewModel.SetUp();
            ChildViewModel.UserEvent += OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.UserEvent -= OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        private void OnUserEvent(object sender, AddBeneficiaryEventType eventType)
        {
            // TryGetValue is used instead of the indexer, so an unmapped event type is skipped
            // rather than throwing KeyNotFoundException.
            if (UserEventAnalyticsTags.TryGetValue(eventType, out var actionTag))
            {
                AnalyticsTracker.ReportUserAction(actionTag);
            }
        }
    }
}
