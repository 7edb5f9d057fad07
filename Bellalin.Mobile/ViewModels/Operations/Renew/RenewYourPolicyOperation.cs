/*
 * Initialize looks up the customer's policy by its secure number and, only when it is a
 * RenewableInsuranceProduct, builds the element list. With a renewal offer the list has a header,
 * the date, price and quote rows, the automated-decision note and link, and a begin-renewal
 * button; without one it has only a header. A documents link always comes last. Initialize then
 * assigns Elements and notifies the containing view model. The automated-decision link fetches a
 * signed-in web address first and passes it on only when that succeeds, and PriceText turns a
 * premium and its frequency into display text.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Mvx;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Operations.Renew
{
    /// <summary>
    /// The renewal review of a policy (found by its secure number among the customer's products):
    /// its renewal date, new and current price and quote reference, the note that the price was an
    /// automated decision (explained on a signed-in page of the site), then renew online and the
    /// renewal documents. A policy without a renewal offered gets only the documents. The
    /// containing view model is told when Elements is ready.
    /// </summary>
    public class RenewYourPolicyOperation : IRenewYourPolicyOperation
    {
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;

        public RenewYourPolicyOperation(IBasicRepository<Customer> customerRepository, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior)
        {
            _customerRepository = customerRepository;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        /// <summary>
        /// Starts empty, so bindings made before Initialize see no rows.
        /// </summary>
        public IList<ElementViewModel> Elements { get; private set; } = new List<ElementViewModel>();

        public async Task Initialize(RenewYourPolicyOperationModel model)
        {
            var customer = await _customerRepository.Get<Customer>();
            // The "as" cast makes a missing customer, a missing policy or a policy of another type
            // all give null.
            var product = customer?.GetProductSecure(model.SecurePolicyNumber) as RenewableInsuranceProduct;
            // In that case Elements keeps its earlier value, empty on first use, and no
            // notification is raised.
            if (product == null)
            {
                return;
            }

            var elements = new List<ElementViewModel>();
            var renewal = product.Renewal;
            // With no renewal offered, only the header with the not-ready subheader and the
            // documents link are shown.
            if (renewal == null)
            {
                elements.Add(new ElementPageHeaderViewModel(RenewYourPolicyOperationStrings.Header, RenewYourPolicyOperationStrings.NotReadySubHeader));
            }
            else
            {
                // The renewal's own date is preferred, and the policy's renewal date is the
                // fallback. The same value feeds the subheader and the date row.
                var renewalDate = renewal.RenewalDate ?? product.RenewalDate;
                elements.Add(new ElementPageHeaderViewModel(RenewYourPolicyOperationStrings.Header,
                    string.Format(RenewYourPolicyOperationStrings.SubHeaderFormat, renewalDate.GetProductFormattedDate())));
                elements.Add(new ElementPrioritizedTitleValueViewModel(RenewYourPolicyOperationStrings.RenewalDate, renewalDate.GetProductFormattedDate()));
                // The new price comes from the renewal and the current price from the policy; a
                // missing premium or frequency gives a null value.
                elements.Add(new ElementPrioritizedTitleValueViewModel(RenewYourPolicyOperationStrings.NewPrice, PriceText(renewal.Premium)));
                elements.Add(new ElementPrioritizedTitleValueViewModel(RenewYourPolicyOperationStrings.CurrentPrice, PriceText(product.Premium)));
                elements.Add(new ElementPrioritizedTitleValueViewModel(RenewYourPolicyOperationStrings.QuoteReference, renewal.QuoteReference));
                elements.Add(new ElementTextViewModel(RenewYourPolicyOperationStrings.AutomatedDecision, ElementTextStyle.Body));
                // The link ignores its string argument and opens the web page through
                // OpenAutomatedDecision.
                elements.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => OpenAutomatedDecision(model)),
                    CallToActionStyleType.Link, RenewYourPolicyOperationStrings.AutomatedDecisionOnline));
                // The begin-renewal callback receives the secure policy number.
                elements.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.BeginRenewalAction(model.SecurePolicyNumber)),
                    CallToActionStyleType.Primary, RenewYourPolicyOperationStrings.BeginRenewal));
            }

            // The tag format is passed as it is, without being filled in here.
            elements.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.RenewalDocumentsAction(RenewalTags.ReviewPolicyRenewalDocumentsTappedActionTagFormat)),
                CallToActionStyleType.Link, RenewYourPolicyOperationStrings.RenewalDocuments));

            Elements = elements;
            // Elements is assigned before the notification, and the notification is awaited when a
            // suitable containing view model exists; otherwise nothing is raised.
            await ((ContainingViewModel as MvxNotifyPropertyChanged)?.RaisePropertyChanged(nameof(Elements)) ?? Task.CompletedTask);
        }

        private async Task OpenAutomatedDecision(RenewYourPolicyOperationModel model)
        {
            // Builds the site path from the secure policy number and asks for a signed-in web
            // journey to it.
            var journey = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(
                string.Format(RenewYourPolicyOperationStrings.AutomatedDecisionPathFormat, model.SecurePolicyNumber));
            // Any other status does nothing: no page opens and no message is shown.
            if (journey.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                // Passes the absolute address and the tag format to the model.
                await model.AutomatedDecisionOnlineAction(journey.Uri.AbsoluteUri, RenewalTags.ReviewPolicyRenewalAutomatedDecisionTappedActionTagFormat);
            }
        }

        /// <summary>
        /// "£44.02 a month" for monthly payments, "£530.00 a year" for yearly ones, else the amount.
        /// </summary>
        private static string PriceText(RegularPremium premium)
        {
            // Switching on the nullable frequency covers a null premium and a null frequency in
            // the same case.
            switch (premium?.PaymentFrequency)
            {
                // A null premium or frequency gives null text rather than an amount.
                case null:
                    return null;
                case Frequency.Monthly:
                    return string.Format(RenewYourPolicyOperationStrings.MonthlyPriceFormat, premium.Value.ToCurrencyString());
                case Frequency.Yearly:
                    return string.Format(RenewYourPolicyOperationStrings.AnnualPriceFormat, premium.Value.ToCurrencyString());
                // Any frequency other than monthly or yearly gives just the currency amount, with
                // no period.
                default:
                    return premium.Value.ToCurrencyString();
            }
        }
    }
}
