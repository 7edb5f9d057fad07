/*
 * Drives the MyDrive overview screen. It builds three tabs, then loads the customer's first online
 * motor product and fills the header once that product can be used. SetUp hands PerformSetUp to
 * the background dispatcher. That shows a progress popup, populates MyDrive data and classifies
 * the product as Loaded, Loading or Failed. Loaded dismisses progress and maps the header. Loading
 * subscribes to product retrieval events on the event bus, filtered by the stored secure policy
 * number, and keeps progress up until a matching success or abort arrives. Failed shows an alert
 * whose OK button returns to the root hub. StopWaitingForProductUpdates is the shared teardown for
 * the waiting state.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.MyDrive.Data;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements.Details;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.Mappers;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    /// <summary>
    /// Also serves as the prerequisite result listener; any result, granted or not, leads to a
    /// header refresh.
    /// </summary>
    public class MyDriveOverviewViewModel : BaseSolsaViaViewModel, IMyDrivePrerequisiteResultListener
    {
        private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IEventBus _eventBus;
        private readonly IMyDriveDataBehavior _myDriveDataBehavior;
        private readonly IProductDataValidator<BellalinOnlineMotorProduct> _productDataValidator;
        /// <summary>
        /// Holds both event bus subscriptions made while waiting for a product, so one Dispose in
        /// StopWaitingForProductUpdates ends them together.
        /// </summary>
        private readonly CompositeDisposable _eventBusSubscriptions = new CompositeDisposable();
        private readonly IMyDriveOverviewHeaderDisplayDataMapper _overviewHeaderDisplayDataMapper;
        private readonly ILazyResolver<IMyDriveTabViewModel> _tabViewModelResolver;
        private MyDriveOverviewHeaderDisplayData _headerDisplayData;
        /// <summary>
        /// Set by StartWaitingForProductUpdates and cleared to null by
        /// StopWaitingForProductUpdates; the event handlers act only on events carrying this
        /// number.
        /// </summary>
        private string _productSecurePolicyNumber;

        public MyDriveOverviewViewModel(IAnalyticsTracker analyticsTracker,
            ILazyResolver<IMyDriveTabViewModel> tabViewModelResolver,
            IMyDriveOverviewHeaderDisplayDataMapper overviewHeaderDisplayDataMapper,
            IBackgroundThreadDispatcher backgroundThreadDispatcher,
            IBasicRepository<Customer> customerRepository,
            IEventBus eventBus,
            IMyDriveDataBehavior myDriveDataBehavior,
            IProductDataValidator<BellalinOnlineMotorProduct> productDataValidator)
            : base(analyticsTracker)
        {
            _tabViewModelResolver = tabViewModelResolver;
            _overviewHeaderDisplayDataMapper = overviewHeaderDisplayDataMapper;
            _backgroundThreadDispatcher = backgroundThreadDispatcher;
            _customerRepository = customerRepository;
            _eventBus = eventBus;
            _myDriveDataBehavior = myDriveDataBehavior;
            _productDataValidator = productDataValidator;
        }

        public MyDriveOverviewHeaderDisplayData HeaderDisplayData
        {
            get => _headerDisplayData;
            set => SetProperty(ref _headerDisplayData, value);
        }

        public IList<ElementTabViewModel> Tabs { get; private set; }

        /// <summary>
        /// The granted flag is ignored, and the task from UpdateHeaderDisplayData is not awaited,
        /// so the header changes whenever the mapper completes.
        /// </summary>
        public void OnRequestResult(bool granted) => UpdateHeaderDisplayData();

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(MyDriveTags.OverviewPageTag);

            // Tab view models are looked up in the lazy resolver by class name, and the list order
            // gives score, journeys, insights.
            Tabs = new List<ElementTabViewModel>
            {
                new ElementTabViewModel(MyDriveDashboardStrings.ScoreTabTitle,
                    _tabViewModelResolver.Resolve(nameof(MyDriveScoreTabViewModel)),
                    GetType()),
                new ElementTabViewModel(MyDriveDashboardStrings.JourneysTabTitle,
                    _tabViewModelResolver.Resolve(nameof(MyDriveJourneysTabViewModel)),
                    GetType()),
                new ElementTabViewModel(MyDriveDashboardStrings.InsightsTabTitle,
                    _tabViewModelResolver.Resolve(nameof(MyDriveInsightsTabViewModel)),
                    GetType())
            };
        }

        /// <summary>
        /// SetUp itself returns without waiting for PerformSetUp to finish.
        /// </summary>
        public void SetUp() => _backgroundThreadDispatcher.Dispatch(PerformSetUp);

        private async Task PerformSetUp()
        {
            // The progress popup opened here stays up through the Loading path and is dismissed
            // only by the Loaded branch or by StopWaitingForProductUpdates.
            await SimplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);

            bool myDriveDataPopulated = await _myDriveDataBehavior.PopulateMyDriveData();
            // If MyDrive data cannot be populated, the product is never inspected and the generic
            // alert is shown instead.
            if (!myDriveDataPopulated)
            {
                await ShowFailureMessage();
                return;
            }

            (PolicyStatus policyStatus, BellalinOnlineMotorProduct motorOnlineProduct) = await GetProductWithStatus();
            switch (policyStatus)
            {
                case PolicyStatus.Loaded:
                    await SimplePopupPresenter.DismissProgressAsync();
                    OnBellalinOnlineMotorProductSynchronized(motorOnlineProduct);
                    break;
                case PolicyStatus.Loading:
                    // Progress is left showing here; the event handlers finish the flow when the
                    // product with this policy number reports success or abort.
                    StartWaitingForProductUpdates(motorOnlineProduct.SecurePolicyNumber);
                    break;
                case PolicyStatus.Failed:
                    await ShowFailureMessage();
                    break;
            }
        }

        /// <summary>
        /// Reads the customer from the repository and picks the first BellalinOnlineMotorProduct in
        /// its product list. For example, a customer with no such product gives (Failed, null), one
        /// still loading gives Loading, and a loaded one is Failed only when the validator reports
        /// Invalid.
        /// </summary>
        private async Task<(PolicyStatus, BellalinOnlineMotorProduct)> GetProductWithStatus()
        {
            // Retrieve relevant Customer
            var customer = await _customerRepository.Get<Customer>();

            // Retrieve first motor Product in Customer
            BellalinOnlineMotorProduct motorOnlineProduct = customer.Products
                .OfType<BellalinOnlineMotorProduct>()
                .FirstOrDefault();

            PolicyStatus policyStatus;
            // If Product is null
            if (motorOnlineProduct == null)
            {
                // display error message.
                policyStatus = PolicyStatus.Failed;
            }
            // Else If Product is still loading, wait for Product to finish loading
            else if (!motorOnlineProduct.IsLoadingCompleted)
            {
                policyStatus = PolicyStatus.Loading;
            }
            else
            {
                // Else If Product fails to retrieve, display an error message.
                ProductDataState productDataState = _productDataValidator.GetDataState(motorOnlineProduct);
                // Any data state other than Invalid counts as Loaded.
                policyStatus = productDataState == ProductDataState.Invalid
                    ? PolicyStatus.Failed
                    : PolicyStatus.Loaded;
            }

            // The product is returned even for Failed, where it may be null; only the Loaded and
            // Loading branches of PerformSetUp dereference it.
            return (policyStatus, motorOnlineProduct);
        }

        /// <summary>
        /// Acts only on a BellalinOnlineMotorProduct with the awaited policy number; other products
        /// are ignored and the subscriptions stay active.
        /// </summary>
        private async Task OnProductRetrievalSuccessEvent(ProductRetrievalSuccessEvent arg)
        {
            Product product = arg.Product;
            if (product is BellalinOnlineMotorProduct motorProduct
                && motorProduct.SecurePolicyNumber == _productSecurePolicyNumber)
            {
                // Teardown runs first, so the subscriptions are gone and progress is dismissed
                // before the header is mapped.
                await StopWaitingForProductUpdates();

                OnBellalinOnlineMotorProductSynchronized(motorProduct);
            }
        }

        /// <summary>
        /// An abort for the awaited policy goes through ShowFailureMessage, which also tears down
        /// the subscriptions and progress.
        /// </summary>
        private async Task OnProductRetrievalAbortedEvent(ProductRetrievalAbortedEvent arg)
        {
            if (arg.SecurePolicyNumber == _productSecurePolicyNumber)
            {
                await ShowFailureMessage();
            }
        }

        /// <summary>
        /// Used by all three failure paths: data population failure, a Failed status and an aborted
        /// retrieval. It first tears down any waiting state, then shows a generic alert.
        /// </summary>
        private async Task ShowFailureMessage()
        {
            await StopWaitingForProductUpdates();

            // The alert's only action is the neutral OK, which navigates back to the root hub.
            var alertViewModel = new AlertViewModel
            {
                Title = ErrorStrings.GenericErrorMessageTitle,
                Message = ErrorStrings.GenericErrorMessageContent,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok,
                    new NonMvvmCrossAsyncCommand(NavigateBackToDashboard))
            };

            SimplePopupPresenter.ShowAlert(alertViewModel);
        }

        /// <summary>
        /// Stores the policy number before subscribing so the handlers can filter events for this
        /// product.
        /// </summary>
        private void StartWaitingForProductUpdates(string securePolicyNumber)
        {
            _productSecurePolicyNumber = securePolicyNumber;

            _eventBus.ConnectAsyncSequence<ProductRetrievalSuccessEvent>(OnProductRetrievalSuccessEvent)
                .DisposeWith(_eventBusSubscriptions);
            _eventBus.ConnectAsyncSequence<ProductRetrievalAbortedEvent>(OnProductRetrievalAbortedEvent)
                .DisposeWith(_eventBusSubscriptions);
        }

        private async Task StopWaitingForProductUpdates()
        {
            _productSecurePolicyNumber = null;
            // Disposing the composite ends both event subscriptions at once.
            _eventBusSubscriptions.Dispose();

            await SimplePopupPresenter.DismissProgressAsync();
        }

        private void OnBellalinOnlineMotorProductSynchronized(BellalinOnlineMotorProduct product)
        {
            // A missing MyDriveProduct is treated as false.
            bool canAcquireMyDriveScoreBeforeRenewal = product.MyDriveProduct?.CanAcquireMyDriveScoreBeforeRenewal ?? false;
            // The flag is only written to the console; the header update below does not receive
            // it.
            Console.WriteLine($"Customer.BellalinOnlineMotorProduct.CanAcquireMyDriveScoreBeforeRenewal = {canAcquireMyDriveScoreBeforeRenewal};");

            // Display the MyDrive product
            UpdateHeaderDisplayData();
        }

        private Task NavigateBackToDashboard()
        {
            // No asynchronous work is done here, so a completed task is returned to fit the async
            // command signature.
            SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes this view model to the mapper and assigns the result through HeaderDisplayData,
        /// which raises the property change for the view.
        /// </summary>
        private async Task UpdateHeaderDisplayData() =>
            HeaderDisplayData = await _overviewHeaderDisplayDataMapper.GetDisplayData(this);

        /// <summary>
        /// Outcome of inspecting the motor product, used only to pick the branch in PerformSetUp.
        /// </summary>
        private enum PolicyStatus
        {
            Loading,
            Failed,
            Loaded
        }
    }
}
