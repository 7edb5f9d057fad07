/*
 * Drives the policy renewal review screen. Each time the view becomes visible it registers itself
 * with the renew operation and reads the secure policy number from navigation. It then starts a
 * page analytics report and initialises the operation with three callbacks; the operation's
 * Elements are what the view shows. Every callback reloads the customer from the repository and
 * looks up the product by secure policy number. Motor products and home products get their own
 * tags and renewal commands; any other product gets an empty tag or no command.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Renew;
using SolsaVia.Core.Commands;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Products.Renew
{
    public class ReviewPolicyRenewalViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Substituted as the {0} argument of the renewal tag format strings.
        /// </summary>
        private const string MotorTagValue = "motor";
        private const string HomeTagValue = "home";

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly ILazyResolver _lazyResolver;
        private readonly IRenewYourPolicyOperation _renewYourPolicyOperation;
        private readonly IWebNavigator _webNavigator;
        /// <summary>
        /// Set in ViewIsVisible; the document and online-decision callbacks do nothing while it is
        /// null.
        /// </summary>
        private string _securePolicyNumber;

        public ReviewPolicyRenewalViewModel(IAnalyticsTracker analyticsTracker,
                                            IRenewYourPolicyOperation renewYourPolicyOperation,
                                            ILazyResolver lazyResolver,
                                            IBasicRepository<Customer> customerRepository,
                                            IWebNavigator webNavigator) : base(analyticsTracker)
        {
            _renewYourPolicyOperation = renewYourPolicyOperation;
            _lazyResolver = lazyResolver;
            _customerRepository = customerRepository;
            _webNavigator = webNavigator;
        }

        public IList<ElementViewModel> Elements => _renewYourPolicyOperation.Elements;

        /// <summary>
        /// The containing view model and policy number are set before Initialize, because the
        /// operation and the callbacks rely on them. The method re-runs on every visibility, so the
        /// operation is re-initialised each time.
        /// </summary>
        public override void ViewIsVisible()
        {
            base.ViewIsVisible();

            _renewYourPolicyOperation.ContainingViewModel = this;
            _securePolicyNumber = GetNavigationContext<SecurePolicyNumberNavigationData>().SecurePolicyNumber;

            // Not awaited, so initialisation carries on while the customer lookup for the page tag
            // runs.
            ReportPageTag(_securePolicyNumber).ConfigureAwait(false);

            _renewYourPolicyOperation.Initialize(new RenewYourPolicyOperationModel(_securePolicyNumber,
                                                                                     BeginRenewalAction,
                                                                                     AutomatedDecisionOnlineAction,
                                                                                     RenewalDocumentsAction));
        }

        /// <summary>
        /// Does nothing when no command is produced, which is the case for any product that is
        /// neither motor nor home.
        /// </summary>
        private async Task BeginRenewalAction(string securePolicyNumber)
        {
            var renewCommand = await GetRenewCommandForWeb(securePolicyNumber);

            if (renewCommand != null)
                await renewCommand.ExecuteAsync(null);
        }

        /// <summary>
        /// The command creator is resolved by the name "RenewCommandCreator" on each call. Motor is
        /// matched before home, and each branch picks its own action tag, campaign code and source
        /// code. A motor product formats the begin-tapped tag with "motor".
        /// </summary>
        private async Task<IAsyncCommand> GetRenewCommandForWeb(string securePolicyNumber)
        {
            var commandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            var customer = await _customerRepository.Get<Customer>();
            var product = customer.GetProductSecure(securePolicyNumber);
            switch (product)
            {
                case MotorProduct motorProduct:
                    var motorActionTag = string.Format(RenewalTags.ReviewPolicyRenewalBeginTappedActionTagFormat, MotorTagValue);
                    return commandCreator.CreateRenewCommand(motorActionTag, motorProduct.SecurePolicyNumber, RenewalTags.MotorRenewalCampaignCode, SourceCodes.CarSourceCode);
                case HomeProduct homeProduct:
                    var homeActionTag = string.Format(RenewalTags.ReviewPolicyRenewalBeginTappedActionTagFormat, HomeTagValue);
                    return commandCreator.CreateRenewCommand(homeActionTag, homeProduct.SecurePolicyNumber, RenewalTags.HomeRenewalCampaignCode, SourceCodes.HomeSourceCode);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reports the action tag before opening the url in the in-app browser. An empty tag from
        /// an unmatched product is still reported here, because no emptiness check is made.
        /// </summary>
        private async Task AutomatedDecisionOnlineAction(string url, string formatTag)
        {
            if (!(_securePolicyNumber is null))
            {
                var actionTag = await GetRenewTagForPolicy(formatTag, _securePolicyNumber);
                AnalyticsTracker.ReportUserAction(actionTag);

                _webNavigator.OpenUrlInternally(url);
            }
        }

        /// <summary>
        /// After reporting the tag, it navigates to the documents screen for the same policy, with
        /// the navigation data encoded as a dictionary.
        /// </summary>
        private async Task RenewalDocumentsAction(string formatTag)
        {
            if (!(_securePolicyNumber is null))
            {
                var actionTag = await GetRenewTagForPolicy(formatTag, _securePolicyNumber);
                AnalyticsTracker.ReportUserAction(actionTag);

                SimpleNavigator.NavigateTo<Documents.DocumentsViewModel>(new DocumentNavigationData
                {
                    SecurePolicyNumber = _securePolicyNumber,
                }.EncodeIntoDictionary());
            }
        }

        /// <summary>
        /// Reports the page only when the tag is non-empty, so products that are neither motor nor
        /// home send no page state.
        /// </summary>
        private async Task ReportPageTag(string securePolicyNumber)
        {
            var renewPageTag = await GetRenewTagForPolicy(RenewalTags.ReviewPolicyRenewalPageTagFormat, securePolicyNumber);
            if (renewPageTag.IsNotNullOrEmpty())
                AnalyticsTracker.ReportAppState(renewPageTag);
        }

        /// <summary>
        /// The format string receives "motor" or "home" as its single argument. A null product or
        /// any other product type falls to the discard and gives an empty string.
        /// </summary>
        private async Task<string> GetRenewTagForPolicy(string formatString, string securePolicyNumber)
        {
            var customer = await _customerRepository.Get<Customer>();
            var product = customer.GetProductSecure(securePolicyNumber);
            return product switch
            {
                MotorProduct _ => string.Format(formatString, MotorTagValue),
                HomeProduct _ => string.Format(formatString, HomeTagValue),
                _ => string.Empty
            };
        }
    }
}
