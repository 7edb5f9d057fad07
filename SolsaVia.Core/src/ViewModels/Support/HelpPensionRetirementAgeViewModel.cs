/*
 * Runs a pension help screen about retirement age. Its fixed copy and default opening hours come
 * from string resources, and policy-specific help is handed to an injected child view model. SetUp
 * reads the policy numbers from the navigation data and passes them to the child, with this object
 * as its details provider. While the view is live, the child's user events become analytics
 * actions. The description command opens an authenticated advisor-finder page for the policy
 * inside the app.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer.Models;
using Bellalin.Mobile.ViewModels.Help;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Support
{
    public class HelpPensionRetirementAgeViewModel : BaseSolsaViaViewModel,IHelpPolicyDetailsProvider
    {
        /// <summary>
        /// Set by SetUp and read later by the description command to find the customer's product,
        /// so SetUp has to complete before that command is used.
        /// </summary>
        private string _policyNumber;
        private IHelpPolicyChildViewModel _childViewModel;

        private readonly IWebNavigator _webNavigator;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;

        public string Title => HelpPensionRetirementAgeStringResources.Title;
        public string SubTitle => HelpPensionRetirementAgeStringResources.SubTitle;
        public string Description => HelpPensionRetirementAgeStringResources.Description;
        public string DescriptionCommandText => HelpPensionRetirementAgeStringResources.DescriptionCommandText;
        public string DefaultNumber => HelpPensionRetirementAgeStringResources.PhoneNumber;
        /// <summary>
        /// Each read returns a new delegate that points at CreateDescriptionCommand.
        /// </summary>
        public Func<Task> DescriptionCommand => CreateDescriptionCommand;

        public IList<BusinessHours> DefaultOpenHours => new List<BusinessHours>
        {
            new BusinessHours
            {
                Day = HelpPensionRetirementAgeStringResources.WeekDaysTitle,
                Time = HelpPensionRetirementAgeStringResources.WeekDaysAvailability
            }
        };

        public IHelpPolicyChildViewModel ChildViewModel
        {
            get => _childViewModel;
            private set => SetProperty(ref _childViewModel, value);
        }

        public HelpPensionRetirementAgeViewModel(IAnalyticsTracker analyticsTracker,
            IHelpPolicyChildViewModel childViewModel,IWebNavigator webNavigator,
            IWebDeepLinkJourneyBehavior workplaceJourneyBehavior, IBasicRepository<Customer> basicRepository)
            : base(analyticsTracker)
        {
            _webNavigator = webNavigator;
            _webDeepLinkJourneyBehavior = workplaceJourneyBehavior;
            _customerRepository = basicRepository;
            // Assigned through the field, so no change notification is raised during construction.
            _childViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(StringResources.Analytics.PensionTags.YourRetirementAgeNeedHelpPageTag);

            // Subscribed here and removed in ViewWillBeCleanedUp. The two calls must stay paired,
            // or the child keeps this view model attached and goes on raising analytics after
            // cleanup.
            ChildViewModel.UserEvent+=OnChildViewModelUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.UserEvent-=OnChildViewModelUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public async Task SetUp()
        {
            var navigationContext = GetNavigationContext<PolicyNumberNavigationData>();
            _policyNumber = navigationContext.PolicyNumber;
            await ChildViewModel.SetUp(_policyNumber, navigationContext.SecurePolicyNumber, this);
        }

        private async Task CreateDescriptionCommand()
        {
            AnalyticsTracker.ReportUserAction(
                StringResources.Analytics.PensionTags.YourRetirementAgeNeedHelpPageFindAdvisorTappedTag);

            var customer = await _customerRepository.Get<Customer>();

            // Looks up the product by the stored policy number. If the product is absent or is not
            // a PensionProduct, policy is null, and the null-conditional passes null into the path
            // format.
            var policy = customer.GetProduct(_policyNumber) as PensionProduct;

            var relativeUrl = string.Format(PensionPaths.HelpFindAFinancialAdvisorPathFormat, policy?.SecurePolicyNumber);
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativeUrl);
            
            // The page opens only for a journey that is known, needs no further authentication and
            // has a URI. Any other result leaves the screen unchanged, and this method gives no
            // feedback.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.WebJourneyKnownAndAuthenticationNotRequired
                && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }

        public void OnChildViewModelUserEvent(object sender,HelpPolicyEventArgs e)
        {
            // Call and open-message events each report their own analytics action; any other event
            // type is ignored.
            switch (e.Type)
            {
                case HelpPolicyEventType.CallAction:
                    AnalyticsTracker.ReportUserAction(HelpPensionRetirementAgeStringResources.NeedHelpCallActionTag);
                    break;
                case HelpPolicyEventType.OpenMessageAction:
                    AnalyticsTracker.ReportUserAction(HelpPensionRetirementAgeStringResources
                        .NeedHelpGoToWebsiteActionTag);
                    break;
            }
        }
    }
}
