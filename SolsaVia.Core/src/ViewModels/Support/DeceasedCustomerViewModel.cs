/*
 * Hosts a child view model for deceased-customer contact content and turns its user events into
 * analytics reports. The constructor subscribes to the child's OnUserEvent. SetUp reports the page
 * state and passes the app base URL and the server content base URL to the child, so the child
 * gets its addresses only once SetUp has run.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.ViewModels.Support;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Support
{
    public class DeceasedCustomerViewModel : BaseSolsaViaViewModel
    {
        private readonly AppConfiguration _appConfiguration;
        private readonly ServerConfiguration _serverConfiguration;

        public IDeceasedCustomerChildViewModel ChildViewModel { get; }

        public DeceasedCustomerViewModel(
            IAnalyticsTracker analyticsTracker,
            IDeceasedCustomerChildViewModel childViewModel,
            AppConfiguration appConfiguration,
            ServerConfiguration serverConfiguration) :
            base(analyticsTracker)
        {
            _appConfiguration = appConfiguration;
            _serverConfiguration = serverConfiguration;

            ChildViewModel = childViewModel;
            // The subscription is made at construction, so child events are tracked even before
            // SetUp is called.
            ChildViewModel.OnUserEvent += OnChildViewModelUserEvent;
        }

        public void SetUp()
        {
	        AnalyticsTracker.ReportAppState(ContactUsDeceasedCustomerTags.ContactUsDeceasedCustomerPageTag);

	        // The order of the two addresses matters to the child: the app base URL goes first,
	        // then the content base URL.
	        ChildViewModel.SetUp(_appConfiguration.BellalinBaseUrl, _serverConfiguration.ContentBaseUrl);
        }

        private void OnChildViewModelUserEvent(object sender, DeceasedCustomerEventType deceasedCustomerEvent)
        {
            // Any event value other than these three falls through the switch, and nothing is
            // reported for it.
            switch (deceasedCustomerEvent)
            {
                case DeceasedCustomerEventType.LinkSelected:
                    AnalyticsTracker.ReportUserAction(ContactUsDeceasedCustomerTags
                        .ContactUsLinkActionTapped);
                    break;
                // Both call-us reasons report one shared tag, so analytics cannot tell them apart.
                case DeceasedCustomerEventType.CallUsReason0Selected:
                case DeceasedCustomerEventType.CallUsReason1Selected:
                    AnalyticsTracker.ReportUserAction(ContactUsDeceasedCustomerTags
                        .CallUsActionTapped);
                    break;
            }
        }
    }
}
