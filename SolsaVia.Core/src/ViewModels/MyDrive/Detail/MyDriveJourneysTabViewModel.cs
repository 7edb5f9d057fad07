/*
 * Backs the journeys tab of the drive detail screen. SetUp loads journeys from the journey
 * behavior, maps each one to a card through the display data mapper, stores the cards in
 * DisplayData, and then sets IsEmpty from the result. Until SetUp finishes, DisplayData is an
 * empty list and IsEmpty is true. ViewIsVisible reports the journeys tab page tag to analytics
 * each time it runs.
 */
using SolsaVia.Core.StringResources;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.MyDrive.Journeys;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public class MyDriveJourneysTabViewModel : BaseMyDriveTabViewModel
    {
        private readonly IJourneyCardDisplayDataMapper _journeyCardDisplayDataMapper;
        private readonly IMyDriveJourneyBehavior _myDriveJourneyBehavior;
        private bool _isEmpty = true;
        private IList<JourneyCardDisplayData> _displayData = new List<JourneyCardDisplayData>();

        public MyDriveJourneysTabViewModel(IAnalyticsTracker analyticsTracker,
            IJourneyCardDisplayDataMapper journeyCardDisplayDataMapper,
            IMyDriveJourneyBehavior myDriveJourneyBehavior) : base(analyticsTracker)
        {
            _journeyCardDisplayDataMapper = journeyCardDisplayDataMapper;
            _myDriveJourneyBehavior = myDriveJourneyBehavior;
        }

        public override string TabDescriptionText => MyDriveStrings.JourneysTabDescriptionText;

        public override bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public IList<JourneyCardDisplayData> DisplayData
        {
            get => _displayData;
            set => SetProperty(ref _displayData, value);
        }

        public override async Task SetUp()
        {
            var journeyData = await _myDriveJourneyBehavior.GetJourneys();
            // GetJourneys must return a non-null sequence, because Select throws on a null source.
            // Null cards are filtered out, and ToList materialises the result so the mapper runs
            // once per journey.
            this.DisplayData = journeyData
                .Select(j => _journeyCardDisplayDataMapper.GetDisplayData(j))
                .Where(d => d != null)
                .ToList();

            // This runs after DisplayData is assigned so that it reflects the new list, including
            // the case where every card was filtered out.
            IsEmpty = this.DisplayData.IsNullOrEmpty();
        }

        public override void ViewIsVisible()
        {
            // The base behavior runs before the page tag is reported.
            base.ViewIsVisible();
            AnalyticsTracker.ReportAppState(StringResources.Analytics.MyDriveTags.JourneysTabPageTag);
        }
    }
}
