/*
 * Loads and shows the support phone number and opening hours for one policy, chosen through
 * navigation data. SetUp first reads the customer from the repository to find the product and set
 * the title. It then cancels any earlier request and fetches support details under a cancellation
 * token source built from the configured API timeout. A result with data fills ContactDetails;
 * otherwise an alert is shown, and errors other than ConnectionError also switch the screen to UK
 * and overseas general enquiries numbers. The token source field is shared by SetUp, the
 * cancellation helpers and the result handler, which skips updates once cancellation was
 * requested.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.Support;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer.Models;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;
using Error = Bellalin.Mobile.Models.Results.Error;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    public class PeltaViaContactUsDetailViewModel : BaseSolsaViaViewModel
    {
        private string _title;
        
        /// <summary>
        /// Set true at the start of SetUp. Set false in the error path and in a success path that
        /// was not cancelled.
        /// </summary>
        private bool _isLoading;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
        
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// Filled either from the policy support result or by the UK general enquiries fallback.
        /// </summary>
        private PeltaViaContactUsDetailSectionViewModel _contactDetails;

        public PeltaViaContactUsDetailSectionViewModel ContactDetails
        {
            get => _contactDetails;
            set => SetProperty(ref _contactDetails, value);
        }
        
        /// <summary>
        /// Set only by the general enquiries fallback, where it holds the overseas number.
        /// </summary>
        private PeltaViaContactUsDetailSectionViewModel _additionalContactDetails;

        public PeltaViaContactUsDetailSectionViewModel AdditionalContactDetails
        {
            get => _additionalContactDetails;
            set => SetProperty(ref _additionalContactDetails, value);
        }

        private Product _peltaViaProduct;
        
        /// <summary>
        /// Kept so CallSupportNumber dials the number from the latest shown result. It stays null
        /// until one arrives.
        /// </summary>
        private string _supportPhoneNumber;

        /// <summary>
        /// SetUp wraps the source in a using block, so it is disposed when the request ends while
        /// the field still refers to it. That is why the helpers below catch
        /// ObjectDisposedException and clear the field.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IPolicySupportBehavior _policySupportBehavior;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly ICancellationTokenSourceProvider _cancellationTokenSourceProvider;
        private readonly ServerConfiguration _serverConfig;

        public PeltaViaContactUsDetailViewModel(IAnalyticsTracker analyticsTracker, 
            IBasicRepository<Customer> customerRepository, 
            IPolicySupportBehavior policySupportBehavior,
            IConfirmationDialer confirmationDialer,
            ICancellationTokenSourceProvider cancellationTokenSourceProvider,
            ServerConfiguration serverConfig) : base(
            analyticsTracker)
        {
            _customerRepository = customerRepository;
            _policySupportBehavior = policySupportBehavior;
            _confirmationDialer = confirmationDialer;
            _cancellationTokenSourceProvider = cancellationTokenSourceProvider;
            _serverConfig = serverConfig;
        }

        /// <summary>
        /// GetProduct must finish before the request, because the policy number comes from the
        /// product it finds. CancelCurrentRequest runs before the field is replaced, so an earlier
        /// request still in flight sees cancellation when its result arrives.
        /// </summary>
        public async Task SetUp()
        {
            IsLoading = true;

            await GetProduct();

            CancelCurrentRequest();
            using (_tokenSource = _cancellationTokenSourceProvider.GetCancellationTokenSource(_serverConfig.Api.DefaultTimeoutSeconds))
            {
                var result = await _policySupportBehavior.GetPolicySupportDetails(_peltaViaProduct.PolicyNumber, _tokenSource.Token);

                // Success is decided by non-null ResultData, not by Error. If both are null,
                // ProcessError receives null and shows the unexpected error alert.
                if(result.ResultData != null)
                    ProcessPolicySupportResult(result.ResultData);
                else ProcessError(result.Error);
            }
        }

        private async Task GetProduct()
        {
            Customer customer = await _customerRepository.Get<Customer>();
            
            // The navigation context must carry PolicyNumberNavigationData for this screen.
            string policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            // First throws InvalidOperationException when no customer product has this policy
            // number, so the navigation data must name a product the customer holds.
            _peltaViaProduct = customer.Products.First(product => product.PolicyNumber == policyNumber);

            Title = _peltaViaProduct.DisplayName;
        }

        private void ProcessPolicySupportResult(PolicySupportResult result)
        {
            // A request cancelled by a newer SetUp call leaves the screen untouched, so only the
            // newer request's result is shown.
            if (!IsRequestCancellationPending())
            {
                IsLoading = false;
                _supportPhoneNumber = result.PhoneNumber;

                var contactInfo = new PeltaViaContactUsDetailSectionViewModel()
                {
                    Title = SupportStrings.ManageYourPolicy,
                    PhoneNumber = result.PhoneNumber,
                    SupportTitle = SupportStrings.LinesOpen,
                    DialNumberCommand = new NonMvvmCrossAsyncCommand(CallSupportNumber)
                };

                // Days and times are joined with newlines into two parallel columns, one line per
                // entry in the same order. For example, entries (Mon-Fri, 8-6) and (Sat, 9-1) give
                // "Mon-Fri\nSat" and "8-6\n9-1". With null or empty SupportTimes both texts stay
                // unset.
                if(result.SupportTimes != null && result.SupportTimes.Any())
                {
                    var supportDays = result.SupportTimes.Select(h => h.Day).ToArray();
                    var supportTimes = result.SupportTimes.Select(h => h.Time).ToArray();
                    contactInfo.SupportDays = string.Join("\n", supportDays);
                    contactInfo.SupportTimes = string.Join("\n", supportTimes);
                }

                ContactDetails = contactInfo;
            }
        }

        private void ProcessError(Error error)
        {
            IsLoading = false;
            var alertModel = new AlertViewModel();

            // This is an exact type comparison. A subclass of ConnectionError, or a null error,
            // takes the unexpected-error branch.
            if (error?.GetType() == typeof(ConnectionError))
            {
                alertModel.Message = SupportStrings.PolicySupportConnectionError;

                alertModel.PositiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.Retry,
                    new NonMvvmCrossAsyncCommand(OnConnectionErrorRetryTapped));

                alertModel.NegativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.Cancel,
                    new NonMvvmCrossAsyncCommand(OnConnectionErrorCancelTapped));
                
                AnalyticsTracker.ReportAppState(SupportTags.PeltaViaContactUsConnectionErrorTag);
            }
            else
            {
                alertModel.Message = SupportStrings.PolicySupportUnexpectedError;

                alertModel.NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok,
                    new NonMvvmCrossAsyncCommand(OnUnexpectedErrorOkTapped));

                // Only this branch replaces the content with general enquiries. A connection error
                // leaves the screen as it was, with the title already set to the product name.
                ShowGeneralEnquiries();
            }

            SimplePopupPresenter.ShowAlert(alertModel);
        }
        
        private Task CallSupportNumber()
        {
            return DialNumber(_supportPhoneNumber);
        }

        private Task CallGeneralEnquiriesNumber()
        {
            return DialNumber(PhoneNumberStrings.UkGeneralEnquiriesNumber);
        }

        private Task CallOverseasGeneralEnquiriesNumber()
        {
            return DialNumber(PhoneNumberStrings.OverseasGeneralEnquiriesNumber);
        }

        private Task DialNumber(string phoneNumber)
        {
            var callModel = new ConfirmationDialerCallModel
            {
                PhoneNumber = phoneNumber
            };
            _confirmationDialer.Dial(callModel);

            return Task.CompletedTask;
        }
        
        private Task OnConnectionErrorRetryTapped()
        {
            AnalyticsTracker.ReportUserAction(SupportTags.PeltaViaContactUsConnectionErrorRetryTappedTag);
            
            return Task.CompletedTask;
        }
        
        private Task OnConnectionErrorCancelTapped()
        {
            AnalyticsTracker.ReportUserAction(SupportTags.PeltaViaContactUsConnectionErrorCancelTappedTag);
            SimpleNavigator.NavigateTo<HomeViewModel>();

            return Task.CompletedTask;
        }
        
        private Task OnUnexpectedErrorOkTapped()
        {
            AnalyticsTracker.ReportUserAction(SupportTags.PeltaViaContactUsUnexpectedErrorOkTapped);
            
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Returns false when there is no token source. It also returns false when reading the
        /// source throws ObjectDisposedException, and then clears the field so later checks return
        /// false through the null check.
        /// </summary>
        private bool IsRequestCancellationPending()
        {
            try
            {
                return _tokenSource?.IsCancellationRequested ?? false;
            }
            catch (ObjectDisposedException)
            {
                _tokenSource = null;
                return false;
            }
        }
        
        /// <summary>
        /// Cancel on a disposed source throws ObjectDisposedException. This is treated as nothing
        /// left to cancel, and the stale reference is dropped.
        /// </summary>
        private void CancelCurrentRequest()
        {
            try
            {
                _tokenSource?.Cancel();
            }
            catch (ObjectDisposedException)
            {
                _tokenSource = null;
            }
        }
        
        /// <summary>
        /// Also replaces the product title, so the header matches the general enquiries content
        /// below it.
        /// </summary>
        private void ShowGeneralEnquiries()
        {
            Title = SupportStrings.GeneralEnquiries;
            ContactDetails = new PeltaViaContactUsDetailSectionViewModel()
            {
                Title = SupportStrings.Uk,
                PhoneNumber = PhoneNumberStrings.UkGeneralEnquiriesNumber,
                DialNumberCommand = new NonMvvmCrossAsyncCommand(CallGeneralEnquiriesNumber),
                SupportTitle = SupportStrings.LinesOpen,
                SupportDays = SupportStrings.WeekdayOpeningDays,
                SupportTimes = SupportStrings.GeneralEnquiriesTimes
            };
            AdditionalContactDetails = new PeltaViaContactUsDetailSectionViewModel()
            {
                Title = SupportStrings.Overseas,
                PhoneNumber = PhoneNumberStrings.OverseasGeneralEnquiriesNumber,
                DialNumberCommand = new NonMvvmCrossAsyncCommand(CallOverseasGeneralEnquiriesNumber),
                SupportTitle = SupportStrings.LinesOpen,
                SupportDays = SupportStrings.WeekdayOpeningDays,
                SupportTimes = SupportStrings.GeneralEnquiriesTimes
            };
        }
    }
}
