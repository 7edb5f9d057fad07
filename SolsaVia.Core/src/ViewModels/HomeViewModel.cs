/*
 * Drives the home dashboard screen. SetUp builds the sectioned display model from a fixed list of
 * section factories; later visible calls refresh the header section and the MyDrive card in place,
 * but only once sections exist. Each visible call, and each ShowRequiredStartupEvent, asks the
 * start-up behavior for one pending requirement, presents the matching popup, overlay or web
 * journey, and usually marks it complete. Bus subscriptions are made in ViewIsInitializing and
 * released in ViewWillBeCleanedUp, which also drops the display model, so SetUp must run again
 * before refreshes do anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.AppReview;
using Bellalin.Mobile.Behaviors.AppUpdate;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Behaviors.Notifications;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Diagnostics;
using MvvmCross;
using SolsaVia.Core.ViewModels.DisplayData;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions;
using Bellalin.Mobile.Behaviors.StartUp;
using Bellalin.Mobile.ViewModels.Mvx.Overlay;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.ViewModels.DisplayData.Section;
using SolsaVia.Core.Behaviors.StartUp;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Behaviors;
using SolsaVia.Core.Models;
using SolsaVia.Core.ViewModels.Account;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Apps;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Models.Authentication;
using SolsaVia.Core.ViewModels.MyDrive;
using SolsaVia.Core.ViewModels.DisplayData.Section;

namespace SolsaVia.Core.ViewModels
{
	public class HomeViewModel : BaseSolsaViaViewModel, ISurveyListener
	{
		/// <summary>
		/// Matched as a substring of the lowercased absolute URI of an invoked app link, so any URI
		/// containing it in any letter case triggers logout.
		/// </summary>
		const string AppLogout = "logout=true";
		const string UpdateImageName = "icon_solsavia_rounded";

		/// <summary>
		/// Only the three web-journey data-protection requirements are keys; PresentDpaUnlockResult
		/// indexes this directly, so routing any other requirement there would throw
		/// KeyNotFoundException.
		/// </summary>
		readonly IDictionary<StartUpRequirement, DpaUnlockResult> _unlockResultMap = new Dictionary<StartUpRequirement, DpaUnlockResult>
		{
			 { StartUpRequirement.WebJourneyDpaSuccess, DpaUnlockResult.WebJourneyUnlockSuccess },
			 { StartUpRequirement.WebJourneyDpaFailureMissingUserId, DpaUnlockResult.WebJourneyUnlockFailureMissingUserId },
			 { StartUpRequirement.WebJourneyDpaFailureUnknownUserId, DpaUnlockResult.WebJourneyUnlockFailureUnknownUserId },
		};

		/// <summary>
		/// Makes the CredentialsProvided operation end only on the first visible call for this
		/// instance, while the Login and WebRegistration operations end on every visible call.
		/// </summary>
		bool _hasPreviouslyTrackedPerformanceOperation;

		/// <summary>
		/// Each subscription stays null until SubscribeToBusEvents connects it and is set back to
		/// null on cleanup, so a later initialization reconnects instead of being skipped.
		/// </summary>
		IDisposable _handleShowRequiredStartupEventSubscription;
		IDisposable _appUriInvokedEventSubscription;
		IDisposable _logoutSuccessEventSubscription;

		readonly ILogoutBehavior _logoutBehavior;
		readonly IAppReviewBehavior _appReviewBehavior;
		readonly IAppStartUpBehavior _appStartUpBehavior;
		readonly IAppUpdateBehavior _appUpdateBehavior;
		readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
		readonly INotificationsBehavior _notificationsBehavior;
		readonly IUserActivityMonitoringBehavior _userActivityMonitoringBehavior;

		readonly IHomeChildViewModelFactory _homeChildViewModelFactory;
		readonly IUserFeedbackComponent _userFeedbackComponent;
		readonly IDeviceInfo _deviceInfo;
		readonly IDiagnosticsTracker _diagnosticsTracker;

		readonly AppConfiguration _appConfig;
		readonly ILazyResolver _lazyResolver;
		readonly IWebNavigator _webNavigator;

		/// <summary>
		/// Null until SetUp runs and again after cleanup; the visible-time refreshes check for null
		/// before touching it.
		/// </summary>
		public IHomeDisplayDataViewModel DisplayDataViewModel { get; private set; }

		public HomeViewModel(
			ILogoutBehavior logoutBehavior,
			IAnalyticsTracker analyticsTracker,
			IAppReviewBehavior appReviewBehavior,
			IAppStartUpBehavior appStartUpBehavior,
			IAppUpdateBehavior appUpdateBehavior,
			IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
			INotificationsBehavior notificationsBehavior,
			IUserActivityMonitoringBehavior userActivityMonitoringBehavior,
			IHomeChildViewModelFactory homeChildViewModelFactory,
			IUserFeedbackComponent userFeedbackComponent,
			IDeviceInfo deviceInfo,
			IDiagnosticsTracker diagnosticsTracker,
			AppConfiguration appConfig,
			ILazyResolver lazyResolver,
			IWebNavigator webNavigator)
			: base(analyticsTracker)
		{
			_logoutBehavior = logoutBehavior;
			_appReviewBehavior = appReviewBehavior;
			_appStartUpBehavior = appStartUpBehavior;
			_appUpdateBehavior = appUpdateBehavior;
			_webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
			_notificationsBehavior = notificationsBehavior;
			_userActivityMonitoringBehavior = userActivityMonitoringBehavior;

			_homeChildViewModelFactory = homeChildViewModelFactory;
			_userFeedbackComponent = userFeedbackComponent;
			_deviceInfo = deviceInfo;
			_diagnosticsTracker = diagnosticsTracker;

			_appConfig = appConfig;
			_lazyResolver = lazyResolver;
			_webNavigator = webNavigator;
		}

		public override void ViewIsVisible()
		{
			base.ViewIsVisible();

			// The start-up lookup runs without being awaited, so the rest of this method continues
			// at once and any presentation happens later.
			GetRequiredStartupTask().ConfigureAwait(false);

			if (!_hasPreviouslyTrackedPerformanceOperation)
			{
				_diagnosticsTracker
					.GetOperationPerformanceTracker()
					.OperationEnded(StringResources.AppDynamics.LoginOperations.CredentialsProvided);

				_hasPreviouslyTrackedPerformanceOperation = true;
			}

			_diagnosticsTracker
				.GetOperationPerformanceTracker()
				.OperationEnded(StringResources.AppDynamics.LoginOperations.Login);

			_diagnosticsTracker
				.GetOperationPerformanceTracker()
				.OperationEnded(StringResources.AppDynamics.RegistrationOperations.WebRegistration);

			// Passing this as the listener lets the feedback component call OnSurveyShown back
			// when a survey is actually shown.
			_userFeedbackComponent.EvaluateUserForFeedback(
				listener: this,
				viewName: "DashboardView");

			// Only true after SetUp has produced at least one section, so the first visible call
			// before SetUp resets and refreshes nothing.
			if (DisplayDataViewModel?.DisplayDataSectionCollection != null &&
				DisplayDataViewModel.DisplayDataSectionCollection.Sections.IsNotNullOrEmpty())
			{
				// Every tappable item in every section has its tap command reset to allow repeated
				// execution, so items become tappable again when the screen returns.
				DisplayDataViewModel.DisplayDataSectionCollection.Sections
													  .ToList()
													  .ForEach(s => s.Items.ToList()
														  .OfType<BaseTappableDisplayData>()
														  .ToList()
														  .ForEach(i =>
														  {
															  i.DisplayDataTappedCommand
															  ?.ResetExecution(AsyncCommandExecution.MultipleTimes);
														  }));

				// Both refreshes start without being awaited and run side by side against the same
				// section collection.
				RefreshHeaderSection().ConfigureAwait(false);
				RefreshMyDriveCard().ConfigureAwait(false);
			}
		}

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();

			// Subscribing here, before the view is visible, means a ShowRequiredStartupEvent
			// published during later visible handling is received.
			SubscribeToBusEvents();
			_userFeedbackComponent.ResetTimer();
			_notificationsBehavior.RegisterUserForNotifications();
		}

		public override void ViewWillBeCleanedUp()
		{
			base.ViewWillBeCleanedUp();

			// TryDispose followed by null mirrors the null checks in SubscribeToBusEvents.
			_handleShowRequiredStartupEventSubscription.TryDispose();
			_handleShowRequiredStartupEventSubscription = null;

			_appUriInvokedEventSubscription.TryDispose();
			_appUriInvokedEventSubscription = null;

			_logoutSuccessEventSubscription.TryDispose();
			_logoutSuccessEventSubscription = null;

			DisplayDataViewModel.TryDispose();
			DisplayDataViewModel = null;
		}

		public async Task SetUp(IDisplayDataSectionCollectionListener listener)
		{
			// A new display model is taken from the factory on each call, replacing any previous
			// one without disposing it here.
			DisplayDataViewModel = _homeChildViewModelFactory.GetHomeDisplayDataViewModel();

			await DisplayDataViewModel.Initialize(
				listener: listener,
				sectionFactories: GetSectionFactories()
			);

			// Raised only after Initialize completes, so bindings see the model with its sections
			// already built.
			await RaisePropertyChanged(() => DisplayDataViewModel);
		}

		public void OnSurveyShown(string viewName)
		{
			AnalyticsTracker.ReportUserAction(tag: StringResources.Analytics.DashboardTags.QualtricsSurveyTag);
		}

		async Task RefreshHeaderSection()
		{
			// FindIndex returns -1 when no header section exists, which skips the refresh
			// entirely.
			var indexOfCurrentHeaderSection = DisplayDataViewModel.DisplayDataSectionCollection
															  .Sections
															  .ToList()
															  .FindIndex(s => s.SectionType == DisplayDataSectionType.Header);

			if (indexOfCurrentHeaderSection >= 0)
			{
				// A header factory is resolved by name again and builds a fresh set of items; each
				// item is written into the existing header section. For example, a header at index
				// 0 with two items causes two Update calls at index 0.
				var headerSectionFactory = _lazyResolver.Resolve<IDisplaySectionFactory>(nameof(HeaderSectionFactory));
				var headerSection = await headerSectionFactory.CreateSection();

				headerSection.ToList()
							 .ForEach(sectionItem => DisplayDataViewModel.DisplayDataSectionCollection.Update(indexOfCurrentHeaderSection, sectionItem, true));
			}
		}

		async Task RefreshMyDriveCard()
		{
			// Only the first Products section is considered; without one the card is left
			// unchanged.
			var productSection = DisplayDataViewModel.DisplayDataSectionCollection
													 .Sections
													 .FirstOrDefault(i => i.SectionType == DisplayDataSectionType.Products);

			if (productSection != null)
			{
				var existingMyDriveCardData = productSection.Items
															.ToList()
															.FirstOrDefault(data => data.Tag == "MyDrive");

				// The card is refreshed only when the feature toggle is on and a MyDrive-tagged
				// item already exists; this never adds a missing card.
				if (_appConfig.FeatureToggles.MyDriveEnabled && existingMyDriveCardData != null)
				{
					var myDriveCardDisplayDataMapper = _lazyResolver.Resolve<IHighPriorityPropositionDisplayDataMapper>(nameof(CardDataTypes.MyDrive));

					var myDriveCardIndex = productSection.Items
														 .ToList()
														 .FindIndex(data => data.Tag == "MyDrive");

					// The mapper builds fresh card data. The item index was taken before this
					// await, so it assumes the section did not change meanwhile. With the products
					// section at index 2 and the card at item 1, Update(2, 1, data, true) replaces
					// it.
					var myDriveCardData = await myDriveCardDisplayDataMapper.GetDisplayData();

					if (myDriveCardIndex >= 0)
					{
						var productSectionIndex = DisplayDataViewModel.DisplayDataSectionCollection.Sections.IndexOf(productSection);
						DisplayDataViewModel.DisplayDataSectionCollection.Update(productSectionIndex, myDriveCardIndex, myDriveCardData, true);
					}
				}
			}
		}

		void OnLogoutSuccessEvent(LogoutSuccessEvent logoutSuccessEvent)
		{
			// Disposes the display model on logout but keeps the reference, which cleanup later
			// disposes again and sets to null.
			DisplayDataViewModel.TryDispose();
		}

		/// <summary>
		/// The outer task completes once the requirement is known and yields the presentation task
		/// without awaiting it. Unmatched requirements yield null, so callers awaiting the inner
		/// task must substitute a completed task.
		/// </summary>
		async Task<Task> GetRequiredStartupTask()
		{
			var startupRequirementResult = await _appStartUpBehavior.GetStartUpRequirement();

			switch (startupRequirementResult.Requirement)
			{
				case StartUpRequirement.DeepLinkWebJourney:
					return PresentUrl(startupRequirementResult.Context);

				case StartUpRequirement.DataProtection:
					return PresentDataProtectionPopup();

				case StartUpRequirement.ReviewPopup:
					return PresentReviewPopup();

				case StartUpRequirement.AppUpdate:
					return PresentAppUpdate();

				case StartUpRequirement.WebJourneyDpaFailureMissingUserId:
				case StartUpRequirement.WebJourneyDpaSuccess:
				case StartUpRequirement.WebJourneyDpaFailureUnknownUserId:
					return PresentDpaUnlockResult(startupRequirementResult.Requirement);

				case StartUpRequirement.MyDriveIntroductionOverlay:
					return PresentMyDriveIntroductionOverlay();

				default:
					return null;
			}
		}

		/// <summary>
		/// The requirement is marked complete even when no URL was given or no authenticated URI
		/// came back, so a failed deep link is not retried.
		/// </summary>
		async Task PresentUrl(string deepLinkRelativeUrl)
		{
			if (deepLinkRelativeUrl != null)
			{
				var deeplinkResults = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(deepLinkRelativeUrl);

				if (deeplinkResults.Uri != null)
				{
					// The navigator is called on the main thread because this continuation may
					// resume on a background thread.
					MainThreadComponent.RunOnMainThread(() =>
					{
						_webNavigator.OpenUrlInternally(deeplinkResults.Uri.AbsoluteUri);
					});
				}
			}

			await _appStartUpBehavior.CompletedStartUpRequirement(StartUpRequirement.DeepLinkWebJourney);
		}

		async Task PresentDataProtectionPopup()
		{
			SimplePopupPresenter?.ShowAlert(new AlertViewModel
			{
				Title = CommonStrings.DataProtectionPopupTitle,
				Message = CommonStrings.DataProtectionPopupMessage,
				NegativeAction = new Tuple<string, IAsyncCommand>(
					CommonStrings.DataProtectionPrivacyPolicy,
					new NonMvvmCrossAsyncCommand(DoDataProtectionNegativeAction)),
				PositiveAction = new Tuple<string, IAsyncCommand>(
					CommonStrings.Ok,
					new NonMvvmCrossAsyncCommand(DoDataProtectionPositiveAction))
			});

			// Completion is recorded right after the alert is shown, without waiting for a choice;
			// the OK action records it again.
			await _appStartUpBehavior.CompletedStartUpRequirement(StartUpRequirement.DataProtection);
		}

		async Task PresentMyDriveIntroductionOverlay()
		{
			SimpleNavigator.NavigateToOverlay<MyDriveIntroductionOverlayViewModel>();
			await _appStartUpBehavior.CompletedStartUpRequirement(StartUpRequirement.MyDriveIntroductionOverlay);
		}

		async Task PresentReviewPopup()
		{
			// Both counters are updated before any prompt appears, whichever branch runs.
			await _userActivityMonitoringBehavior.IncrementAppReviewPromptCount();

			await _userActivityMonitoringBehavior.ResetConsecutiveEventCounters();

			// iOS goes straight to the review behavior; other platforms first show an alert whose
			// "Not now" button has no command and only dismisses it.
			if (_deviceInfo.Platform == Platform.iOS)
			{
				_appReviewBehavior.ReviewApp();
			}
			else
			{
				SimplePopupPresenter.ShowAlert(new AlertViewModel
				{
					Message = CommonStrings.RateAppAndroidMessage,
					PositiveAction = new Tuple<string, IAsyncCommand>(
						CommonStrings.RateApp,
						new NonMvvmCrossAsyncCommand(StartReviewJourney)
					),
					NegativeAction = new Tuple<string, IAsyncCommand>(
						CommonStrings.NotNow,
						null)
				});
			}

			await _appStartUpBehavior.CompletedStartUpRequirement(StartUpRequirement.ReviewPopup);
		}

		async Task PresentAppUpdate()
		{
			// The configured launch limit is passed to the update behavior, which decides whether
			// prompting is due.
			var updateCheckResult = await _appUpdateBehavior.ShouldPromptForUpdate(_appConfig.LaunchesWithPendingUpdateLimit);
			if (updateCheckResult.UpdateAvailable)
			{
				var navigationData = new UpdateOverlayNavigationData
				{
					App = MobileApp.SolsaVia,
					Header = DashboardStrings.UpdateOverlayHeader,
					Body = DashboardStrings.UpdateOverlayMessage,
					ImageName = UpdateImageName,
					NegativeActionTitle = DashboardStrings.UpdateOverlayButtonNotNow,
					NegativeActionTappedTag = StringResources.Analytics.DashboardTags.UpdateNotificationNotNowTappedTag,
					PositiveActionTitle = DashboardStrings.UpdateOverlayButtonUpdate,
					PositiveActionTappedTag = StringResources.Analytics.DashboardTags.UpdateNotificationUpdateTappedTag,
					PageTag = StringResources.Analytics.DashboardTags.UpdateNotificationPageTag
				};

				// The overlay's text, image and analytics tags travel as an encoded dictionary
				// instead of a typed object.
				SimpleNavigator?.NavigateToOverlay<UpdateOverlayViewModel>(navigationData.EncodeIntoDictionary());
			}
		}

		async Task StartReviewJourney()
		{
			// Acceptance is stored before opening the review so it is recorded even if the review
			// flow does not return.
			await _userActivityMonitoringBehavior.SetAppReviewPromptAccepted();
			_appReviewBehavior.ReviewApp();
		}

		async Task HandleShowRequiredStartupEvent(ShowRequiredStartupEvent showRequiredStartupEvent)
		{
			// The first await obtains the presentation task, the second waits for the presentation
			// itself, with null replaced by a completed task.
			await (await GetRequiredStartupTask() ?? Task.CompletedTask);
		}

		void HandleAppUriInvokedReceivedEvent(AppUriInvokedEvent appUriInvokedEvent)
		{
			// Links without the logout marker are ignored.
			if (appUriInvokedEvent.Uri.AbsoluteUri.ToLower().Contains(AppLogout))
			{
				AnalyticsTracker.ReportUserAction(tag: StringResources.Analytics.DpaUnlockTags.WebLogoutAndSaveTappedTag);
				// Logout runs without being awaited while navigation to the logged-out root is
				// queued on the main thread, so the screen can change before logout finishes.
				_logoutBehavior.Logout(performUserTriggeredLogout: true).ConfigureAwait(false);
				MainThreadComponent.RunOnMainThread(() => SimpleNavigator.NavigateToRoot<AppLoggedOutViewModel>());
			}
		}

		async Task PresentDpaUnlockResult(StartUpRequirement startUpRequirement)
		{
			var navData = new DpaUnlockResultNavigationData
			{
				DpaUnlockResult = _unlockResultMap[startUpRequirement]
			};

			// The overlay receives the mapped result, for example WebJourneyDpaSuccess becomes
			// WebJourneyUnlockSuccess, and that same requirement is then marked complete.
			SimpleNavigator?.NavigateToOverlay<DpaUnlockResultViewModel>(navData.EncodeIntoDictionary());

			await _appStartUpBehavior.CompletedStartUpRequirement(startUpRequirement);
		}

		async Task DoDataProtectionPositiveAction()
		{
			AnalyticsTracker.ReportUserAction(StringResources.Analytics.DashboardTags.DataProtectionPopupConfirmTappedTag);
			await _appStartUpBehavior.CompletedStartUpRequirement(StartUpRequirement.DataProtection);
		}

		async Task DoDataProtectionNegativeAction()
		{
			AnalyticsTracker.ReportUserAction(StringResources.Analytics.DashboardTags.DataProtectionPopupLinkTappedTag);

			// The privacy-policy path is joined to the configured base URL, then exchanged for an
			// unauthenticated web journey URI.
			string url = new UrlBuilder()
				.WithPath(SupportPaths.PrivacyPolicyPath)
				.Build(_appConfig.BellalinBaseUrl)
				.AbsoluteUri;
			var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);

			// A null journey URI opens nothing and leaves the user on the popup flow.
			if (journeyUri != null)
			{
				_webNavigator.OpenUrlExternally(journeyUri.AbsoluteUri);
			}
		}

		void SubscribeToBusEvents()
		{
			// Each null check keeps repeated initialization from creating duplicate subscriptions.
			if (_handleShowRequiredStartupEventSubscription == null)
			{
				_handleShowRequiredStartupEventSubscription = EventBus.ConnectAsyncSequence<ShowRequiredStartupEvent>(HandleShowRequiredStartupEvent);
			}
			if (_appUriInvokedEventSubscription == null)
			{
				_appUriInvokedEventSubscription = EventBus.Connect<AppUriInvokedEvent>(HandleAppUriInvokedReceivedEvent);
			}
			if (_logoutSuccessEventSubscription == null)
			{
				_logoutSuccessEventSubscription = EventBus.Connect<LogoutSuccessEvent>(OnLogoutSuccessEvent);
			}
		}

		/// <summary>
		/// A new list is built on each call, with each factory resolved by its type name through
		/// the lazy resolver and listed in a fixed order: header, highest-priority customer
		/// message, products, tailored offers and propositions.
		/// </summary>
		IList<IDisplaySectionFactory> GetSectionFactories() => new List<IDisplaySectionFactory>
		{
			_lazyResolver.Resolve<IDisplaySectionFactory>(nameof(HeaderSectionFactory)),
			_lazyResolver.Resolve<IDisplaySectionFactory>(nameof(CustomerMessageHighestPrioritySectionFactory)),
			_lazyResolver.Resolve<IDisplaySectionFactory>(nameof(ProductSectionFactory)),
			_lazyResolver.Resolve<IDisplaySectionFactory>(nameof(TailoredOffersSectionFactory)),
			_lazyResolver.Resolve<IDisplaySectionFactory>(nameof(PropositionSectionFactory))
		};
	}
}
