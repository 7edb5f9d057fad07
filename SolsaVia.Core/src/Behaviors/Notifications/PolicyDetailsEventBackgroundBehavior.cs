/*
 * Opens the policy detail screen for a clicked push whose deep link names a policy. On a click,
 * NavigateIfLoggedIn first tries to navigate using the stored customer. If that fails, the policy
 * number is held in _policyNumber and handlers are subscribed for customer retrieval, product
 * retrieval and retrieval-aborted events, and these retry until a navigation, an abort, a logout
 * or a non-matching product clears the number. Login is inferred from creation of the view model
 * named "HomeViewModel", which sets _isLoggedIn and rechecks the stored customer. Navigation needs
 * a Motor, Home or Travel product whose validator reports its data as Available.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Events.Notifications;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Home;
using SolsaVia.Core.ViewModels.Products.Detail.Motor;
using SolsaVia.Core.ViewModels.Products.Detail.Travel;

namespace SolsaVia.Core.Behaviors.Notifications
{
    public class PolicyDetailsEventBackgroundBehavior : IBackgroundBehavior
    {
        private readonly ISimpleNavigator _simpleNavigator;

        private readonly ISimplePopupPresenter _simplePopupPresenter;

        private readonly IBasicRepository<Customer> _customerRepo;

        private readonly IProductDataValidator<HomeProduct> _homeProductDataValidator;
        private readonly IProductDataValidator<MotorProduct> _motorProductDataValidator;

        private readonly IProductDataValidator<TravelProduct> _travelProductDataValidator;

        /// <summary>
        /// Holds the policy waiting to be opened; an empty value means nothing is pending. It is
        /// cleared by navigation, an abort, logout, or a product that fails the type check in
        /// HandleProductMatch.
        /// </summary>
        private string _policyNumber = string.Empty;

        /// <summary>
        /// Starts false and is set true only when HomeViewModel is created, so navigation waits for
        /// the home screen; logout resets it.
        /// </summary>
        private bool _isLoggedIn;

        /// <summary>
        /// Kept so HandleNotificationClicked can add the retrieval subscriptions later, after
        /// AttachToBus has returned.
        /// </summary>
        private IEventBus _eventBus;

        /// <summary>
        /// Owns the retrieval subscriptions for the current pending policy; each new pending click
        /// replaces the whole set.
        /// </summary>
        private CompositeDisposable _compositeDisposables = new CompositeDisposable();

        public PolicyDetailsEventBackgroundBehavior(
            ISimpleNavigator simpleNavigator,
            ISimplePopupPresenter simplePopupPresenter,
            IProductDataValidator<MotorProduct> motorProductDataValidator,
            IProductDataValidator<HomeProduct> homeProductDataValidator,
            IProductDataValidator<TravelProduct> travelProductDataValidator,
            IBasicRepository<Customer> customerRepo)
        {
            _simpleNavigator = simpleNavigator;
            _simplePopupPresenter = simplePopupPresenter;
            _motorProductDataValidator = motorProductDataValidator;
            _homeProductDataValidator = homeProductDataValidator;
            _travelProductDataValidator = travelProductDataValidator;
            _customerRepo = customerRepo;
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            _eventBus = eventBus;
            eventBus.ConnectAsyncSequence<PushNotificationClickedEvent>(HandleNotificationClicked);
            eventBus.ConnectAsyncSequence<ViewLifeCycleEvent>(HandleViewModelTrigger);
            eventBus.Connect<LogoutSuccessEvent>(HandleLogoutSuccess);
        }

        private void HandleProductMatch(Product product)
        {
            // A null product has a null type, which fails the check, so a customer without the
            // pending policy clears the number and ends the retries.
            _policyNumber = IsValidProductType(product?.ProductType) ? _policyNumber : string.Empty;

            if (_policyNumber.IsNullOrEmpty() || product == null)
            {
                return;
            }

            // While the product is still loading, a progress popup names its lowercased type (for
            // example "motor"), and a later ProductRetrievalSuccessEvent finishes the job.
            if (!product.IsLoadingCompleted)
            {
                _simplePopupPresenter.ShowProgress(
                    string.Format(CommonStrings.PolicySpecificLoadingMessage, product.ProductType.ToLower()));
                return;
            }

            // If the user is not logged in or the data is insufficient, nothing happens and the
            // number stays pending.
            if (_isLoggedIn && HasSufficientData(product))
            {
                NavigateToPolicyDetails(product);
            }
        }

        private async Task<bool> NavigateIfLoggedIn(string policyNumber)
        {
            var customer = await _customerRepo.Get<Customer>();
            var currentProduct = customer?.Products.FirstOrDefault(prd => prd.PolicyNumber == policyNumber);

            // Every condition must hold. For example, a Motor product that is still loading gives
            // false, so the caller keeps the number pending.
            var hasNavigated = _isLoggedIn && currentProduct != null
            && currentProduct.IsLoadingCompleted
            && IsValidProductType(currentProduct.ProductType)
            && HasSufficientData(currentProduct);

            if (hasNavigated)
            {
                NavigateToPolicyDetails(currentProduct);
            }

            return hasNavigated;
        }
        
        private void NavigateToPolicyDetails(Product product)
        {
            // Clearing the number first means later retrieval events no longer match, so
            // navigation happens once per pending policy.
            _policyNumber = string.Empty;
            _simplePopupPresenter.DismissProgress();
            var data = new PolicyNumberNavigationData { PolicyNumber = product.PolicyNumber }.EncodeIntoDictionary();

            // Only these three types navigate; HandleProductMatch and NavigateIfLoggedIn check the
            // type before calling this method.
            switch (product.ProductType)
            {
                case "Motor":
                    _simpleNavigator.NavigateTo<MotorDetailViewModel>(data);
                    break;

                case "Travel":
                    _simpleNavigator.NavigateTo<TravelDetailViewModel>(data);
                    break;

                case "Home":
                    _simpleNavigator.NavigateTo<HomeDetailViewModel>(data);
                    break;
            }
        }

        private void ShowSyncError()
        {
            _simplePopupPresenter.DismissProgress();
            // The alert has a single OK button with no command attached.
            _simplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = ErrorStrings.PushNotificationPolicyDetailsLoadingError,
                NeutralAction = new Tuple<string, Bellalin.Mobile.Application.Support.Async.Command.IAsyncCommand>(
                    CommonStrings.Ok, null)
            });
        }

        private async Task HandleNotificationClicked(PushNotificationClickedEvent pushNotificationClickedEvent)
        {
            // A push without metadata carries no policy to open.
            if (pushNotificationClickedEvent.Metadata == null)
            {
                return;
            }

            pushNotificationClickedEvent.Metadata.TryGetValue("deep_link_uri", out var policyUri);
            var policyNumber = UriPolicyNumberExtractor.ExtractPolicyNumber(policyUri);

            // The immediate attempt runs even when the link held no policy; the pending state is
            // set up only for a real policy number that could not be opened yet.
            var hasNavigated = await NavigateIfLoggedIn(policyNumber);
            if (policyNumber.IsNotNullOrEmpty() && !hasNavigated)
            {
                _policyNumber = policyNumber;
                // Disposing releases the previous handlers so only one set listens at a time. A
                // fresh CompositeDisposable is needed because a disposed one disposes anything
                // added to it straight away.
                _compositeDisposables.Dispose();
                _compositeDisposables = new CompositeDisposable();
                // If AttachToBus has not run, _eventBus is null and no subscriptions are made,
                // although the number is still stored.
                _eventBus?.Connect<CustomerRetrievalSuccessEvent>(HandleCustomerRetrieved)
                    .DisposeWith(_compositeDisposables);
                _eventBus?.Connect<ProductRetrievalSuccessEvent>(HandleProductRetrieved)
                    .DisposeWith(_compositeDisposables);
                _eventBus?.Connect<ProductRetrievalAbortedEvent>(HandleProductRetrievalAborted)
                    .DisposeWith(_compositeDisposables);
            }
        }

        private void HandleLogoutSuccess(LogoutSuccessEvent evt)
        {
            _isLoggedIn = false;
            // The retrieval subscriptions stay connected, but with an empty number their
            // comparisons no longer match a pending policy.
            _policyNumber = string.Empty;
        }

        private async Task HandleViewModelTrigger(ViewLifeCycleEvent evt)
        {
            // Creation of the home screen is taken as the login signal, and the stored customer is
            // then checked for the pending policy.
            if (evt.ViewLifeCycleStage == ViewLifeCycleStage.Created
                && evt.ViewModelName == "HomeViewModel")
            {
                _isLoggedIn = true;
                var customer = await _customerRepo.Get<Customer>();
                var currentProduct = customer?.Products.FirstOrDefault(prd => prd.PolicyNumber == _policyNumber);
                // If the policy is not found, this waits for later retrieval events instead of
                // cancelling.
                if (currentProduct != null)
                {
                    HandleProductMatch(currentProduct);
                }
            }
        }

        private void HandleCustomerRetrieved(CustomerRetrievalSuccessEvent evt)
        {
            // No match gives null, which HandleProductMatch treats as a cancellation of the
            // pending policy.
            var product = evt.Customer.Products.FirstOrDefault(prd => prd.PolicyNumber == _policyNumber);
            HandleProductMatch(product);
        }

        private void HandleProductRetrieved(ProductRetrievalSuccessEvent evt)
        {
            // Product events for any other policy are ignored.
            if (evt.Product.PolicyNumber != _policyNumber)
            {
                return;
            }

            var hasSufficientData = HasSufficientData(evt.Product);
            // Complete data while logged out keeps the number pending, and the HomeViewModel
            // handler picks it up later.
            if (_isLoggedIn && hasSufficientData)
            {
                NavigateToPolicyDetails(evt.Product);
                return;
            }

            // Insufficient data shows an error but, unlike an abort, leaves the number pending, so
            // a later successful retrieval can still navigate.
            if (!hasSufficientData)
            {
                ShowSyncError();
            }
        }

        private void HandleProductRetrievalAborted(ProductRetrievalAbortedEvent evt)
        {
            // An abort is matched on SecurePolicyNumber, and the pending policy is then dropped.
            if (evt.SecurePolicyNumber == _policyNumber)
            {
                ShowSyncError();
                _policyNumber = string.Empty;
            }
        }

        private bool IsValidProductType(string productType)
        {
            // Null maps to the default case. The match is case-sensitive, so "motor" returns
            // false.
            switch (productType ?? string.Empty)
            {
                case "Motor":
                case "Home":
                case "Travel":
                    return true;

                default:
                    return false;
            }
        }

        private bool HasSufficientData(Product product)
        {
            // The as-cast hands null to the validator when the object's class does not match its
            // type string.
            switch (product.ProductType)
            {
                case "Motor":
                    return _motorProductDataValidator.GetDataState(product as MotorProduct)
                        == ProductDataState.Available;

                case "Travel":
                    return _travelProductDataValidator.GetDataState(product as TravelProduct) == ProductDataState.Available;

                case "Home":
                    return _homeProductDataValidator.GetDataState(product as HomeProduct) == ProductDataState.Available;

                default:
                    return false;
            }
        }
    }
}
