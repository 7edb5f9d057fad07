/*
 * Drives the Explore screen, which shows the user's most recent saved quotes and a tabbed
 * catalogue of new business offers. SetUp builds the find-quote header and reads the
 * highest-priority quotes. If retrieval is still pending it subscribes to the quote success and
 * error events; if retrieval has succeeded it fills the saved quote header at once. Each time the
 * view becomes visible, offers are fetched through the background dispatcher. A content-pending
 * result sets the loading flag and waits for content download events, and each of those handlers
 * drops both subscriptions and fetches the offers again. PopulateDisplayDataForResult reports an
 * analytics page state and sets DisplayData either to category tabs or to an unavailable message.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Error;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.Models.NewBusinessOffers;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.NewBusiness;
using System.Threading.Tasks;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness;

namespace SolsaVia.Core.ViewModels.Explore
{
    public class ExploreViewModel : BaseSolsaViaViewModel
    {
		/// <summary>
		/// This image name is paired with a static image source when offers cannot be shown.
		/// </summary>
		private const string IconUnavailable = "icon_unavailable";

        public string Title => ViewTitleStrings.ExploreTitle;
        public bool HideFilters { get; set; }

        private NewBusinessOfferDisplayData _displayData;
        /// <summary>
        /// The setter is private; only PopulateDisplayDataForResult and
        /// ShowOffersUnavailableVisualState replace the offers display data.
        /// </summary>
        public NewBusinessOfferDisplayData DisplayData
		{
			get => _displayData;
			private set
			{
				SetProperty(ref _displayData, value);
			}
		}

		private bool _isLoadingOffers;
		/// <summary>
		/// Unlike the SetProperty-backed properties, this raises a change notification on every
		/// assignment, even when the value is unchanged.
		/// </summary>
		public bool IsLoadingOffers {
			get => _isLoadingOffers;
			private set {
				_isLoadingOffers = value;
				RaisePropertyChanged(() => IsLoadingOffers);
			}
		}

		/// <summary>
		/// These tokens hold the content download subscriptions made while offers are pending;
		/// whichever handler runs first disposes both of them.
		/// </summary>
		IDisposable _contentRetrievalSuccessEventToken;
		IDisposable _contentRetrievalFailedEventToken;

		private string _savedQuoteHeaderTitle;
		public string SavedQuoteHeaderTitle 
		{
			get => _savedQuoteHeaderTitle;
			set {
				_savedQuoteHeaderTitle = value;
				RaisePropertyChanged(() => SavedQuoteHeaderTitle);
			}
		}

		private IList<ElementLargeActionViewModel> _savedQuoteHeader;
		public IList<ElementLargeActionViewModel> SavedQuoteHeader 
		{
			get => _savedQuoteHeader;
			set => SetProperty(ref _savedQuoteHeader, value);
		}

		private ElementLargeActionViewModel  _quoteHeader;
		public ElementLargeActionViewModel  QuoteHeader {
			get => _quoteHeader;
			set => SetProperty(ref _quoteHeader, value);
		}

		/// <summary>
		/// These tokens are created only when SetUp finds quote retrieval pending, and either quote
		/// handler disposes both of them.
		/// </summary>
		IDisposable _newBusinessQuotesRetrievalSuccessEventToken;
		IDisposable _newBusinessQuotesRetrievalErrorEventToken;

		private readonly IAnalyticsTracker _analyticsTracker;
		private readonly INewBusinessOffersBehavior _newBusinessOffersBehavior;
		private readonly INewBusinessOfferTabViewModelFactory _newBusinessOfferTabViewModelFactory;
		private readonly IFindQuoteHeaderMapper _findQuoteHeaderMapper;
		private readonly INewBusinessQuotesRetrievalBehavior _newBusinessQuotesRetrievalBehavior;
		private readonly INewBusinessQuotesHeaderMapper _newBusinessQuotesHeaderMapper;
		private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;

        public ExploreViewModel(IAnalyticsTracker analyticsTracker, 
                                INewBusinessOffersBehavior newBusinessOffersBehavior,
                                INewBusinessOfferTabViewModelFactory newBusinessOfferTabViewModelFactory,
                                IFindQuoteHeaderMapper findQuoteHeaderMapper,
                                INewBusinessQuotesRetrievalBehavior newBusinessQuotesRetrievalBehavior,
                                INewBusinessQuotesHeaderMapper newBusinessQuotesHeaderMapper,
                                IBackgroundThreadDispatcher backgroundThreadDispatcher
                                ) : base(analyticsTracker)
        {
			_analyticsTracker = analyticsTracker;
			_newBusinessOffersBehavior = newBusinessOffersBehavior;
			_newBusinessOfferTabViewModelFactory = newBusinessOfferTabViewModelFactory;
			_findQuoteHeaderMapper = findQuoteHeaderMapper;
			_newBusinessQuotesRetrievalBehavior = newBusinessQuotesRetrievalBehavior;
			_newBusinessQuotesHeaderMapper = newBusinessQuotesHeaderMapper;
			_backgroundThreadDispatcher = backgroundThreadDispatcher;
        }

        /// <summary>
        /// Any retrieval state other than Pending or Success leaves the saved quote title and
        /// header unset.
        /// </summary>
        public async Task SetUp()
		{
            QuoteHeader = _findQuoteHeaderMapper.CreateQuoteHeader();

            var result = await _newBusinessQuotesRetrievalBehavior.GetHighestPriorityQuotes();
            if (result.ResultData.RetrievalState == NewBusinessQuotesRetrievalState.Pending)
            {
                // The success handler is async and returns a Task, so it is connected with
                // ConnectAsyncSequence, while the synchronous error handler uses Connect.
                _newBusinessQuotesRetrievalSuccessEventToken = EventBus.ConnectAsyncSequence<NewBusinessQuotesRetrievalSuccessEvent>((newBusinessQuotesRetrievalSuccessEvent) => OnNewBusinessQuotesRetrievalSuccessEvent(newBusinessQuotesRetrievalSuccessEvent));
				_newBusinessQuotesRetrievalErrorEventToken = EventBus.Connect<NewBusinessQuotesRetrievalErrorEvent> (newBusinessQuotesRetrievalErrorEvent => OnNewBusinessQuotesRetrievalErrorEvent(newBusinessQuotesRetrievalErrorEvent));
            }
            else if (result.ResultData.RetrievalState == NewBusinessQuotesRetrievalState.Success)
            {
                PopulateSavedQuoteFields(result.ResultData);
            }
		}

        /// <summary>
        /// This runs on every appearance of the view, so the offers are fetched again each time the
        /// screen is shown.
        /// </summary>
        public override void ViewIsVisible()
        {
            base.ViewIsVisible();

			// The dispatcher is given the offers task and a callback; NewBusinessOffersCompleted
			// receives the finished result.
			_backgroundThreadDispatcher.Dispatch(
				_newBusinessOffersBehavior.GetNewBusinessOffers(), 
				NewBusinessOffersCompleted
			);
        }

        private void NewBusinessOffersCompleted(NewBusinessOffersResult result)
		{
            // Only ContentPending waits for the content events; every other status is mapped
            // immediately.
            if (result.Status == NewBusinessOffersRetrievalState.ContentPending)
            {
				IsLoadingOffers = true;

				// Wait for completion of content download to fetch offers.
				_contentRetrievalSuccessEventToken = EventBus.Connect<ContentRetrievalSuccessEvent>(contentRetrievalSuccessEvent => OnContentRetrievalSuccessEvent(contentRetrievalSuccessEvent));
				_contentRetrievalFailedEventToken = EventBus.Connect<ContentRetrievalFailedEvent>(contentRetrievalFailedEvent => OnContentRetrievalFailedEvent(contentRetrievalFailedEvent));
            }
            else
            {
                IsLoadingOffers = false;
                PopulateDisplayDataForResult(result);
            }
        }

		/// <summary>
		/// Both tokens are disposed first, so a later success or error event does not trigger this
		/// work again. The quotes are then queried again rather than read from the event, and only
		/// a Success state fills the header.
		/// </summary>
		private async Task OnNewBusinessQuotesRetrievalSuccessEvent(NewBusinessQuotesRetrievalSuccessEvent newBusinessQuotesRetrievalSuccessEvent)
		{
			_newBusinessQuotesRetrievalSuccessEventToken?.TryDispose();
			_newBusinessQuotesRetrievalErrorEventToken?.TryDispose();

			var highestPriorityQuote = await _newBusinessQuotesRetrievalBehavior.GetHighestPriorityQuotes();
			if (highestPriorityQuote.ResultData.RetrievalState == NewBusinessQuotesRetrievalState.Success)
			{
				PopulateSavedQuoteFields(highestPriorityQuote.ResultData);
			}
		}

		/// <summary>
		/// On error the handler only drops both subscriptions, so the saved quote title and header
		/// stay as they were.
		/// </summary>
		private void OnNewBusinessQuotesRetrievalErrorEvent(NewBusinessQuotesRetrievalErrorEvent newBusinessQuotesRetrievalErrorEvent)
		{
			_newBusinessQuotesRetrievalSuccessEventToken?.TryDispose();
			_newBusinessQuotesRetrievalErrorEventToken?.TryDispose();
		}

		/// <summary>
		/// A failed content download still triggers a fresh offers fetch; the status of that result
		/// decides whether tabs or the unavailable state appear.
		/// </summary>
		void OnContentRetrievalFailedEvent(ContentRetrievalFailedEvent contentRetrievalFailedEvent)
		{
			_contentRetrievalSuccessEventToken?.TryDispose();
			_contentRetrievalFailedEventToken?.TryDispose();

			IsLoadingOffers = false;
            // The handler returns void, so it takes the offers result synchronously before mapping
            // it.
            var result = _newBusinessOffersBehavior.GetNewBusinessOffers().GetAwaiter().GetResult();
			PopulateDisplayDataForResult(result);
		}

		/// <summary>
		/// This follows the same steps as the failure handler, so only the status returned by the
		/// new fetch differs between the two paths.
		/// </summary>
		void OnContentRetrievalSuccessEvent(ContentRetrievalSuccessEvent contentRetrievalSuccessEvent)
		{
			_contentRetrievalSuccessEventToken?.TryDispose();
			_contentRetrievalFailedEventToken?.TryDispose();

			IsLoadingOffers = false;
            var result = _newBusinessOffersBehavior.GetNewBusinessOffers().GetAwaiter().GetResult();
			PopulateDisplayDataForResult(result);
		}

        private void PopulateDisplayDataForResult(NewBusinessOffersResult newBusinessOffersResult)
        {
            // Statuses not listed here, including ContentPending, leave DisplayData unchanged and
            // report no page state.
            switch (newBusinessOffersResult.Status)
            {
                case NewBusinessOffersRetrievalState.Success:
                    _analyticsTracker.ReportAppState(ProductCatalogTags.ProductCatalogPageTag, null);
                    var tabViewModels = CreateTabViewModels(newBusinessOffersResult.Recommendations);
                    // The null second argument means no unavailable image is shown when tabs are
                    // present.
                    DisplayData = new NewBusinessOfferDisplayData(tabViewModels, null);
                    break;
                case NewBusinessOffersRetrievalState.SafeOffersState:
                    _analyticsTracker.ReportAppState(ProductCatalogTags.OffersNotPermittedSafeOffersStatePageTag, null);
                    ShowOffersUnavailableVisualState();
                    break;
                case NewBusinessOffersRetrievalState.BackendOfferError:
                    _analyticsTracker.ReportAppState(ProductCatalogTags.OffersUnavailableErrorStatePageTag, null);
                    ShowOffersUnavailableVisualState();
                    break;
            }
        }

        /// <summary>
        /// Here the tabs are null, and the unavailable image and message are supplied instead.
        /// </summary>
        private void ShowOffersUnavailableVisualState() 
            => DisplayData = new NewBusinessOfferDisplayData(null, new ImageData(ImageSource.Static, IconUnavailable), OfferStrings.MessageCatalogUnavailable);

        /// <summary>
        /// One analytics user action is reported per quote, carrying that quote's reference.
        /// </summary>
        private void PopulateSavedQuoteFields(Bellalin.Mobile.Behaviors.NewBusiness.QuotesResult highestPriorityQuotes)
        {
            foreach (var quote in highestPriorityQuotes.Quotes)
            {
                AnalyticsTracker.ReportUserAction(NewBusinessQuotesTags.SavedQuotesRetrievedActionTag, new Dictionary<string, object>
                {
                    { NewBusinessQuotesTags.QuoteReferenceContextId, quote.Reference }
                });
            }

            // Exactly one quote selects the singular title; any other count, including zero,
            // selects the plural one.
            SavedQuoteHeaderTitle = (highestPriorityQuotes.Quotes.Count == 1) ? NewBusinessQuotesStrings.YourRecentQuoteTitle : NewBusinessQuotesStrings.YourRecentQuotesTitle;
            SavedQuoteHeader = _newBusinessQuotesHeaderMapper.CreateQuoteHeader(highestPriorityQuotes.Quotes);
        }

        /// <summary>
        /// The All tab always comes first. The only caller uses the default showAllTabs, which
        /// gives five tabs: All, Health, Retirement, Insurance and Investments. Each tab receives
        /// the full recommendation list along with its category.
        /// </summary>
        private IList<NewBusinessOfferTabViewModel> CreateTabViewModels(IList<Recommendation> recommendations, bool showAllTabs = true)
        {
            var tabViewModels = new List<NewBusinessOfferTabViewModel> { _newBusinessOfferTabViewModelFactory.GetNewBusinessOfferTabViewModel(recommendations, OfferCategory.All, GetPageTag()) };

            if (showAllTabs)
            {
                tabViewModels.AddRange(new[]
                {
                    _newBusinessOfferTabViewModelFactory.GetNewBusinessOfferTabViewModel(recommendations, OfferCategory.Health, GetPageTag()),
                    _newBusinessOfferTabViewModelFactory.GetNewBusinessOfferTabViewModel(recommendations, OfferCategory.Retirement, GetPageTag()),
                    _newBusinessOfferTabViewModelFactory.GetNewBusinessOfferTabViewModel(recommendations, OfferCategory.Insurance, GetPageTag()),
                    _newBusinessOfferTabViewModelFactory.GetNewBusinessOfferTabViewModel(recommendations, OfferCategory.Investments, GetPageTag())
                });
            }
            return tabViewModels;
        }

        /// <summary>
        /// Uses the prefix tag from the navigation context when it is not null or empty, and
        /// otherwise the default product catalogue prefix tag. It is evaluated once per tab, which
        /// makes five reads when every tab is built.
        /// </summary>
        private string GetPageTag()
        {
            var navigationParameter = GetNavigationContext<ExploreNavigationData>();
            return navigationParameter.PrefixFormatTag.IsNotNullOrEmpty()
                ? navigationParameter.PrefixFormatTag
                : ProductCatalogTags.ProductCatalogPrefixFormatTag;
        }
    }
}
