/*
 * Shows one driving insight as a paged carousel. When the view initializes, the navigation context
 * supplies the insight, and each of its detail entries becomes a carousel page with a remote image
 * chosen by the insight type. CurrentPage is a zero-based index moved by the previous and next
 * buttons or by SetCurrentPage, each kept within the page range. Every move re-raises the
 * current-page, first-page and last-page notifications so bound controls update.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Resource;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using SolsaVia.Core.ViewModels.MyDrive.Journeys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.MyDrive.Insights
{
    public class MyDriveInsightDetailViewModel : BaseSolsaViaViewModel
    {
        private readonly ServerConfiguration _serverConfig;

        /// <summary>
        /// Relative image paths per insight type. GetImage joins them to the server content base
        /// URL, and a type missing here makes setup throw.
        /// </summary>
        private readonly IDictionary<InsightType, string> _insightImagePaths = new Dictionary<InsightType, string>
        {
            {InsightType.Acceleration, MyDriveLinkPaths.AccelerationInsightImageUrl},
            {InsightType.Braking, MyDriveLinkPaths.BrakingInsightImageUrl},
            {InsightType.Cornering, MyDriveLinkPaths.CorneringInsightImageUrl},
            {InsightType.Speed, MyDriveLinkPaths.SpeedInsightImageUrl},
            {InsightType.PhoneDistraction, MyDriveLinkPaths.PhoneDistractionInsightImageUrl}
        };

        public MyDriveInsightDetailViewModel(IAnalyticsTracker analyticsTracker,
            ServerConfiguration serverConfig)
            : base(analyticsTracker)
        {
            _serverConfig = serverConfig;
        }

        public IList<CarouselItem> CarouselItems { get; set; }

        public ElementActionViewModel NextButton { get; set; }

        public ElementActionViewModel PreviousButton { get; set; }

        public string PageTitle { get; set; }

        public int CurrentPage { get; set; }

        public int TotalPages => CarouselItems?.Count ?? 0;

        public bool IsSinglePage => CarouselItems?.Count == 1;

        public bool IsFirstPage => CurrentPage == 0;

        /// <summary>
        /// With three pages, CurrentPage 2 equals TotalPages - 1, so IsLastPage is true and a tap
        /// on next changes nothing.
        /// </summary>
        public bool IsLastPage => CurrentPage == (TotalPages - 1);

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // The context must hold MyDriveInsightNavigationData with a non-null Insight, which
            // SetUp checks before using it.
            var navData = GetNavigationContext<MyDriveInsightNavigationData>();

            SetUp(navData);
        }

        private void SetUp(MyDriveInsightNavigationData navData)
        {
            Throw.IfNull(navData.Insight, nameof(navData.Insight));

            PageTitle = navData.Insight.Title;

            PreviousButton = new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(OnPreviousTapped),
                CallToActionStyleType.ButtonGreyFilled, CommonStrings.Previous);

            NextButton = new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(OnNextTapped),
                CallToActionStyleType.ButtonGreyFilled, CommonStrings.Next);

            // Every page gets the same image because the type belongs to the insight, not to each
            // detail; GetImage runs once per detail entry.
            CarouselItems = new List<CarouselItem>(navData.Insight.Details.Select(x =>
                                                                                      new CarouselItem(GetImage(navData.Insight.Type), x.Title, x.Content)));

            // CarouselItems is a plain auto-property and the counts are derived from it, so none
            // of them raise notifications; after the list is replaced they must be announced here.
            RaisePropertyChanged(nameof(IsSinglePage));
            RaisePropertyChanged(nameof(TotalPages));
            RaiseFirstAndLastPagePropertyNotifications();
        }

        /// <summary>
        /// Steps back one page unless already on the first; the command's string argument is
        /// ignored.
        /// </summary>
        private Task OnPreviousTapped(string a)
        {
            if (!IsFirstPage)
            {
                CurrentPage--;

                RaiseFirstAndLastPagePropertyNotifications();
            }

            return Task.CompletedTask;
        }

        private Task OnNextTapped(string a)
        {
            if (!IsLastPage)
            {
                CurrentPage++;

                RaiseFirstAndLastPagePropertyNotifications();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// CurrentPage raises nothing itself, so every change to it must go through here for
        /// bindings to see the new page and the derived first and last flags.
        /// </summary>
        private void RaiseFirstAndLastPagePropertyNotifications()
        {
            RaisePropertyChanged(nameof(CurrentPage));
            RaisePropertyChanged(nameof(IsFirstPage));
            RaisePropertyChanged(nameof(IsLastPage));
        }

        /// <summary>
        /// Resolves the insight type to an absolute image URI under the configured content base
        /// URL. An unknown type throws ArgumentOutOfRangeException instead of producing an image.
        /// </summary>
        private ImageData GetImage(InsightType insightType)
        {
            string imageUri;

            if (_insightImagePaths.ContainsKey(insightType))
            {
                imageUri =
                    UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, _insightImagePaths[insightType]).AbsoluteUri;
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(insightType), insightType, null);
            }

            return new ImageData(ImageSource.Uri, imageUri);
        }

        /// <summary>
        /// Accepts only indices 0 through TotalPages - 1. With three pages, 3 or -1 are ignored and
        /// the current page is left as it was.
        /// </summary>
        public void SetCurrentPage(int currentPage)
        {
            if (currentPage >= 0 && currentPage <= (TotalPages - 1))
            {
                CurrentPage = currentPage;

                RaiseFirstAndLastPagePropertyNotifications();
            }
        }
    }

    /// <summary>
    /// Carries the insight to open; the parameterless constructor leaves Insight null, which SetUp
    /// rejects.
    /// </summary>
    public class MyDriveInsightNavigationData
    {
        public MyDriveInsightNavigationData(Insight insight)
        {
            Insight = insight;
        }

        public MyDriveInsightNavigationData()
        {
        }

        public Insight Insight { get; set; }
    }
}
