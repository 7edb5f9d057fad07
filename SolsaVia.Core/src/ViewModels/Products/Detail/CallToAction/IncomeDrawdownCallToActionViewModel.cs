/*
 * Supplies the call-to-action commands for an income drawdown pension's detail screen, all tied to
 * the product given at construction. View details and view documents each report analytics,
 * request a web journey URI for the product, and open it in the app when one comes back. The phone
 * entry dials a fixed income drawdown number, and no claim command is offered. Unlike the generic
 * builders, this class reports analytics before it requests the URI, so a tap is tracked even when
 * no URI comes back.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Models.DisplayData.ProductDetail;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.IncomeDrawdown;
using SolsaVia.Core.StringResources;
using MvvmCross.ViewModels;

namespace SolsaVia.Core.ViewModels.Products.Detail.CallToAction
{
    public class IncomeDrawdownCallToActionViewModel : MvxViewModel, ICallToActionViewModel
    {
        private readonly IUriComponent _uriComponent;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly PensionProduct _product;

        /// <summary>
        /// Each read of these two properties creates a new command instance, so a binding that
        /// reads them again gets a different object.
        /// </summary>
        public IAsyncCommand ViewDetailsClickedCommand => new NonMvvmCrossAsyncCommand(ViewDetails);
        public IAsyncCommand ViewDocumentsClickedCommand => new NonMvvmCrossAsyncCommand(ViewDocuments);
        public IAsyncCommand MakeAClaimClickedCommand => null; //no claims for IncomeDrawdown
        public PhoneNumberData PhoneNumberData { get; }

        public IncomeDrawdownCallToActionViewModel(IUriComponent uriComponent,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IConfirmationDialer confirmationDialer,
            IAnalyticsTracker analyticsTracker,
            PensionProduct product)
        {
            _uriComponent = uriComponent;
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _confirmationDialer = confirmationDialer;
            _analyticsTracker = analyticsTracker;
            _product = product;

            // DialNumber reads PhoneNumber back from this object when tapped, so the number shown
            // and the number dialed come from the same property.
            PhoneNumberData = new PhoneNumberData()
            {
                PhoneNumberClickedCommand = new NonMvvmCrossAsyncCommand(DialNumber),
                PhoneNumber = PhoneNumberStrings.IncomeDrawdownNumber
            };
        }

        private async Task ViewDetails()
        {
            _analyticsTracker.ReportUserAction(IncomeDrawdownDetailTags.IncomeDrawdownViewDetailsActionTag);
            var policyDetailsUri = await _policyWebJourneyBehavior.GenerateViewPolicyDetailsJourney(_product);
            LaunchBrowser(policyDetailsUri);
        }

        private async Task ViewDocuments()
        {
            _analyticsTracker.ReportUserAction(IncomeDrawdownDetailTags.IncomeDrawdownViewDocumentsActionTag);
            var policyDocsUri = await _policyWebJourneyBehavior.GeneratePolicyDocumentsJourney(_product);
            LaunchBrowser(policyDocsUri);
        }

        private Task DialNumber()
        {
            _analyticsTracker.ReportUserAction(IncomeDrawdownDetailTags.IncomeDrawdownDialNumberActionTag);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel
            {
                PhoneNumber = PhoneNumberData.PhoneNumber
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// A null URI from the journey behavior is ignored here, so a journey request that yields
        /// nothing opens no page.
        /// </summary>
        private void LaunchBrowser(Uri uri)
        {
            if (uri != null)
            {
                _uriComponent.InvokeUriInternally(uri);
            }
        }
    }
}
