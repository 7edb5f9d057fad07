/*
 * Backs the pension help screen. Fixed contact and opening-hours text comes from string resources,
 * and the policy-specific help content is handed to an injected child view model.
 * ViewIsInitializing shows a progress popup and subscribes to the child's user events. SetUp then
 * awaits the child's setup for the navigated policy and dismisses that popup, so SetUp is expected
 * to run after initialization. ViewWillBeCleanedUp removes the subscription, and the advice action
 * records an analytics state before opening a fixed URL inside the app.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Presentation.Extensions;
using Bellalin.Mobile.ViewModels.Help;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.ViewModels.Support.Products.Cards;
using Bellalin.Mobile.Services.Customer.Models;
using Bellalin.Mobile.ViewModels.Mvx;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class HelpPensionViewModel : BaseSolsaViaViewModel, IHelpPolicyDetailsProvider
    {
        private string _policyNumber;
        private bool _makeSinglePayment;
        private bool _isMyMoneyProduct;
        private IHelpPolicyChildViewModel _childViewModel;

        private readonly IUriComponent _uriComponent;
        private readonly IAnalyticsTracker _analyticsTracker;

        public string Title { get; private set; }

        public string SubTitle => PensionStrings.HelpPensionContactUsTitle;

        public string Description => PensionStrings.HelpPensionGetAdvice;

        public string DescriptionCommandText => PensionStrings.HelpPensionGetAdviceAction;

        public string DefaultNumber => PhoneNumberStrings.GeneralEnquiries;

        /// <summary>
        /// Exposes the private FindOutMore method as a delegate, so the view can bind the advice
        /// link without a command object.
        /// </summary>
        public Func<Task> DescriptionCommand => FindOutMore;

        /// <summary>
        /// Expression-bodied, so every read builds a new three-entry list (Monday to Friday,
        /// Saturday, Sunday) rather than returning a shared instance.
        /// </summary>
        public IList<BusinessHours> DefaultOpenHours => new List<BusinessHours>
        {
            new BusinessHours {Day = CommonStrings.MondayToFriday, Time = PensionStrings.HelpPensionHoursMondayToFridayValue},
            new BusinessHours {Day = CommonStrings.Saturday, Time = PensionStrings.HelpPensionHoursSaturdayValue},
            new BusinessHours {Day = CommonStrings.Sunday, Time = PensionStrings.HelpPensionHoursSundayValue}
        };

        public IHelpPolicyChildViewModel ChildViewModel
        {
            get => _childViewModel;
            private set => SetProperty(ref _childViewModel, value);
        }

        public HelpPensionViewModel(IAnalyticsTracker analyticsTracker, IHelpPolicyChildViewModel childViewModel, IUriComponent uriComponent) : base(analyticsTracker)
        {
            _analyticsTracker = analyticsTracker;
            _uriComponent = uriComponent;
            _childViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(PensionTags.HelpPensionPageTag);
            _policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            SimplePopupPresenter?.ShowProgress(CommonStrings.FirstLoadingMessage);
            // The handler is detached in ViewWillBeCleanedUp, so the child stops calling back into
            // this view model after cleanup.
            ChildViewModel.UserEvent += ChildViewModel_UserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.UserEvent -= ChildViewModel_UserEvent;
            base.ViewWillBeCleanedUp();
        }

        public async Task SetUp()
        {
            var navigationData = GetNavigationContext<PolicyNumberNavigationData>();
            // Passes this instance as the IHelpPolicyDetailsProvider, along with both policy
            // numbers from the navigation context. The progress popup shown during initialization
            // stays up until this await completes.
            await ChildViewModel.SetUp(navigationData.PolicyNumber, navigationData.SecurePolicyNumber, this);
            SimplePopupPresenter?.DismissProgress();
        }

        private Task FindOutMore()
        {
            _analyticsTracker.ReportAppState(PensionTags.YourRetirementAgeNeedHelpPageFindAdvisorTappedTag);
            _uriComponent.InvokeUriInternally(new Uri(PensionStrings.HelpPensionGetAdviceActionUrl));
            return Task.CompletedTask;
        }

        private void ChildViewModel_UserEvent(object sender, HelpPolicyEventArgs e)
        {
            // Only website taps are reported, and any other event type from the child is ignored
            // here.
            if (e.Type == HelpPolicyEventType.Website)
            {
                AnalyticsTracker.ReportUserAction(PensionTags.HelpPensionGoToWebsiteTappedActionTag);
            }
        }
    }
}
