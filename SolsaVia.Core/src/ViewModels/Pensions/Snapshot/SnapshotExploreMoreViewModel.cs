/*
 * Drives the snapshot's explore-more page by handling three taps raised by its child view model:
 * investment loss, pension details and reviewing a different pension. View initialisation attaches
 * the handlers and reports the page state, and clean-up detaches them. SetUp sets up the child and
 * then caches the customer and the snapshot session. The two navigating handlers use these to find
 * the policy being viewed. Each tap is reported to analytics before anything else happens.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Documents;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotExploreMoreViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Both _customer and _session stay null until SetUp has run. The loss and details handlers
        /// dereference them without checks, so SetUp has to complete before those taps arrive.
        /// </summary>
        private Customer _customer;
        private SnapshotSession _session;

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IBasicRepository<SnapshotSession> _snapshotSessionRepository;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;

        /// <summary>
        /// Raised only on iOS, with the encoded PDF viewer navigation data. On other platforms this
        /// view model navigates to the viewer itself.
        /// </summary>
        public event EventHandler<IDictionary<string, string>> InvestmentLossTapped;

        public ISnapshotExploreMoreChildViewModel ChildViewModel { get; }

        public SnapshotExploreMoreViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            ISnapshotExploreMoreChildViewModel childViewModel,
            IBasicRepository<Customer> customerRepository,
            IBasicRepository<SnapshotSession> snapshotSessionRepository,
            IDeviceInfo deviceInfo)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _customerRepository = customerRepository;
            _snapshotSessionRepository = snapshotSessionRepository;
            _deviceInfo = deviceInfo;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // Every handler attached here is detached in ViewWillBeCleanedUp. A handler added here
            // but not removed there would keep this view model subscribed to the child after
            // clean-up.
            ChildViewModel.InvestmentLossTapped += OnInvestmentLossTapped;
            ChildViewModel.PensionDetailsTapped += OnPensionDetailsTapped;
            ChildViewModel.ReviewDifferentPensionTapped += OnReviewDifferentPensionTapped;

            AnalyticsTracker.ReportAppState(SnapshotTags.ExploreMorePageTag);
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.InvestmentLossTapped -= OnInvestmentLossTapped;
            ChildViewModel.PensionDetailsTapped -= OnPensionDetailsTapped;
            ChildViewModel.ReviewDifferentPensionTapped -= OnReviewDifferentPensionTapped;

            base.ViewWillBeCleanedUp();
        }

        public async Task SetUp()
        {
            // The child is set up before the customer and session are loaded, so they are not yet
            // cached while the child's setup runs.
            await ChildViewModel.SetUp();

            _customer = await _customerRepository.Get<Customer>();
            _session = await _snapshotSessionRepository.Get<SnapshotSession>();
        }

        /// <summary>
        /// Declared async void because it is an event handler, so the child view model raising the
        /// event does not wait for it.
        /// </summary>
        private async void OnInvestmentLossTapped(object sender, EventArgs e)
        {
            AnalyticsTracker.ReportUserAction(SnapshotTags.InvestmentLossTappedTag);

            // Looks up the customer's product by the session's secure policy number and casts it
            // to a pension product so its provider can be read.
            var product = _customer.GetProductSecure(_session.SecurePolicyNumber) as PensionProduct;

            // A single provider value selects its own loss document. Every other provider gets the
            // default one.
            string url = product.PensionProvider == "MyMoney"
                ? SnapshotUrls.InvestmentLossMyMoneyPdf
                : SnapshotUrls.InvestmentLossPdf;
            // The document link is wrapped in an unauthenticated web journey. An empty result
            // means no journey URI was returned, and then nothing is shown.
            url = await GetJourneyUrl(url);

            if (url != string.Empty)
            {
                IDictionary<string, string> navigationData = new PdfViewerNavigationData
                {
                    DocumentId = url,
                    DocumentName = Bellalin.Mobile.ViewModels.Resources.Pension.SnapshotStrings.InvestmentsDocumentTitle
                }.EncodeIntoDictionary();

                // Both branches use the same navigation data. iOS hands it out through
                // InvestmentLossTapped, and every other platform pushes the web PDF viewer
                // directly.
                if (_deviceInfo.Platform == Platform.iOS)
                {
                    InvestmentLossTapped(this, navigationData);
                }
                else
                {
                    SimpleNavigator.NavigateTo<WebPdfViewerViewModel>(navigationData);
                }
            }
        }

        private void OnPensionDetailsTapped(object sender, EventArgs e)
        {
            AnalyticsTracker.ReportUserAction(SnapshotTags.SeePensionDetailsTappedTag);
            // The current page is popped, and NavigateToPensionViewModel is passed to Pop as the
            // action to run.
            SimpleNavigator.Pop(NavigateToPensionViewModel, true);
        }

        /// <summary>
        /// This handler only records the tap in analytics and does no navigation.
        /// </summary>
        private void OnReviewDifferentPensionTapped(object sender, EventArgs e)
        {
            AnalyticsTracker.ReportUserAction(SnapshotTags.ReviewDifferentPensionTappedTag);
        }

        private void NavigateToPensionViewModel()
        {
            // Maps the session's secure policy number to the product's plain PolicyNumber, which
            // is what the pension page's navigation data carries.
            string policyNumber = _customer.GetProductSecure(_session.SecurePolicyNumber).PolicyNumber;

            SimpleNavigator.NavigateBackToOrNew<
                    PensionViewModel>(new PolicyNumberNavigationData { PolicyNumber = policyNumber }.EncodeIntoDictionary());
        }

        /// <summary>
        /// Turns a null journey URI into string.Empty so that callers compare against one sentinel
        /// value. Otherwise it returns the URI's absolute form.
        /// </summary>
        private async Task<string> GetJourneyUrl(string baseUrl)
        {
            Uri journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(baseUrl);
            return journeyUri == null ? string.Empty : journeyUri.AbsoluteUri;
        }
    }
}
