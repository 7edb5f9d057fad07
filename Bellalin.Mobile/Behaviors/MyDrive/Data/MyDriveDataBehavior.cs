/*
 * Reads the MyDrive status and score summary from the HTTP client and turns them into miles driven
 * and whole days since activation. It then looks up the mileage cutoff on the stored customer's
 * first online motor product and lets the completion-state calculator judge progress. The
 * assembled assessment is written to the synchronous repository, and that write's result becomes
 * the return value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Support.Products;

namespace Bellalin.Mobile.Behaviors.MyDrive.Data
{
    /// <summary>
    /// Fetches how far the customer has come towards the MyDrive milestones (their scores' distance
    /// and the days since they joined MyDrive) and stores it as the overview's
    /// OverviewDrivingJourneyAssessment. No journeys yet counts as no distance.
    /// </summary>
    public class MyDriveDataBehavior : IMyDriveDataBehavior
    {
        /// <summary>
        /// Metres in one international mile; the score distance is divided by this, so it is taken
        /// to be in metres.
        /// </summary>
        private const double MetresPerMile = 1609.344;

        private readonly IHttpServiceClient _http;
        private readonly ISynchronousBasicRepository<OverviewDrivingJourneyAssessment> _assessmentRepository;
        private readonly IBasicRepository<Models.Customer.Customer> _customerRepository;
        private readonly ICompletionStateCalculator _completionStateCalculator;
        private readonly IDateTimeProvider _dateTimeProvider;

        public MyDriveDataBehavior(IHttpServiceClient http,
            ISynchronousBasicRepository<OverviewDrivingJourneyAssessment> assessmentRepository,
            IBasicRepository<Models.Customer.Customer> customerRepository,
            ICompletionStateCalculator completionStateCalculator,
            IDateTimeProvider dateTimeProvider)
        {
            _http = http;
            _assessmentRepository = assessmentRepository;
            _customerRepository = customerRepository;
            _completionStateCalculator = completionStateCalculator;
            _dateTimeProvider = dateTimeProvider;
        }

        public async Task<bool> PopulateMyDriveData()
        {
            var status = await _http.GetAsync<MyDriveStatus>("api/mydrive/status").ConfigureAwait(false);
            // Without an activation date the day count cannot be worked out, so nothing is stored
            // and false is returned.
            if (status.Error != null || status.ResultData?.ActivatedOn == null)
            {
                return false;
            }

            var scores = await _http.GetAsync<ScoreSummary>("api/mydrive/scores").ConfigureAwait(false);
            // A 404 is accepted as no scores yet and gives zero distance. Any other error aborts,
            // including one that is not an ApiRequestError, because the cast then yields null,
            // which is not 404.
            if (scores.Error != null && (scores.Error as ApiRequestError)?.StatusCode != 404)
            {
                return false;
            }

            var today = _dateTimeProvider.CurrentDateTimeUtc().Date;
            // Converts metres to miles at one decimal, so 5000 m gives 3.1. Math.Round's default
            // rounds exact halves to the even digit.
            var miles = Math.Round((scores.ResultData?.Distance ?? 0) / MetresPerMile, 1);
            // Whole calendar days between the activation date and today's UTC date, clamped at
            // zero if activation reads as later than today.
            var days = Math.Max(0, (today - status.ResultData.ActivatedOn.Value.Date).Days);
            var customer = await _customerRepository.Get<Models.Customer.Customer>().ConfigureAwait(false);
            var cutoff = customer?.Products?.OfType<BellalinOnlineMotorProduct>().FirstOrDefault()?.MyDriveProduct?.MyDriveMileageCutoff;

            return _assessmentRepository.Update(new OverviewDrivingJourneyAssessment
            {
                DrivingAssessment = new DrivingAssessment { Distance = miles },
                TotalDaysCompleted = days,
                CompletionState = _completionStateCalculator.GetCompletionState(miles, days, today, cutoff)
            });
        }
    }
}
