/*
 * Shows the beneficiaries screen for one pension policy. On initialization it reads the policy
 * number from navigation data, loads the customer and product synchronously, reports page
 * analytics, shows a progress popup and dispatches InitializePensionValues to a background thread.
 * That method asks the beneficiaries operation to load data, then on the main thread either shows
 * an error alert that leads back to the pension screen or rebuilds ElementSections through
 * CreateElements. CreateElements wires three callbacks into the operation model, so taps in the
 * built sections land in the manage, powers-of-discretion and what-happens handlers. Managing
 * beneficiaries either runs a native journey, which loads form values, stores a session in a
 * repository and navigates to the manage screen, or opens an authenticated web deep link.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Elements.Details;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using PensionStrings = Bellalin.Mobile.ViewModels.Resources.Pension.PensionStrings;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class YourBeneficiariesViewModel : BaseSolsaViaElementBasedViewModel
    {
        private string _title;
        private string _policyNumber;
        /// <summary>
        /// Together with _loading this flag decides what CreateElements returns: the operation's
        /// sections only when both are false, otherwise one empty section.
        /// </summary>
        private bool _loadingFailed;
        private bool _loading;
        /// <summary>
        /// _customer and _product are set once in ViewIsInitializing and read later by the action
        /// handlers, so those handlers rely on initialization having run first.
        /// </summary>
        private Customer _customer;
        private PensionProduct _product;

        public override string Title => _title;

        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;
        private readonly IYourBeneficiariesOperation _beneficiariesOperation;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ICommonCtaResources _commonCtaResources;
        private readonly AppConfiguration _appConfiguration;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IWebNavigator _webNavigator;
        private readonly IBasicRepository<ManageBeneficiariesSession> _manageBeneficiariesSessionRepository;
        private readonly ISimpleNavigator _simpleNavigator;

        public YourBeneficiariesViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IBackgroundThreadDispatcher backgroundThreadDispatcher,
            IYourBeneficiariesOperation beneficiariesOperation,
            IAnalyticsTracker analyticsTracker,
            IBasicRepository<Customer> customerRepository,
            ICommonCtaResources ctaResources,
            AppConfiguration appConfiguration,
            IWebNavigator webNavigator,
            IBasicRepository<ManageBeneficiariesSession> manageBeneficiariesSessionRepository,
            ISimpleNavigator simpleNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _backgroundThreadDispatcher = backgroundThreadDispatcher;
            _beneficiariesOperation = beneficiariesOperation;
            _analyticsTracker = analyticsTracker;
            _commonCtaResources = ctaResources;
            _appConfiguration = appConfiguration;
            _customerRepository = customerRepository;
            _webNavigator = webNavigator;
            _manageBeneficiariesSessionRepository = manageBeneficiariesSessionRepository;
            _simpleNavigator = simpleNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // The navigation context must carry a PolicyNumberNavigationData; its policy number
            // keys the product lookup, the title and every operation call in this class.
            _policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            // Blocks the calling thread until the repository returns the customer, because the
            // product lookup and title below need it before loading starts.
            _customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            // Direct cast: a product of another type throws InvalidCastException here, while a
            // null result stays null.
            _product = (PensionProduct)_customer.GetProduct(_policyNumber);

            _title = _beneficiariesOperation.GetTitle(_policyNumber);

            // The null-conditional lets analytics report a null provider instead of throwing when
            // no product was found.
            var extraStateParams = new Dictionary<string, object> { { PensionTags.PlatformKey, _product?.PensionProvider } };
            _analyticsTracker.ReportAppState(PensionTags.YourBeneficiariesPageTag, extraStateParams);

            // Setting _loading before dispatching makes any CreateElements call during loading
            // return the empty section.
            _loading = true;
            SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);

            // Loading runs off the UI thread; InitializePensionValues dismisses this progress
            // popup and moves its result back to the main thread.
            _backgroundThreadDispatcher.Dispatch(async () => await InitializePensionValues());
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The lambdas capture this view model, so sections built by the operation call back
            // into the private handlers below; the toggle passed here is the same one
            // YourBeneficiariesManageBeneficiariesAction checks.
            var itemOperationModel = new YourBeneficiariesOperationModel
            {
                YourBeneficiariesManageBeneficiariesAction = async securePolicyNumber => await YourBeneficiariesManageBeneficiariesAction(securePolicyNumber),
                PowerOfDiscretionAction = async () => await PowerOfDiscretionAction(),
                WhatHappensAction = async () => await WhatHappensAction(),
                PolicyNumber = _policyNumber,
                AllowNativeBeneficiariesJourney = _appConfiguration.FeatureToggles.NativeBeneficiariesJourneyEnabled
            };

            // Only when loading has finished without failure are the operation's sections built;
            // otherwise a single empty section with key 0 is returned.
            return !_loadingFailed && !_loading ? _beneficiariesOperation.CreateElementSections(itemOperationModel) : GetEmptyListWithSections();
        }

        protected async Task InitializePensionValues()
        {
            // Runs on the background thread; the boolean result chooses between the error path and
            // rebuilding the sections.
            var initializeValuesSuccessful = await _beneficiariesOperation.InitializePensionValues(_policyNumber);

            // The progress popup is dismissed in both outcomes, before any alert or new content is
            // shown.
            await SimplePopupPresenter.DismissProgressAsync();

            // Flags and ElementSections are changed inside the main-thread callback so view
            // bindings update on the UI thread.
            MainThreadComponent.RunOnMainThread(() =>
            {
                if (!initializeValuesSuccessful)
                {
                    // Marking failure keeps CreateElements on the empty section even though
                    // _loading is now false.
                    _loadingFailed = true;
                    _loading = false;

                    var customerServiceAlertViewModel = new AlertViewModel
                    {
                        Title = ErrorStrings.GenericErrorMessageTitle,
                        Message = ErrorStrings.GenericErrorMessageContent,
                        NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() =>
                        {
                            // Tapping OK returns to an existing PensionViewModel in the stack or
                            // opens a new one, passing this screen's navigation data.
                            SimpleNavigator.NavigateBackToOrNew<PensionViewModel>(NavigationData);
                            return Task.CompletedTask;
                        }))
                    };

                    SimplePopupPresenter.ShowAlert(customerServiceAlertViewModel);
                }
                else
                {
                    _loading = false;
                    // _loading must be cleared first, since CreateElements would otherwise return
                    // the empty section again.
                    ElementSections = CreateElements();

                    // Raises change notifications for all properties so the view re-reads the new
                    // ElementSections.
                    RaiseAllPropertiesChanged();
                }
            });
        }

        /// <summary>
        /// One section with key 0 and no element collections, returned while loading or after a
        /// failed load.
        /// </summary>
        private IList<ElementSectionViewModel> GetEmptyListWithSections()
        {
            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    SectionKey = 0
                }
            };
        }

        /// <summary>
        /// The secure policy number comes from the operation's callback; it is used only on the web
        /// path and only when the product does not go through the customer's secure external
        /// number.
        /// </summary>
        private async Task YourBeneficiariesManageBeneficiariesAction(string securePolicyNumber)
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourBeneficiariesManageYourBeneficiariesTappedActionTag);

            // The native journey needs both the feature toggle and one of two specific providers;
            // any other combination falls through to the web deep link.
            if (_appConfiguration.FeatureToggles.NativeBeneficiariesJourneyEnabled
                && (_product.IsPensionWithProvider("Unisure")
                || _product.IsPensionWithProvider("Diligenta")))
            {
                SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);

                // A true result leads to CreateManageBeneficiariesSession, which then reads the
                // operation's beneficiaries, countries, titles and relationships.
                var success = await _beneficiariesOperation.InitializeFormValues(_policyNumber);

                await SimplePopupPresenter.DismissProgressAsync();

                await ProceedWithFormValuesResult(success);
            }
            else
            {
                // For one provider both the secure number, taken from the customer, and the path
                // format differ; every other provider uses the callback's value with the default
                // manage path.
                var specificSecurePolicyNumber = _product.IsPensionWithProvider("MyMoney")
                    ? _customer.GetSecureExternalPolicyNumber(_policyNumber)
                    : securePolicyNumber;

                var pathFormat = _product.IsPensionWithProvider("MyMoney")
                    ? PensionPaths.MyMoneyBeneficiariesPathFormat
                    : PensionPaths.ManageBeneficiariesPathFormat;

                // string.Format inserts the chosen secure number into the chosen path format to
                // build the relative URL.
                var relativeUrl = string.Format(pathFormat, specificSecurePolicyNumber);
                var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativeUrl);

                // The URL is opened internally only when the journey status asks for a deep link
                // and a URI is present; any other result does nothing here.
                if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.OpenWebDeepLinkUrl && webJourney.Uri != null)
                {
                    _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
                }
            }
        }

        /// <summary>
        /// Builds the state the manage screen reads from the repository: loaded beneficiaries, an
        /// empty list for changes, lookup lists, a contact number and the exit callback. It is
        /// stored before navigation in ProceedWithFormValuesResult.
        /// </summary>
        private async Task CreateManageBeneficiariesSession()
        {
            var session = new ManageBeneficiariesSession
            {
                ContactNumber = GetContactNumber(),
                ExitConfirmedAction = EndManageBeneficiariesJourney,
                ExistingBeneficiariesData = _beneficiariesOperation.Beneficiaries,
                ModifiedBeneficiariesData = new List<ModifiedBeneficiary>(),
                Countries = _beneficiariesOperation.Countries,
                Titles = _beneficiariesOperation.Titles,
                Relationships = _beneficiariesOperation.Relationships,
                SecurePolicyNumber = _product.SecurePolicyNumber
            };

            await _manageBeneficiariesSessionRepository.Update(session);
        }

        /// <summary>
        /// Maps the product's provider string to an enquiries phone number; any provider other than
        /// the two matched cases gets null.
        /// </summary>
        private string GetContactNumber()
        {
            switch (_product.PensionProvider)
            {
                case "Unisure":
                    return PhoneNumberStrings.GeneralEnquiries;
                case "Diligenta":
                    return PhoneNumberStrings.DiligentaEnquiries;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs as the session's exit callback from the manage flow; it reports analytics and
        /// returns to this screen, rebuilding navigation data from the stored policy number.
        /// </summary>
        private void EndManageBeneficiariesJourney()
        {
            _analyticsTracker.ReportUserAction(PensionTags.ManageBeneficiariesExitConfirmedActionTag);

            _simpleNavigator.NavigateBackToOrNew<YourBeneficiariesViewModel>(new PolicyNumberNavigationData
            {
                PolicyNumber = _policyNumber
            }.EncodeIntoDictionary());
        }

        /// <summary>
        /// Shows a fixed title and body alert with no command on the OK action, and completes
        /// synchronously since nothing is awaited.
        /// </summary>
        private Task PowerOfDiscretionAction()
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourBeneficiariesManagePowerOfDiscretionTappedActionTag);

            var elementsBasedAlertViewModel = new ElementBasedAlertViewModel
            {
                ElementViewModels = new List<ElementViewModel>
                {
                    new ElementTextViewModel(PensionStrings.PowersOfDiscretionTitle, ElementTextStyle.Callout, Alignment.Start),
                    new ElementTextViewModel(PensionStrings.PowersOfDiscretionDescription, ElementTextStyle.Body, Alignment.Start)
                },
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };

            SimplePopupPresenter.ShowElementBasedAlert(elementsBasedAlertViewModel);
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Same shape as PowerOfDiscretionAction, with trust-form texts and its own analytics tag.
        /// </summary>
        private Task WhatHappensAction()
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourBeneficiariesManageTrustFormsTappedActionTag);

            var elementsBasedAlertViewModel = new ElementBasedAlertViewModel
            {
                ElementViewModels = new List<ElementViewModel>
                {
                    new ElementTextViewModel(PensionStrings.TrustFormsTitle, ElementTextStyle.Callout, Alignment.Start),
                    new ElementTextViewModel(PensionStrings.TrustFormsDescription, ElementTextStyle.Body, Alignment.Start)
                },
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };

            SimplePopupPresenter.ShowElementBasedAlert(elementsBasedAlertViewModel);
            return Task.CompletedTask;
        }

        /// <summary>
        /// On success the session is saved before NavigateTo so the manage screen can read it; on
        /// failure a generic error alert with a no-op OK command is shown and no navigation
        /// happens.
        /// </summary>
        private async Task ProceedWithFormValuesResult(bool success)
        {
            if (success)
            {
                await CreateManageBeneficiariesSession();
                SimpleNavigator.NavigateTo<ManageBeneficiariesViewModel>();
            }
            else
            {
                var alertViewModel = new AlertViewModel
                {
                    Title = ErrorStrings.GenericErrorMessageTitle,
                    Message = ErrorStrings.GenericErrorMessageContent,
                    NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() => Task.CompletedTask))
                };

                SimplePopupPresenter.ShowAlert(alertViewModel);
            }
        }
    }
}
