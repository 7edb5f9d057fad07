/*
 * A view model for a pension's make-payments screen that loads the product and its components,
 * then builds element sections offering regular and single payment actions. Loading starts on a
 * background thread, and the result is handed back to the main thread through RefreshUi.
 * CreateElements returns placeholder sections until the load succeeds, then sections chosen by the
 * visibility flags. GetSinglePaymentJourneyType uses the product's provider and the feature
 * toggles to choose both the single-payment tab content and whether a tapped button opens an
 * authenticated web page or builds a SinglePaymentSession for an in-app detail screen.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Elements.Details;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.Services.SinglePayments.Validation;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using MvvmCross;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using PensionStrings = Bellalin.Mobile.ViewModels.Resources.Pension.PensionStrings;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Pensions
{
    /// <summary>
    /// Several members dereference _pensionProduct, which is only set by a successful load. Those
    /// members are the provider checks, the journey type and the navigation handlers.
    /// </summary>
    public class MakePaymentsViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// GetSinglePaymentJourneyType picks one of these values. Online sends the single payment
        /// to the web, and every other value starts the in-app journey.
        /// </summary>
        private enum SinglePaymentJourneyType
        {
            Online,
            NativeMyMoney,
            NativeUnisureBacsPaymentOnly,
            NativeUnisureBacsOrCardPayment
        }

        /// <summary>
        /// The tab-selection handler passes this key to ElementUpdater to find the action
        /// collection. Every action section is built with it as its Context.
        /// </summary>
        private const string CollectionContext = "MakePaymentsCollectionContext";
        private const string ButtonContext = "MakePaymentsButtonContext";
        /// <summary>
        /// The two indices also serve as section keys and list positions. The tabs section uses key
        /// 0 and sits first, and every action section uses key 1 and sits second in the tabbed
        /// layout.
        /// </summary>
        private const int RegularPaymentsTabIndex = 0;
        private const int SinglePaymentsTabIndex = 1;
        /// <summary>
        /// Holds a value only when the customer's product for the policy number is a PensionProduct
        /// with a fund value. Otherwise it stays null.
        /// </summary>
        private PensionProduct _pensionProduct;
        /// <summary>
        /// Set only by RefreshUi when the components load fails. While it is true, CreateElements
        /// keeps returning the empty view.
        /// </summary>
        private bool _loadingFailed;
        /// <summary>
        /// True from ViewIsInitializing until RefreshUi runs. It keeps CreateElements on the empty
        /// view while data is still loading.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Read from the navigation context at the start of the background load. It supplies the
        /// policy numbers and the IsSinglePayment flag that chooses the initially selected tab.
        /// </summary>
        private MakePaymentsNavigationData _makePaymentsNavigationData;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IPensionDetailsDataBehavior _pensionDetailsDataBehavior;
        private readonly IPensionVisibilityBehavior _pensionVisibilityBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;
        private readonly AppConfiguration _appConfig;
        private readonly IPensionTabViewModelFactory _viewModelFactory;
        private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;
        private readonly ICommonCtaResources _commonCtaResources;

        public override string Title => PensionStrings.MakePaymentsTitle;

        public MakePaymentsViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IPensionDetailsDataBehavior pensionDetailsDataBehavior,
            IPensionVisibilityBehavior pensionVisibilityBehavior,
            IBasicRepository<Customer> customerRepository,
            ISynchronousBasicRepository<SinglePaymentSession> sessionRepository,
            IAnalyticsTracker analyticsTracker,
            AppConfiguration appConfig,
            IPensionTabViewModelFactory viewModelFactory,
            IBackgroundThreadDispatcher backgroundThreadDispatcher,
            IWebNavigator webNavigator, 
            ICommonCtaResources commonCtaResources)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _pensionDetailsDataBehavior = pensionDetailsDataBehavior;
            _pensionVisibilityBehavior = pensionVisibilityBehavior;
            _customerRepository = customerRepository;
            _sessionRepository = sessionRepository;
            _analyticsTracker = analyticsTracker;
            _appConfig = appConfig;
            _viewModelFactory = viewModelFactory;
            _backgroundThreadDispatcher = backgroundThreadDispatcher;
            _webNavigator = webNavigator;
            _commonCtaResources = commonCtaResources;
        }

        /// <summary>
        /// _loading is set before the background work is dispatched, so any CreateElements call
        /// made meanwhile builds only the empty placeholder sections.
        /// </summary>
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _loading = true;
            _analyticsTracker.ReportAppState(PensionTags.MakePaymentsPageTag);
            // The progress popup stays up until RefreshUi dismisses it, on both success and
            // failure.
            SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);
            _backgroundThreadDispatcher.Dispatch(async () =>
            {
                await InitializePensionValues();
            });
        }

        /// <summary>
        /// For example, with _loading false and _loadingFailed false, this returns the payment
        /// option sections. Any other combination returns the two empty keyed sections.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements() =>
            !_loading && !_loadingFailed ? CreateElementSectionsForPaymentOptions() : CreateElementSectionsForEmptyView();

        /// <summary>
        /// Runs through the background dispatcher. It awaits the customer and the pension
        /// components, then marshals the result to the main thread, because RefreshUi shows popups
        /// and replaces ElementSections.
        /// </summary>
        private async Task InitializePensionValues()
        {
            _makePaymentsNavigationData = GetNavigationContext<MakePaymentsNavigationData>();
            var customer = await _customerRepository.Get<Customer>();
            // GetProduct may return a product of another type. The type and fund-value test below
            // decides whether the components are loaded at all.
            var product = customer.GetProduct(_makePaymentsNavigationData.PolicyNumber);

            // If the product is not a pension or has no fund value, RefreshUi is called with no
            // result, which is treated as a load failure.
            if (product is PensionProduct pensionProduct && pensionProduct.FundValue.HasValue)
            {
                _pensionProduct = pensionProduct;
                var componentsResult =
                    await _pensionDetailsDataBehavior.GetComponents(_makePaymentsNavigationData.PolicyNumber);
                MainThreadComponent.RunOnMainThread(() =>
                {
                    RefreshUi(componentsResult);
                });
            }
            else
            {
                MainThreadComponent.RunOnMainThread(() =>
                {
                    RefreshUi(null);
                });
            }
        }

        /// <summary>
        /// Dismisses the load progress and clears _loading. It then either rebuilds the sections or
        /// marks the load as failed and shows an alert.
        /// </summary>
        private void RefreshUi(Bellalin.Mobile.Services.ServiceResult<Bellalin.Mobile.Services.Pension.Model.PensionComponentsResult> componentsResult)
        {
            SimplePopupPresenter.DismissProgress();

            _loading = false;
            // Success needs all five checks: a non-null result, no error, non-null data, a Success
            // status and a non-null pension component. A null result from the non-pension branch
            // therefore counts as a failure.
            if (componentsResult != null && componentsResult.Error == null && componentsResult.ResultData != null && componentsResult.ResultData.Status == PensionResponseStatus.Success && componentsResult.ResultData.PensionComponent != null)
            {
                // _loading was cleared above and _loadingFailed is still false here, so
                // CreateElements builds the payment option sections.
                ElementSections = CreateElements();
            }
            else
            {
                // The flag stays set, so any later CreateElements call keeps building the empty
                // view behind the alert.
                _loadingFailed = true;
                var alertViewModel = new AlertViewModel()
                {
                    Title = ErrorStrings.GenericErrorMessageTitle,
                    Message = ErrorStrings.GenericErrorMessageContent,
                    NeutralAction = new Tuple<string, IAsyncCommand>(
                        CommonStrings.Ok,
                        new NonMvvmCrossAsyncCommand(() =>
                        {
                            // Tapping OK returns to an existing PensionViewModel for the same
                            // policy, or opens a new one, passing the policy number as encoded
                            // navigation data.
                            SimpleNavigator.NavigateBackToOrNew<PensionViewModel>(
                                new PolicyNumberNavigationData
                                {
                                    PolicyNumber = _makePaymentsNavigationData.PolicyNumber
                                }.EncodeIntoDictionary());
                            return Task.CompletedTask;
                        }))
                };
                SimplePopupPresenter.ShowAlert(alertViewModel);
            }
        }

        /// <summary>
        /// If both flags are true, this builds the tabbed layout. If only one is true, it builds a
        /// single-purpose layout. If neither is true, it returns an empty list and the screen shows
        /// no sections.
        /// </summary>
        private IList<ElementSectionViewModel> CreateElementSectionsForPaymentOptions()
        {
            IList<ElementSectionViewModel> elementSections = new List<ElementSectionViewModel>();
            if (_pensionVisibilityBehavior.SinglePaymentVisible && _pensionVisibilityBehavior.RegularPaymentsVisible)
            {
                elementSections = CreateElementSectionsForMakeSinglePaymentOrManageRegularPayments();
            }
            else if (_pensionVisibilityBehavior.SinglePaymentVisible)
            {
                elementSections = CreateElementSectionsForMakeSinglePaymentOnly();
            }
            else if (_pensionVisibilityBehavior.RegularPaymentsVisible)
            {
                elementSections = CreateElementSectionsForManageRegularPaymentsOnly();
            }

            return elementSections;
        }

        /// <summary>
        /// Handles a tab change in the tabbed layout. Index 0 means regular payments, and any other
        /// index means single payment. The action button under the tabs is then swapped to match.
        /// </summary>
        private void ElementTabSelectedAction(int selectedIndex)
        {
            _analyticsTracker.ReportUserAction(selectedIndex == RegularPaymentsTabIndex
                ? PensionTags.MakePaymentsRegularPaymentsTappedActionTag
                : PensionTags.MakePaymentsSinglePaymentsTappedActionTag);
            // Passing true builds the button with no margins. Passing false, as during the initial
            // build, gives it a large bottom margin.
            var actionViewModel = selectedIndex == RegularPaymentsTabIndex ? CreateRegularPaymentsActionViewModel(true) : CreateSinglePaymentActionViewModel(true);
            // The section key and CollectionContext match the values used to build the action
            // section, which lets the updater find the button to replace.
            ElementUpdater.UpdateElement(SinglePaymentsTabIndex, CollectionContext, actionViewModel);
            // The stored sections are updated as well, so they keep the new button. This index
            // relies on the action section being second in the tabbed layout's list.
            ElementSections[SinglePaymentsTabIndex].ElementCollections[0].Elements[0] = actionViewModel;
        }

        /// <summary>
        /// Bound to the generic single-payment button. The journey type is worked out again at tap
        /// time, so the button leads to the web or to the in-app flow.
        /// </summary>
        private async Task NavigateToSinglePayment(string _)
        {
            _analyticsTracker.ReportUserAction(PensionTags.MakePaymentsSinglePaymentButtonTappedActionTag);
            var singlePaymentJourneyType = GetSinglePaymentJourneyType();
            switch (singlePaymentJourneyType)
            {
                case var webJourney when webJourney == SinglePaymentJourneyType.Online:
                    await NavigateToSinglePaymentOnWeb();
                    break;
            
                // Any value other than Online starts the in-app flow. These are NativeMyMoney and
                // both native Unisure variants. The discarded command argument is passed along
                // unchanged.
                case var pensionAppJourney when pensionAppJourney != SinglePaymentJourneyType.Online:
                    await NavigateToSinglePaymentInApp(_);
                    break;
            }
        }
        
        /// <summary>
        /// Builds the single-payment web path from the product's secure policy number and opens it
        /// through the authenticated web journey.
        /// </summary>
        private async Task NavigateToSinglePaymentOnWeb()
        {
            var relativeUrl = string.Format(PensionPaths.MakePaymentsSinglePaymentPathFormat, _pensionProduct.SecurePolicyNumber);
            await NavigateToAuthenticatedUrl(relativeUrl);
        }

        /// <summary>
        /// Loads funds and payment descriptions, then builds a SinglePaymentSession. A MyMoney
        /// session also gets validation criteria, and any other session gets the fund-allocation
        /// edit flag. If any required call fails, the session stays null and a generic alert is
        /// shown.
        /// </summary>
        private async Task NavigateToSinglePaymentInApp(string _)
        {
            // MyMoney products report their own analytics tag. All other products share the
            // general in-app tag.
            var analyticsTag = IsMyMoneyProduct() ? SinglePaymentInAppTags.OverviewMakePaymentTappedMyMoneyActionTag : SinglePaymentInAppTags.OverviewMakePaymentTappedActionTag;
            _analyticsTracker.ReportUserAction(analyticsTag);
            SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);
            SinglePaymentSession sessionModel = null;
            var fundsResult = await _pensionDetailsDataBehavior.LoadFunds(_makePaymentsNavigationData.PolicyNumber);
            var paymentDescriptions = await _pensionDetailsDataBehavior.GetPaymentDescriptions();
            var hasPaymentDescriptions = paymentDescriptions.Error == null;
            // The session is built only when both the payment descriptions and the funds load
            // without error and the funds status is Success. The payment descriptions are checked
            // for errors but are not stored in the session.
            if (hasPaymentDescriptions && fundsResult.Error == null && fundsResult.ResultData?.Status == PensionResponseStatus.Success)
            {
                if (IsMyMoneyProduct())
                {
                    // MyMoney sessions need validation criteria. If that call reports an error,
                    // sessionModel stays null and the user sees the alert below.
                    var validationCriteriaResult = await _pensionDetailsDataBehavior.LoadValidationCriteria(_pensionProduct.PolicyNumber);
                    if (validationCriteriaResult.Error == null && paymentDescriptions.Error == null)
                        sessionModel = new SinglePaymentSession
                        {
                            PensionProduct = _pensionProduct,
                            FundAllocations = fundsResult.ResultData.Funds,
                            InvestmentApproach = fundsResult.ResultData.InvestmentApproach,
                            IsEligibleForTaxRelief = _pensionProduct.IsEligibleForTaxRelief(),
                            ValidationCriteria = validationCriteriaResult.ResultData.ValidationCriteria
                        };
                }
                else
                    sessionModel = new SinglePaymentSession
                    {
                        PensionProduct = _pensionProduct,
                        FundAllocations = fundsResult.ResultData.Funds,
                        InvestmentApproach = fundsResult.ResultData.InvestmentApproach,
                        IsEligibleForTaxRelief = _pensionProduct.IsEligibleForTaxRelief(),
                        AllowFundsAllocationEdit = fundsResult.ResultData.AllowFundsAllocationEdit
                    };
            }
            if (sessionModel != null)
            {
                // A Unisure product whose fund allocations are all soft closed falls back to the
                // web journey. LINQ All returns true for an empty sequence, so a Unisure session
                // with no allocations also goes to the web.
                if (IsUnisureProduct() && sessionModel.FundAllocations.All(x => x.IsSoftClosed))
                {
                    await SimplePopupPresenter.DismissProgressAsync();
                    await NavigateToSinglePaymentOnWeb();
                }
                else
                {

                    // The navigation data below carries only the two policy numbers. The rest of
                    // the session is left in the session repository before navigating.
                    _sessionRepository.Update(sessionModel);
                    var navigationData = new PolicyNumberNavigationData
                    {
                        PolicyNumber = _makePaymentsNavigationData.PolicyNumber,
                        SecurePolicyNumber = _makePaymentsNavigationData.SecurePolicyNumber
                    }.EncodeIntoDictionary();
                    await SimplePopupPresenter.DismissProgressAsync();

                    // Only a native journey type reaches this point, so a non-MyMoney product is a
                    // Unisure product with native payments on. The card toggle then picks the
                    // Unisure card-capable screen or the Bacs-only screen.
                    if (IsMyMoneyProduct())
                    {
                        SimpleNavigator.NavigateTo<SinglePaymentInAppDetailMyMoneyViewModel>(navigationData);
                    }
                    else if (_appConfig.FeatureToggles.UnisureCardPaymentEnabled)
                    {
                        SimpleNavigator.NavigateTo<SinglePaymentInAppDetailUnisureViewModel>(navigationData);
                    }
                    else
                    {
                        SimpleNavigator.NavigateTo<SinglePaymentInAppDetailViewModel>(navigationData);
                    }

                }
            }
            else
            {
                // Unlike the load-failure alert, OK has no command attached, so this alert does
                // not navigate back to the pension screen.
                var alertViewModel = new AlertViewModel()
                {
                    Title = ErrorStrings.GenericErrorMessageTitle,
                    Message = ErrorStrings.GenericErrorMessageContent,
                    NeutralAction = new Tuple<string, IAsyncCommand>(
                        CommonStrings.Ok,
                        null)
                };
                // The progress popup from the start of the method is dismissed before the alert is
                // shown.
                await SimplePopupPresenter.DismissProgressAsync();
                SimplePopupPresenter.ShowAlert(alertViewModel);
            }
        }
        /// <summary>
        /// Opens regular payments on the web. MyMoney uses its own path with the customer's secure
        /// external policy number, fetched from a fresh customer read. Other products use the
        /// product's secure policy number.
        /// </summary>
        private async Task NavigateToRegularPayments(string _)
        {
            _analyticsTracker.ReportUserAction(PensionTags.MakePaymentsChangeMonthlyContributionButtonTappedActionTag);
            var customer = await _customerRepository.Get<Customer>();
            var relativePath = IsMyMoneyProduct()
                ? string.Format(PensionPaths.MyMoneyPaymentPathFormat, customer.GetSecureExternalPolicyNumber(_pensionProduct.PolicyNumber))
                : string.Format(PensionPaths.MakePaymentsRegularPaymentsPathFormat, _pensionProduct?.SecurePolicyNumber);
            await NavigateToAuthenticatedUrl(relativePath);
        }

        /// <summary>
        /// Asks for an authenticated journey for the relative URL. It opens the absolute URI in the
        /// app's internal browser only when the status is Authenticated and a URI came back.
        /// Otherwise the tap does nothing visible.
        /// </summary>
        private async Task NavigateToAuthenticatedUrl(string relativeUrl)
        {
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativeUrl);
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Authenticated && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Returns two sections with no collections, keyed 0 and 1 like the tabbed layout. This is
        /// shown while loading and after a load failure.
        /// </summary>
        private IList<ElementSectionViewModel> CreateElementSectionsForEmptyView() =>
            new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    SectionKey = RegularPaymentsTabIndex
                },
                new ElementSectionViewModel
                {
                    SectionKey = SinglePaymentsTabIndex
                }
            };

        /// <summary>
        /// For example, when IsSinglePayment is true, the single-payment tab is selected and the
        /// single-payment button is built to sit under the tabs. When it is false, regular payments
        /// are selected with their button.
        /// </summary>
        private IList<ElementSectionViewModel> CreateElementSectionsForMakeSinglePaymentOrManageRegularPayments()
        {
            var selectedIndex = _makePaymentsNavigationData.IsSinglePayment
                ? SinglePaymentsTabIndex
                : RegularPaymentsTabIndex;
            var tabsSection = CreatePaymentTabsElementSection(selectedIndex);
            var actionSection = _makePaymentsNavigationData.IsSinglePayment
                ? CreateElementSectionForSinglePaymentAction(false)
                : CreateElementSectionForRegularPaymentsAction(false);
            return new List<ElementSectionViewModel>
            {
                tabsSection, actionSection
            };
        }

        /// <summary>
        /// Wraps the tabs in a section keyed RegularPaymentsTabIndex. It subscribes
        /// ElementTabSelectedAction so that a tab change swaps the button in the following action
        /// section.
        /// </summary>
        private ElementSectionViewModel CreatePaymentTabsElementSection(int selectedTabIndex)
        {
            var tabsViewModel = new ElementTabsViewModel(CreatePaymentTabViewModels(), selectedTabIndex,
                ElementMargins.ExternalNone().AndTop().MediumExternal(), ElementTabsStyle.Divider);
            tabsViewModel.ElementTabSelectedAction += ElementTabSelectedAction;
            return new ElementSectionViewModel
            {
                SectionKey = RegularPaymentsTabIndex,
                ElementCollections = new List<ElementCollectionViewModel>
                {
                    new ElementCollectionViewModel
                    {
                        Elements = new List<ElementViewModel>
                        {
                            tabsViewModel
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Picks the single-payment tab content from the journey type. NativeMyMoney gets the
        /// in-app tab and NativeUnisureBacsOrCardPayment gets the Unisure tab.
        /// NativeUnisureBacsPaymentOnly and Online get the online tab. The regular tab comes first
        /// to match index 0.
        /// </summary>
        private IList<ElementTabViewModel> CreatePaymentTabViewModels()
        {
            var singlePaymentJourneyType = GetSinglePaymentJourneyType();
            var tabViewModel = singlePaymentJourneyType switch
            {
                 SinglePaymentJourneyType.NativeMyMoney => CreateSinglePaymentInAppTabViewModel(_pensionProduct),
                 SinglePaymentJourneyType.NativeUnisureBacsOrCardPayment => CreateSinglePaymentUnisureTabViewModel(),
            _ => CreateSinglePaymentOnlineTabViewModel()
    };
            return new List<ElementTabViewModel>
            {
                new ElementTabViewModel(PensionStrings.MakePaymentsRegularPaymentsTabTitle, CreateMakePaymentsRegularTabViewModel(), GetType()),
                new ElementTabViewModel(PensionStrings.MakePaymentsSinglePaymentsTabTitle,
                    tabViewModel, GetType())
            };
        }

        /// <summary>
        /// Used when only single payments are visible. Each journey type reports its own page
        /// state, then takes the sections of the matching tab view model and appends one action
        /// section.
        /// </summary>
        private IList<ElementSectionViewModel> CreateElementSectionsForMakeSinglePaymentOnly()
        {
            IList<ElementSectionViewModel> elementSections;
            var singlePaymentJourneyType = GetSinglePaymentJourneyType();
            switch (singlePaymentJourneyType)
            {
                // NativeMyMoney and NativeUnisureBacsPaymentOnly share the in-app tab content and
                // differ only in the page tag. All three native types get a button bound straight
                // to the in-app flow.
                case SinglePaymentJourneyType.NativeMyMoney:
                {
                    _analyticsTracker.ReportAppState(SinglePaymentInAppTags.PaymentMyMoneyOverviewPageTag);
                    elementSections = CreateSinglePaymentInAppTabViewModel(_pensionProduct).ElementSections;
                    elementSections.Add(CreateElementSectionForSinglePaymentInAppAction(false));
                    break;
                }
                case SinglePaymentJourneyType.NativeUnisureBacsPaymentOnly:
                {
                    _analyticsTracker.ReportAppState(SinglePaymentInAppTags.PaymentOverviewPageTag);
                    elementSections = CreateSinglePaymentInAppTabViewModel(_pensionProduct).ElementSections;
                    elementSections.Add(CreateElementSectionForSinglePaymentInAppAction(false));
                    break;
                }
                case SinglePaymentJourneyType.NativeUnisureBacsOrCardPayment:
                {
                    _analyticsTracker.ReportAppState(SinglePaymentInAppTags.PaymentOverviewPageTag);
                    elementSections = CreateSinglePaymentUnisureTabViewModel().ElementSections;
                    elementSections.Add(CreateElementSectionForSinglePaymentInAppAction(false));
                    break;
                }
                // Only Online reaches this case. Its button is bound to NavigateToSinglePayment,
                // which checks the journey type again when tapped and goes to the web.
                default:
                {
                    _analyticsTracker.ReportAppState(PensionTags.PaymentOverviewPageTag);
                    elementSections = CreateSinglePaymentOnlineTabViewModel().ElementSections;
                    elementSections.Add(CreateElementSectionForSinglePaymentAction(false));
                    break;
                }
            }

            return elementSections;
        }

        /// <summary>
        /// Used when only regular payments are visible. It takes the regular tab's sections and
        /// appends the regular payments button.
        /// </summary>
        private IList<ElementSectionViewModel> CreateElementSectionsForManageRegularPaymentsOnly()
        {
            var elementSections = CreateMakePaymentsRegularTabViewModel().ElementSections;
            elementSections.Add(CreateElementSectionForRegularPaymentsAction(false));
            return elementSections;
        }

        private ElementSectionViewModel CreateElementSectionForRegularPaymentsAction(bool isUpdatingViewModel) =>
            CreateElementSectionForAction(CreateRegularPaymentsActionViewModel(isUpdatingViewModel));

        private ElementSectionViewModel CreateElementSectionForSinglePaymentAction(bool isUpdatingViewModel) =>
            CreateElementSectionForAction(CreateSinglePaymentActionViewModel(isUpdatingViewModel));

        private ElementSectionViewModel CreateElementSectionForSinglePaymentInAppAction(bool isUpdatingViewModel) =>
            CreateElementSectionForAction(CreateSinglePaymentInAppActionViewModel(isUpdatingViewModel));

        /// <summary>
        /// Every action section gets key SinglePaymentsTabIndex and CollectionContext. These are
        /// the key and context the tab-selection handler uses to replace the button.
        /// </summary>
        private ElementSectionViewModel CreateElementSectionForAction(ElementActionViewModel actionViewModel) =>
            new ElementSectionViewModel
            {
                SectionKey = SinglePaymentsTabIndex,
                ElementCollections = new List<ElementCollectionViewModel>
                {
                    new ElementCollectionViewModel
                    {
                        Elements = new List<ElementViewModel>{actionViewModel},
                        Context = CollectionContext
                    }
                }
            };

        private ElementActionViewModel CreateRegularPaymentsActionViewModel(bool isUpdatingViewModel) =>
            CreateActionViewModel(new NonMvvmCrossAsyncCommand<string>(NavigateToRegularPayments),
                PensionStrings.MakePaymentsRegularPaymentsButton, isUpdatingViewModel);

        private ElementActionViewModel CreateSinglePaymentActionViewModel(bool isUpdatingViewModel) => CreateActionViewModel(
            new NonMvvmCrossAsyncCommand<string>(NavigateToSinglePayment),
            PensionStrings.MakePaymentsSinglePaymentButton, isUpdatingViewModel);

        private ElementActionViewModel CreateSinglePaymentInAppActionViewModel(bool isUpdatingViewModel) => CreateActionViewModel(
            new NonMvvmCrossAsyncCommand<string>(NavigateToSinglePaymentInApp),
            PensionStrings.MakePaymentsSinglePaymentButton, isUpdatingViewModel);

        /// <summary>
        /// Builds a rounded button tagged with ButtonContext. A button built for a tab-change
        /// update gets null margins, and an initial build gets a large bottom margin.
        /// </summary>
        private ElementActionViewModel CreateActionViewModel(IAsyncCommand<string> command, string text,
            bool isUpdatingViewModel) =>
            new ElementActionViewModel(command, CallToActionStyleType.BlueOnWhiteRounded, text,
                margins: isUpdatingViewModel
                    ? null
                    : ElementMargins.ExternalNone().AndBottom().LargeExternal())
            {
                DataContext = ButtonContext
            };

        private IPensionTabViewModel CreateSinglePaymentInAppTabViewModel(PensionProduct pensionProduct) => _viewModelFactory.CreateSinglePaymentInAppTabViewModel(pensionProduct);

        private IPensionTabViewModel CreateSinglePaymentOnlineTabViewModel() =>
            _viewModelFactory.CreateSinglePaymentOnlineTabViewModel();

        private IPensionTabViewModel CreateMakePaymentsRegularTabViewModel() =>
            _viewModelFactory.CreateMakePaymentsRegularTabViewModel();

        private IPensionTabViewModel CreateSinglePaymentUnisureTabViewModel() =>
            _viewModelFactory.CreateSinglePaymentUnisureTabViewModel();

        /// <summary>
        /// Both checks dereference _pensionProduct, so they depend on a successful load.
        /// </summary>
        private bool IsMyMoneyProduct() => _pensionProduct.IsPensionWithProvider("MyMoney");
        private bool IsUnisureProduct() => _pensionProduct.IsPensionWithProvider("Unisure");

        /// <summary>
        /// Defaults to Online, and MyMoney is checked before Unisure. For example, a Unisure
        /// product with native payments on and card payments off gives
        /// NativeUnisureBacsPaymentOnly. A MyMoney product with its native toggle off stays Online.
        /// </summary>
        private SinglePaymentJourneyType GetSinglePaymentJourneyType()
        {
            var singlePaymentJourney = SinglePaymentJourneyType.Online;
            
            if (IsMyMoneyProduct() && _appConfig.FeatureToggles.MyMoneyNativeSinglePaymentEnabled)
            {
                singlePaymentJourney = SinglePaymentJourneyType.NativeMyMoney;
            }
            else if(IsUnisureProduct() && _appConfig.FeatureToggles.UnisureNativeSinglePaymentEnabled)
            {
                singlePaymentJourney = _appConfig.FeatureToggles.UnisureCardPaymentEnabled
                    ? SinglePaymentJourneyType.NativeUnisureBacsOrCardPayment
                    : SinglePaymentJourneyType.NativeUnisureBacsPaymentOnly;
            }
            
            return singlePaymentJourney;
        }

    }
}
