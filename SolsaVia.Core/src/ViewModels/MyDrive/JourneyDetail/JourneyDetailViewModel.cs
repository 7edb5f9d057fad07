/*
 * Shows a journey's route on a map behind a progress popup, using journey data from a fixed sample
 * provider keyed only by the requested id. SetUp opens the popup, and whichever of SetUp and
 * OnMapLoaded finishes second dismisses it, so it stays up until both the points and the map are
 * ready. The two loaded flags are the shared state that decides which call closes it.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Models.MyDrive;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Journeys;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.MyDrive.JourneyDetail
{
    /// <summary>
    /// Returns the same sample journey for any id: eight route points, five events at fixed minute
    /// offsets from the start, and an end time derived from the start plus the duration.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class JourneyDetailTestDataProvider : IJourneyDetailTestDataProvider
    {
        private readonly DateTime _journeyStartDate = DateTime.ParseExact("31/12/2022 22:22", "dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Two hours plus fifty-five minutes, so EndDate falls 175 minutes after StartDate.
        /// </summary>
        private readonly TimeSpan _journeyDuration = TimeSpan.FromHours(2).Add(TimeSpan.FromMinutes(55));

        private readonly Point _point20HoxtonSquare = new Point(51.5281999, -0.0812887);
        private readonly Point _pointCharlieBorrow = new Point(51.5274237, -0.0752979);
        private readonly Point _pointBrewdogShoreditch = new Point(51.5246139, -0.0748383);
        private readonly Point _pointTamashaTheatreCompany = new Point(51.524643, -0.0725161);
        private readonly Point _pointEkolFoodCentre = new Point(51.525653, -0.0709355);
        private readonly Point _pointBethnalGreenStation = new Point(51.527323, -0.0576733);
        private readonly Point _pointLondonBuddhistCentre = new Point(51.5280371, -0.0518487);
        private readonly Point _point34GlobeRoad = new Point(51.5243301, -0.0503019);

        public Bellalin.Mobile.Repositories.Models.Journey GetTestData(string id)
        {
            // The event offsets of 10 to 75 minutes all fall within the 175-minute duration, and
            // each event sits on one of the listed route points.
            return new Bellalin.Mobile.Repositories.Models.Journey
            {
                Id = id,
                OverallScore = 75,
                Distance = 999.9,
                Duration = _journeyDuration,
                StartDate = _journeyStartDate,
                EndDate = _journeyStartDate.Add(_journeyDuration),
                ComponentScores = new JourneyComponentScores(40, 20, 60, 100, 80),
                Points = new List<Point>
                    {
                        _point20HoxtonSquare,
                        _pointCharlieBorrow,
                        _pointBrewdogShoreditch,
                        _pointTamashaTheatreCompany,
                        _pointEkolFoodCentre,
                        _pointBethnalGreenStation,
                        _pointLondonBuddhistCentre,
                        _point34GlobeRoad
                    },
                Events = new List<Event>
                    {
                        new Event(EventType.Braking, _journeyStartDate.AddMinutes(10), _pointCharlieBorrow, EventSeverity.Safe),
                        new Event(EventType.Acceleration, _journeyStartDate.AddMinutes(20), _pointTamashaTheatreCompany, EventSeverity.Medium),
                        new Event(EventType.Cornering, _journeyStartDate.AddMinutes(30), _pointEkolFoodCentre, EventSeverity.Accident),
                        new Event(EventType.PhoneDistraction, _journeyStartDate.AddMinutes(50), _pointBethnalGreenStation, EventSeverity.High),
                        new Event(EventType.Speed, _journeyStartDate.AddMinutes(75), _pointLondonBuddhistCentre, EventSeverity.Nuclear)
                    }
            };
        }
    }

    public class JourneyDetailViewModel : BaseSolsaViaViewModel
    {
        private readonly IJourneyDetailTestDataProvider _journeyDetailTestDataProvider;

        private bool _isJourneyLoaded;

        private bool _isMapLoaded;

        private IList<Point> _points;

        public JourneyDetailViewModel(IAnalyticsTracker analyticsTracker,
            IJourneyDetailTestDataProvider journeyDetailTestDataProvider) : base(analyticsTracker)
        {
            _journeyDetailTestDataProvider = journeyDetailTestDataProvider;
        }

        public IList<Point> Points
        {
            get => _points;
            private set => SetProperty(ref _points, value);
        }

        public bool IsJourneyLoaded
        {
            get => _isJourneyLoaded;
            private set => SetProperty(ref _isJourneyLoaded, value);
        }

        public bool IsMapLoaded
        {
            get => _isMapLoaded;
            private set => SetProperty(ref _isMapLoaded, value);
        }

        /// <summary>
        /// Must run after navigation so the context holds a JourneyNavigationData; its Id goes to
        /// the provider unchecked.
        /// </summary>
        public async Task SetUp()
        {
            await SimplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);

            var navigationData = GetNavigationContext<JourneyNavigationData>();

            var journey = _journeyDetailTestDataProvider.GetTestData(navigationData.Id);

            // If the map finished first, OnMapLoaded saw IsJourneyLoaded false and left the popup
            // open, so it is closed here.
            if (IsMapLoaded)
            {
                await SimplePopupPresenter.DismissProgressAsync();
            }

            Points = journey.Points;

            // Set last: once this is true, a later OnMapLoaded dismisses the popup itself.
            IsJourneyLoaded = true;
        }

        /// <summary>
        /// Marks the map ready. It dismisses the popup synchronously only if the journey was
        /// already loaded; otherwise SetUp closes it when it finishes.
        /// </summary>
        public void OnMapLoaded()
        {
            IsMapLoaded = true;

            if (IsJourneyLoaded)
            {
                SimplePopupPresenter.DismissProgress();
            }
        }
    }

    [ExcludeFromCodeCoverage]
    public sealed class JourneyNavigationData
    {
        public string Id { get; set; }
    }
}
