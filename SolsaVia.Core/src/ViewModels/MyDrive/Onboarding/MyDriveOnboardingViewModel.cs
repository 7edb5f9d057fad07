/*
 * Drives a three-page onboarding carousel: SetUp builds the pages and the Next button, and each
 * Next tap moves CurrentIndex forward until the last page, where it goes on to the terms and
 * conditions screen. The CurrentIndex setter replaces the Next button when its label must change,
 * so the last page reads Start. Analytics are reported per page. The page-one tag is sent when the
 * view initialises, later page tags as the index advances, and next or exit taps against the index
 * at the moment of the tap. SetUp must run before CurrentIndex is set, because the setter and
 * IsFinalIndex read CarouselItems and NextButton.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Carousel;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.MyDrive.Onboarding
{
	public class MyDriveOnboardingViewModel : BaseSolsaViaViewModel
	{
		/// <summary>
		/// Paths relative to the server content base URL; SetUp joins each one to ContentBaseUrl to
		/// get an absolute image URI.
		/// </summary>
		private const string StepOneImageUrl = "shared/mobile/solsavia/mydrive/Carousel_01-3x.png";
		private const string StepTwoImageUrl = "shared/mobile/solsavia/mydrive/Carousel_02-3x.png";
		private const string StepThreeImageUrl = "shared/mobile/solsavia/mydrive/Carousel_03-3x.png";

		private readonly ICarouselResources _carouselResources;
		private readonly ServerConfiguration _serverConfig;

		/// <summary>
		/// Zero-based page index, so 0 is the first of the three carousel items and 2 the last.
		/// </summary>
		private int _currentIndex;
		private ElementActionViewModel _nextButton;

		public MyDriveOnboardingViewModel(IAnalyticsTracker analyticsTracker, ICarouselResources carouselResources,
			ServerConfiguration serverConfig)
			: base(analyticsTracker)
		{
			_carouselResources = carouselResources;
			_serverConfig = serverConfig;
		}

		public IList<CarouselItem> CarouselItems { get; private set; }

		public int CurrentIndex
		{
			get => _currentIndex;
			set
			{
				// SetProperty runs first so that IsFinalIndex below sees the new index.
				SetProperty(ref _currentIndex, value);

				// The button is rebuilt on the last page, or when its label differs from the
				// onward text, which is the case just after leaving the last page. With three
				// items (last index 2): 0 to 1 keeps the button, 1 to 2 rebuilds it labelled
				// Start, and 2 back to 1 rebuilds it with the onward text.
				if (IsFinalIndex || NextButton.Text != _carouselResources.OnwardButtonText)
				{
					NextButton = new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(PerformNext), CallToActionStyleType.Tertiary, OnwardButtonText);
				}
			}
		}

		public ElementActionViewModel NextButton
		{
			get => _nextButton;
			private set => SetProperty(ref _nextButton, value);
		}

		/// <summary>
		/// Builds a new command on every read; each one runs CloseButton.
		/// </summary>
		public IAsyncCommand CloseAction => new NonMvvmCrossAsyncCommand(CloseButton);

		/// <summary>
		/// True only on the last item, for example index 2 of 3; needs CarouselItems from SetUp.
		/// </summary>
		private bool IsFinalIndex => CurrentIndex == CarouselItems.Count - 1;

		private string OnwardButtonText => IsFinalIndex ? Bellalin.Mobile.ViewModels.Resources.CommonStrings.Start : _carouselResources.OnwardButtonText;

		public void SetUp()
		{
			var stepOneImageUri = UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, StepOneImageUrl).AbsoluteUri;
			var stepTwoImageUri = UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, StepTwoImageUrl).AbsoluteUri;
			var stepThreeImageUri = UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, StepThreeImageUrl).AbsoluteUri;
			
			CarouselItems = new List<CarouselItem>
			{
				new CarouselItem(new ImageData(ImageSource.AbsoluteUrl, stepOneImageUri), MyDriveStrings.OnboardingHeaderOne, MyDriveStrings.OnboardingDescriptionOne),
				new CarouselItem(new ImageData(ImageSource.AbsoluteUrl, stepTwoImageUri), MyDriveStrings.OnboardingHeaderTwo, MyDriveStrings.OnboardingDescriptionTwo),
				new CarouselItem(new ImageData(ImageSource.AbsoluteUrl, stepThreeImageUri), MyDriveStrings.OnboardingHeaderThree, MyDriveStrings.OnboardingDescriptionThree)
			};

			// Starts with the onward label because the index is 0 here, which is not the last page
			// while there are three items.
			NextButton = new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(PerformNext), CallToActionStyleType.Tertiary, _carouselResources.OnwardButtonText);
		}

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();
			// Only the first page is tagged here; PerformNext tags later pages as the index moves.
			AnalyticsTracker.ReportAppState(MyDriveTags.OnboardingCarouselPageOnePageTag);
		}

		private void PerformOnwardNavigation()
		{
			SimpleNavigator.NavigateToAndPop<MyDriveTermsAndConditionsViewModel>();
		}

		private Task CloseButton()
		{
			// Tagging runs before Pop, so CurrentIndex still names the page the user closed from.
			ReportExitTappedTagging();
			
			SimpleNavigator.Pop();
			return Task.CompletedTask;
		}

		private Task PerformNext(string commandParameter)
		{
			// Reported before the index changes, so the tap counts against the page it happened
			// on. For example, a tap at index 0 logs the page-one tap, then the index becomes 1
			// and ReportPageTagging logs the page-two tag.
			ReportNextTappedTagging();
			
			if (IsFinalIndex)
			{
				PerformOnwardNavigation();
			}
			else
			{
				CurrentIndex++;
				ReportPageTagging();
			}
			
			return Task.CompletedTask;
		}
		
		private void ReportNextTappedTagging()
		{
			// Indices outside 0 to 2 match no case and report nothing.
			switch (CurrentIndex)
			{
				case 0:
					AnalyticsTracker.ReportUserAction(MyDriveTags.OnboardingCarouselPageOneNextTapped);
					break;
				case 1:
					AnalyticsTracker.ReportUserAction(MyDriveTags.OnboardingCarouselPageTwoNextTapped);
					break;
				case 2:
					AnalyticsTracker.ReportUserAction(MyDriveTags.OnboardingCarouselPageThreeNextTapped);
                    break;
			}
		}
		
		private void ReportExitTappedTagging()
		{
			switch (CurrentIndex)
			{
				case 0:
					AnalyticsTracker.ReportUserAction(MyDriveTags.OnboardingCarouselPageOneExitTapped);
					break;
				case 1:
					AnalyticsTracker.ReportUserAction(MyDriveTags.OnboardingCarouselPageTwoExitTapped);
					break;
				case 2:
					AnalyticsTracker.ReportUserAction(MyDriveTags.OnboardingCarouselPageThreeExitTapped);
					break;
			}
		}
		
		private void ReportPageTagging()
		{
			// There is no case for 0 because this runs only after an increment, and
			// ViewIsInitializing tags the first page.
			switch (CurrentIndex)
			{
				case 1:
					AnalyticsTracker.ReportAppState(MyDriveTags.OnboardingCarouselPageTwoPageTag);
					break;
				case 2:
					AnalyticsTracker.ReportAppState(MyDriveTags.OnboardingCarouselPageThreePageTag);
					break;
			}
		}
	}
}
