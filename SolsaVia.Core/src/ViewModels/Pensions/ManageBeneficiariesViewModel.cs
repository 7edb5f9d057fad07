/*
 * Hosts the manage-beneficiaries screen around a child view model and connects that child to
 * navigation and analytics. On initialization it reports the page state. It then gives the child
 * three callbacks, for continue, edit by index and add, each of which navigates to another
 * beneficiary screen, and subscribes to the child's user events. Cleanup removes that
 * subscription. Each time the view becomes visible, the child is asked to process pending
 * transactions. User events become analytics actions through a fixed lookup table.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using JetBrains.Annotations;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class ManageBeneficiariesViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Maps each child user event to the analytics tag reported for it. OnUserEvent reports
        /// only the events found here, so an event type with no entry produces no analytics. The
        /// table is static, shared by all instances and only ever read.
        /// </summary>
        private static readonly IDictionary<ManageBeneficiariesEventType, string> UserEventAnalyticsTags = new Dictionary<ManageBeneficiariesEventType, string>
        {
            { ManageBeneficiariesEventType.TappedCall, PensionTags.ManageBeneficiariesCallTappedActionTag},
            { ManageBeneficiariesEventType.TappedContinue, PensionTags.ManageBeneficiariesContinueTappedActionTag},
            { ManageBeneficiariesEventType.TappedEdit, PensionTags.ManageBeneficiariesEditTappedActionTag},
            { ManageBeneficiariesEventType.TappedCallBeneficiariesLimitExceeded, PensionTags.BeneficiariesLimitCallTappedTag},
            { ManageBeneficiariesEventType.TappedDismissBeneficiariesLimitExceeded, PensionTags.BeneficiariesLimitDismissTappedTag},
            { ManageBeneficiariesEventType.TappedDelete, PensionTags.BeneficiariesDeleteTappedTag},
            { ManageBeneficiariesEventType.TappedDeleteCancel, PensionTags.BeneficiariesDeleteCancelTappedTag},
            { ManageBeneficiariesEventType.TappedDeleteConfirm, PensionTags.BeneficiariesDeleteConfirmTappedTag},
            { ManageBeneficiariesEventType.TappedExit, PensionTags.ManageBeneficiariesExitTappedActionTag}
        };

        public ManageBeneficiariesViewModel([NotNull] IAnalyticsTracker analyticsTracker, [NotNull] IManageBeneficiariesChildViewModel childViewModel) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public IManageBeneficiariesChildViewModel ChildViewModel { get; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(PensionTags.ManageBeneficiariesPageTag);

            // The callbacks are passed by position, so swapping them would send continue, edit or
            // add taps to the wrong screen.
            ChildViewModel.SetUp(ContinueAction, EditBeneficiaryJourney, AddAction);
            // The handler is removed in ViewWillBeCleanedUp; otherwise the child's event would
            // keep holding a reference to this view model.
            ChildViewModel.UserEvent += OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.UserEvent -= OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();

            // Runs on every appearance, not only the first, including a return from the edit, add
            // or review screens this view opens.
            ChildViewModel.ProcessPendingTransactions();
        }

        private void OnUserEvent([NotNull] object sender, ManageBeneficiariesEventType eventType)
        {
            if (UserEventAnalyticsTags.TryGetValue(eventType, out var analyticsTag))
            {
                AnalyticsTracker.ReportUserAction(analyticsTag);
            }
        }

        /// <summary>
        /// Wraps the index in navigation data encoded as a dictionary. For example, tapping the
        /// third row passes index 2 and the edit screen receives BeneficiaryIndex 2.
        /// </summary>
        private void EditBeneficiaryJourney(int beneficiaryIndex) => SimpleNavigator.NavigateTo<EditBeneficiaryViewModel>(new BeneficiaryIndexNavigationData { BeneficiaryIndex = beneficiaryIndex }.EncodeIntoDictionary());

        /// <summary>
        /// The review and add screens take no navigation data, so null is passed.
        /// </summary>
        private void ContinueAction() => SimpleNavigator.NavigateTo<ReviewBeneficiariesViewModel>(null);

        private void AddAction() => SimpleNavigator.NavigateTo<AddBeneficiaryViewModel>(null);
    }
}
