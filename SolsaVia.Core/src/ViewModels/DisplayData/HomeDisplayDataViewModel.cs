/*
 * Builds the home screen's list of display sections from a set of section factories, then keeps
 * that list current by reacting to event-bus events. Initialize asks each factory for its sections
 * in turn, sorts them by priority into a collection, attaches the listener and subscribes the
 * handlers. Each handler either passes its event and the collection to the event coordinator or
 * edits the products or offer sections itself. Every handler that edits the collection goes
 * through RunCollectionUpdate, whose one-slot semaphore lets only one update run at a time. Events
 * are handled only after Initialize has subscribed, and Dispose ends all subscriptions.
 */
namespace SolsaVia.Core.ViewModels.DisplayData
{
	using Acr.Collections;
	using Bellalin.Mobile.Application.Support.Analytics;
	using Bellalin.Mobile.Application.Support.Bus;
	using Bellalin.Mobile.Application.Support.Error.Exception;
	using Bellalin.Mobile.Application.Support.Extensions;
	using Bellalin.Mobile.Application.Support.Queues;
	using Bellalin.Mobile.Components.Threading;
	using Bellalin.Mobile.Models.Customer;
	using Bellalin.Mobile.Models.Events;
	using Bellalin.Mobile.Models.Products;
	using Bellalin.Mobile.Repositories;
	using Bellalin.Mobile.ViewModels.DisplayData;
	using Bellalin.Mobile.ViewModels.DisplayData.Section;
	using SolsaVia.Core.Behaviors;
	using SolsaVia.Core.Models;
	using SolsaVia.Core.StringResources.Analytics;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reactive.Disposables;
	using System.Threading;
	using System.Threading.Tasks;

	public class HomeDisplayDataViewModel : IHomeDisplayDataViewModel, IDisposable
	{
		/// <summary>
		/// Holds every bus subscription made in Initialize except the two tailored-offer ones, so
		/// Dispose can end them all in one call.
		/// </summary>
		private readonly CompositeDisposable _eventBusSubscriptions = new CompositeDisposable();
		private readonly ISelfExecutingQueueAsync _actionQueue = new SelfExecutingQueueAsync();
		/// <summary>
		/// Initial and maximum count of 1: only one caller of RunCollectionUpdate gets past
		/// WaitAsync until that caller releases the slot.
		/// </summary>
		private readonly SemaphoreSlim _collectionUpdateLock = new SemaphoreSlim(1, 1);

		/// <summary>
		/// Used only by the two platform-account handlers, which are subscribed with Connect rather
		/// than ConnectAsyncSequence and return void.
		/// </summary>
		private readonly ISelfExecutingQueue _workplaceActionQueue = new SelfExecutingQueue();

		/// <summary>
		/// Kept apart from _eventBusSubscriptions because the tailored-offer handlers end both of
		/// these on the first success or error, while the other subscriptions stay until Dispose.
		/// </summary>
		private IDisposable _tailoredOfferSyncSuccessEventSubscription;
		private IDisposable _tailoredOfferSyncErrorEventSubscription;

		private readonly IHomeDisplayDataBehavior _homeDisplayDataBehavior;
		private readonly IUserActivityMonitoringBehavior _userActivityMonitoringBehavior;
		private readonly IEventBus _eventBus;
		private readonly IBasicRepository<Customer> _customerRepository;
		private readonly IHomeDisplayDataEventCoordinator _homeDisplayDataEventCoordinator;
		private readonly IMainThreadComponent _mainThreadComponent;

		private readonly IAnalyticsTracker _analyticsTracker;

		private readonly AppConfiguration _appConfig;

		/// <summary>
		/// Set by Initialize and read only by GetSections.
		/// </summary>
		private IList<IDisplaySectionFactory> _sectionFactories;

		public IDisplayDataSectionCollection DisplayDataSectionCollection { get; private set; }

		public HomeDisplayDataViewModel(IHomeDisplayDataBehavior homeDisplayDataBehavior, IUserActivityMonitoringBehavior userActivityMonitoringBehavior, IEventBus eventBus, IBasicRepository<Customer> customerRepository, IHomeDisplayDataEventCoordinator homeDisplayDataEventCoordinator, IMainThreadComponent mainThreadComponent, IAnalyticsTracker analyticsTracker, AppConfiguration appConfig)
		{
			_homeDisplayDataBehavior = homeDisplayDataBehavior;
			_userActivityMonitoringBehavior = userActivityMonitoringBehavior;
			_eventBus = eventBus;
			_customerRepository = customerRepository;
			_homeDisplayDataEventCoordinator = homeDisplayDataEventCoordinator;
			_mainThreadComponent = mainThreadComponent;
			_analyticsTracker = analyticsTracker;
			_appConfig = appConfig;
		}

		/// <summary>
		/// Throws for a null listener, but sectionFactories is not checked here and is first used
		/// by GetSections. The listener is attached only after every factory has produced its
		/// sections. The section-changing handlers are connected only after
		/// DisplayDataSectionCollection is assigned, so none of them can read it while it is still
		/// unset.
		/// </summary>
		public async Task Initialize(IDisplayDataSectionCollectionListener listener, IList<IDisplaySectionFactory> sectionFactories)
		{
			Throw.IfNull(listener, nameof(listener));

			_sectionFactories = sectionFactories;

			// Changes no sections: heard from the start, so a sync that ends while they are built counts.
			_eventBus.ConnectAsyncSequence<GroupAccountsRetrievalCompletedEvent>(OnGroupAccountsRetrievalCompletedEvent)
				.DisposeWith(_eventBusSubscriptions);
			DisplayDataSectionCollection = await GetSections();
			DisplayDataSectionCollection.Listener = listener;

			_eventBus.ConnectAsyncSequence<CustomerMessagesRetrievalSuccessEvent>(OnCustomerMessagesRetrievalSuccessEvent)
				.DisposeWith(_eventBusSubscriptions);

			_eventBus.ConnectAsyncSequence<PhotoVerificationStatusChangedEvent>(OnPhotoVerificationStatusChangedEvent)
				.DisposeWith(_eventBusSubscriptions);

			_eventBus.ConnectAsyncSequence<PensionSnapshotListCompiledEvent>(OnPensionSnapshotListCompiledEvent)
				.DisposeWith(_eventBusSubscriptions);

			_eventBus.ConnectAsyncSequence<ProductRetrievalSuccessEvent>(OnProductRetrievalSuccessEvent)
				.DisposeWith(_eventBusSubscriptions);

			_eventBus.ConnectAsyncSequence<ProductRetrievalAbortedEvent>(OnProductRetrievalAbortedEvent)
				.DisposeWith(_eventBusSubscriptions);

			_eventBus.Connect<PlatformAccountRetrievalSuccessEvent>(OnPlatformAccountRetrievalSuccessEvent)
				.DisposeWith(_eventBusSubscriptions);

			_eventBus.Connect<PlatformAccountRetrievalFailedEvent>(OnPlatformAccountRetrievalFailedEvent)
				.DisposeWith(_eventBusSubscriptions);

			_eventBus.ConnectAsyncSequence<GroupAccountRetrievalSuccessEvent>(OnGroupAccountRetrievalSuccessEvent)
				.DisposeWith(_eventBusSubscriptions);

			_eventBus.ConnectAsyncSequence<GroupAccountRetrievalFailedEvent>(OnGroupAccountRetrievalFailedEvent)
				.DisposeWith(_eventBusSubscriptions);

			// Held in their own fields so that either tailored-offer handler can end both
			// subscriptions while all other subscriptions stay active.
			_tailoredOfferSyncSuccessEventSubscription = _eventBus.ConnectAsyncSequence<TailoredOfferSyncSuccessEvent>(OnTailoredOfferSyncSuccessEvent);
			_tailoredOfferSyncErrorEventSubscription = _eventBus.ConnectAsyncSequence<TailoredOfferSyncErrorEvent>(OnTailoredOfferSyncErrorEvent);
		}

		/// <summary>
		/// The tailored-offer fields are set to null after disposal, so a second Dispose skips them
		/// through the null-conditional calls.
		/// </summary>
		public void Dispose()
		{
			_eventBusSubscriptions.Dispose();

			_tailoredOfferSyncSuccessEventSubscription?.TryDispose();
			_tailoredOfferSyncSuccessEventSubscription = null;

			_tailoredOfferSyncErrorEventSubscription?.TryDispose();
			_tailoredOfferSyncErrorEventSubscription = null;
		}

		/// <summary>
		/// Waits for the single semaphore slot before invoking update and releases it in finally,
		/// so an update that throws still frees the slot for the next one. Callers create the Task
		/// by calling this method directly, so each update starts waiting as soon as its event
		/// arrives. The semaphore is what keeps one update from overlapping another.
		/// </summary>
		private async Task RunCollectionUpdate(Func<Task> update)
		{
			await _collectionUpdateLock.WaitAsync();
			try
			{
				await update();
			}
			finally
			{
				_collectionUpdateLock.Release();
			}
		}

		private async Task OnPensionSnapshotListCompiledEvent(PensionSnapshotListCompiledEvent pensionSnapshotListCompiledEvent)
		{
			// With the toggle off, the event is ignored entirely: nothing is reported to analytics
			// and the collection is not changed.
			if(_appConfig.FeatureToggles.PensionSnapshotEnabled)
			{
				_analyticsTracker.ReportAppState(
					SnapshotTags.SnapshotOfferedTag,
					new Dictionary<string, object>()
					{
						{ SnapshotTags.SnapshotOfferedContextDataKey, pensionSnapshotListCompiledEvent.NumberOfSnapshotsOffered }
					});

				// The coordinator call starts only after earlier collection updates have finished,
				// so no two updates change the collection at once.
				await _actionQueue.Queue(RunCollectionUpdate(() =>
					_homeDisplayDataEventCoordinator.PerformCollectionUpdatesForEvent(DisplayDataSectionCollection, pensionSnapshotListCompiledEvent)));
			}
		}

		private async Task OnProductRetrievalSuccessEvent(ProductRetrievalSuccessEvent productRetrievalSuccessEvent)
		{
			// The coordinator decides what the event changes in the collection. This handler only
			// makes the call wait its turn for the semaphore.
			await _actionQueue.Queue(RunCollectionUpdate(() =>
				_homeDisplayDataEventCoordinator.PerformCollectionUpdatesForEvent(DisplayDataSectionCollection, productRetrievalSuccessEvent)));
		}

		private async Task OnProductRetrievalAbortedEvent(ProductRetrievalAbortedEvent productRetrievalAbortedEvent)
		{
			await _actionQueue.Queue(RunCollectionUpdate(() =>
				_homeDisplayDataEventCoordinator.PerformCollectionUpdatesForEvent(DisplayDataSectionCollection, productRetrievalAbortedEvent)));
		}

		private async Task OnGroupAccountRetrievalSuccessEvent(GroupAccountRetrievalSuccessEvent groupAccountRetrievalSuccessEvent)
		{
			await _actionQueue.Queue(RunCollectionUpdate(() => HandleGroupAccountRetrievalSuccessEvent(groupAccountRetrievalSuccessEvent)));
		}

		/// <summary>
		/// Runs synchronously and returns a completed task, so it fits the Func&lt;Task&gt; that
		/// RunCollectionUpdate expects.
		/// </summary>
		private Task HandleGroupAccountRetrievalSuccessEvent(GroupAccountRetrievalSuccessEvent groupAccountRetrievalSuccessEvent)
		{
			GroupAccount groupAccount = groupAccountRetrievalSuccessEvent.GroupAccount;
			UpdateGroupAccount(groupAccount);

			return Task.CompletedTask;
		}

		private async Task OnGroupAccountRetrievalFailedEvent(GroupAccountRetrievalFailedEvent groupAccountRetrievalFailedEvent)
		{
			await _actionQueue.Queue(RunCollectionUpdate(() => HandleGroupAccountRetrievalFailedEvent(groupAccountRetrievalFailedEvent)));
		}

		/// <summary>
		/// The failure event carries only the account number. The customer is therefore loaded from
		/// the repository, and the stored account for that number is used to refresh its card.
		/// </summary>
		private async Task HandleGroupAccountRetrievalFailedEvent(GroupAccountRetrievalFailedEvent groupAccountRetrievalFailedEvent)
		{
			Customer customer = await _customerRepository.Get<Customer>();
			GroupAccount groupAccount = customer.GetGroupAccount(groupAccountRetrievalFailedEvent.GroupAccountNumber);

			UpdateGroupAccount(groupAccount);
		}

		private async Task OnGroupAccountsRetrievalCompletedEvent(GroupAccountsRetrievalCompletedEvent groupAccountsRetrievalCompletedEvent)
		{
			// Queued without RunCollectionUpdate, so it does not wait for the semaphore.
			await _actionQueue.Queue(HandleGroupAccountsRetrievalCompletedEvent());
		}

		private Task HandleGroupAccountsRetrievalCompletedEvent()
		{
			_userActivityMonitoringBehavior.OnUserActivityChange(UserActivityType.SuccessfulAccountSync);

			return Task.CompletedTask;
		}

		private void OnPlatformAccountRetrievalSuccessEvent(PlatformAccountRetrievalSuccessEvent platformAccountRetrievalSuccessEvent)
		{
			// Unlike the async handlers, this one passes the update as a delegate, so
			// RunCollectionUpdate starts only when _workplaceActionQueue runs it. It still waits
			// on the same semaphore as every other update.
			_workplaceActionQueue.Queue(() =>
				RunCollectionUpdate(() => _homeDisplayDataEventCoordinator.PerformCollectionUpdatesForEvent(DisplayDataSectionCollection, platformAccountRetrievalSuccessEvent)).ConfigureAwait(false));
		}

		private void OnPlatformAccountRetrievalFailedEvent(PlatformAccountRetrievalFailedEvent platformAccountRetrievalFailedEvent)
		{
			_workplaceActionQueue.Queue(() =>
				RunCollectionUpdate(() => _homeDisplayDataEventCoordinator.PerformCollectionUpdatesForEvent(DisplayDataSectionCollection, platformAccountRetrievalFailedEvent)).ConfigureAwait(false));
		}

		private async Task OnCustomerMessagesRetrievalSuccessEvent(CustomerMessagesRetrievalSuccessEvent customerMessagesRetrievalSuccessEvent)
		{
			await _actionQueue.Queue(RunCollectionUpdate(() =>
				_homeDisplayDataEventCoordinator.PerformCollectionUpdatesForEvent(DisplayDataSectionCollection, customerMessagesRetrievalSuccessEvent)));
		}

		private async Task OnTailoredOfferSyncSuccessEvent(TailoredOfferSyncSuccessEvent syncSuccessEvent)
		{
			await _actionQueue.Queue(RunCollectionUpdate(HandleTailoredOfferSyncSuccessEvent));
		}

		/// <summary>
		/// Ends both tailored-offer subscriptions first. Offer sections are then added only if the
		/// behavior returns at least one and the collection has no SelectInsuranceOffers section
		/// yet.
		/// </summary>
		private async Task HandleTailoredOfferSyncSuccessEvent()
		{
			_tailoredOfferSyncSuccessEventSubscription?.TryDispose();
			_tailoredOfferSyncErrorEventSubscription?.TryDispose();

			IList<DisplayDataSection> offerSectionDisplayData = await _homeDisplayDataBehavior.GetOfferSectionDisplayData();
			IList<DisplayDataSection> displayDataSections = DisplayDataSectionCollection.Sections;

			if(offerSectionDisplayData != null && offerSectionDisplayData.IsNotNullOrEmpty() &&
				displayDataSections.Where(s => s.SectionType == DisplayDataSectionType.SelectInsuranceOffers).ToList().IsEmpty())
			{
				foreach(DisplayDataSection section in offerSectionDisplayData)
				{
					// Each new section goes before the first existing section whose Tier is lower
					// than its own. Example: with existing tiers 3, 3, 1 and a new tier of 2, the
					// index is 2, so the new section lands between the second 3 and the 1. With
					// existing tiers 3, 2 and a new tier of 1, no tier is lower, FindIndex gives
					// -1 and the section is appended at Count.
					int index = displayDataSections.ToList().FindIndex(s => s.Priority.Tier < section.Priority.Tier);
					int sectionIndexToAdd = index > -1 ? index : displayDataSections.Count;
					DisplayDataSectionCollection.Add(sectionIndexToAdd, section, true);
				}
			}
		}

		private async Task OnTailoredOfferSyncErrorEvent(TailoredOfferSyncErrorEvent syncErrorEvent)
		{
			await _actionQueue.Queue(HandleTailoredOfferSyncErrorEvent());
		}

		/// <summary>
		/// Ends both tailored-offer subscriptions and leaves the collection unchanged.
		/// </summary>
		private Task HandleTailoredOfferSyncErrorEvent()
		{
			_tailoredOfferSyncSuccessEventSubscription?.TryDispose();
			_tailoredOfferSyncErrorEventSubscription?.TryDispose();

			return Task.CompletedTask;
		}

		private async Task OnPhotoVerificationStatusChangedEvent(PhotoVerificationStatusChangedEvent photoVerificationStatusChangedEvent)
		{
			// Photo verification changes are applied by the coordinator, serialized like the other
			// coordinator calls.
			await _actionQueue.Queue(RunCollectionUpdate(() =>
				_homeDisplayDataEventCoordinator.PerformCollectionUpdatesForEvent(DisplayDataSectionCollection, photoVerificationStatusChangedEvent)));
		}

		private void UpdateNorravoGroupAccountDisplayData(NorravoGroupAccount norravoGroupAccount, IList<DisplayDataSection> displayDataSections, DisplayDataSection productsSection)
		{
			// A null result from the behavior leaves the collection unchanged.
			CardDisplayData norravoGroupAccountDisplayData = _homeDisplayDataBehavior.GetNorravoGroupAccountDisplayData(norravoGroupAccount.AccountNumber);

			if(norravoGroupAccountDisplayData != null)
			{
				int sectionIndex = displayDataSections.IndexOf(productsSection);
				// FindIndex gives -1 when no item's Tag equals the account number, and that index
				// is passed to Update unchanged.
				int itemIndex = productsSection.Items.ToList().FindIndex(data => data.Tag == norravoGroupAccount.AccountNumber);

				DisplayDataSectionCollection.Update(sectionIndex, itemIndex, norravoGroupAccountDisplayData, true);
			}
		}

		private void UpdateGroupAccountDisplayData(GroupAccount groupAccount, IList<DisplayDataSection> displayDataSections, DisplayDataSection productsSection)
		{
			// A null result from the behavior leaves the collection unchanged. Otherwise the item
			// is located by its Tag, which is compared with the account number.
			CardDisplayData groupAccountDisplayData = _homeDisplayDataBehavior.GetGroupAccountDisplayData(groupAccount.AccountNumber);

			if(groupAccountDisplayData != null)
			{
				int sectionIndex = displayDataSections.IndexOf(productsSection);
				int itemIndex = productsSection.Items.ToList().FindIndex(data => data.Tag == groupAccount.AccountNumber);

				DisplayDataSectionCollection.Update(sectionIndex, itemIndex, groupAccountDisplayData, true);
			}
		}

		/// <summary>
		/// Does nothing unless TrySingle finds a Products section. In that case, the account's item
		/// in that section is updated with fresh card data.
		/// </summary>
		private void UpdateGroupAccount(GroupAccount groupAccount)
		{
			IList<DisplayDataSection> displayDataSections = DisplayDataSectionCollection.Sections;

			if(displayDataSections.TrySingle(out DisplayDataSection productsSection, section => section.SectionType == DisplayDataSectionType.Products))
			{
				// Norravo accounts take their display data from a separate behavior call. Any
				// other group account uses the generic one.
				if (groupAccount is NorravoGroupAccount norravoGroupAccount)
				{
					UpdateNorravoGroupAccountDisplayData(norravoGroupAccount, displayDataSections, productsSection);
				}
				else
				{
					UpdateGroupAccountDisplayData(groupAccount, displayDataSections, productsSection);
				}
			}
		}

		/// <summary>
		/// Asks the factories one after another, awaiting each before calling the next, and skips
		/// null lists and null entries. OrderBy is a stable sort, so sections with equal Priority
		/// keep their factory order. Example: if factory A gives sections with priorities 2 and 1
		/// and factory B gives one with priority 1, the result is A's 1, then B's 1, then A's 2.
		/// </summary>
		private async Task<IDisplayDataSectionCollection> GetSections()
		{
			List<DisplayDataSection> sections = new List<DisplayDataSection>();
			foreach(IDisplaySectionFactory factory in _sectionFactories)
			{
				IList<DisplayDataSection> section = await factory.CreateSection();
				if(section != null)
				{
					foreach(var sectionItem in section.Where(x => x != null))
					{
						sections.Add(sectionItem);
					}
				}
			}
			return new DisplayDataSectionCollection(sections.OrderBy(s => s.Priority).ToList(), _mainThreadComponent);
		}
	}
}
