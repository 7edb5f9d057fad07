/*
 * Assembles the MyDrive overview header from three sources. The customer's first online motor
 * product supplies an optional mileage cutoff date, and the stored journey assessment supplies
 * miles and days progress against the configured milestones. A prerequisite notification element
 * is built for the given listener. While the assessment is still eligible the header shows two
 * progress timelines; otherwise it shows only a completion message. The customer is awaited first,
 * the assessment is read synchronously, and the notification element is awaited last.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Behaviors.MyDrive.Data;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Detail;

namespace SolsaVia.Core.Mappers
{
    public class MyDriveOverviewHeaderDisplayDataMapper : IMyDriveOverviewHeaderDisplayDataMapper
    {
        public MyDriveOverviewHeaderDisplayDataMapper(IMyDrivePrerequisiteNotificationElementMapper myDrivePrerequisiteNotificationElementMapper,
            ISynchronousBasicRepository<OverviewDrivingJourneyAssessment> drivingAssessmentRepository,
            IBasicRepository<Customer> customerRepository,
            MyDriveConfiguration myDriveConfig)
        {
            _myDrivePrerequisiteNotificationElementMapper = myDrivePrerequisiteNotificationElementMapper;
            _drivingAssessmentRepository = drivingAssessmentRepository;
            _customerRepository = customerRepository;
            _myDriveConfig = myDriveConfig;
        }

        public async Task<MyDriveOverviewHeaderDisplayData> GetDisplayData(IMyDrivePrerequisiteResultListener listener)
        {
            var customer = await _customerRepository.Get<Customer>();

            BellalinOnlineMotorProduct policy =
                customer.Products.OfType<BellalinOnlineMotorProduct>()
                    .FirstOrDefault();

            var mileageCutoffText = string.Empty;

            // The null-conditional stops at a missing policy, so the cutoff text stays empty
            // unless the first motor product exists and has a cutoff date, which is formatted with
            // the long date pattern.
            if (policy?.MyDriveProduct.MyDriveMileageCutoff != null)
            {
                mileageCutoffText = string.Format(MyDriveStrings.MileageCutOffCompleteBefore,
                    policy.MyDriveProduct.MyDriveMileageCutoff.Value.ToString(DateTimeValueConverterStrings.LongDate));
            }

            var journeyAssessment = _drivingAssessmentRepository.Get<OverviewDrivingJourneyAssessment>();

            // The cast applies to the numerator, so the division is floating point: 250 miles
            // against a 1000-mile milestone gives 0.25 rather than an integer quotient.
            var milesProgress = (float) journeyAssessment.DrivingAssessment.Distance/ _myDriveConfig.MilestoneMiles;
            var daysProgress = (float) journeyAssessment.TotalDaysCompleted/_myDriveConfig.MilestoneDays;

            // The suffix is chosen from a whole number, so any fraction is dropped first: a
            // distance of 1.6 casts to 1 and gets no "s", while 0 or 2 gets "s".
            var milesPluralText = GetPluralText((int) journeyAssessment.DrivingAssessment.Distance);
            var daysPluralText = GetPluralText((int) journeyAssessment.TotalDaysCompleted);

            // Each timeline gets progress text with the current value and suffix, goal text with
            // the configured milestone, and the fraction computed above.
            var milesTimeline = new ElementTimelineViewModel(
                string.Format(MyDriveDashboardStrings.TopTimelineProgressTextFormat, journeyAssessment.DrivingAssessment.Distance, milesPluralText),
                string.Format(MyDriveDashboardStrings.TopTimelineGoalTextFormat, _myDriveConfig.MilestoneMiles), milesProgress);

            var daysTimeline = new ElementTimelineViewModel(
                 string.Format(MyDriveDashboardStrings.BottomTimelineProgressTextFormat, journeyAssessment.TotalDaysCompleted, daysPluralText),
                 string.Format(MyDriveDashboardStrings.BottomTimelineGoalTextFormat, _myDriveConfig.MilestoneDays), daysProgress);

            var motorDriverHeaderInfo = new MyDriveOverviewProgressDisplayData(
                    MyDriveDashboardStrings.ProgressTitleText,
                    mileageCutoffText,
                    milesTimeline, daysTimeline);

            // Any state other than Still_Eligible replaces the progress data with a two-argument
            // version that holds only the title and a completion message.
            if (journeyAssessment.CompletionState != CompletionState.Still_Eligible)
            {
                var completeText = string.Empty;
                // States not listed here leave the message empty.
                switch (journeyAssessment.CompletionState)
                {
                    case CompletionState.Completed:
                        completeText = MyDriveStrings.CompletionStateCompleted;
                        break;
                    case CompletionState.Cannot_Complete_Miles:
                        completeText = MyDriveStrings.CompletionStateCannotCompleteMiles;
                        break;
                    case CompletionState.Cannot_Complete_Time:
                        completeText = MyDriveStrings.CompletionStateCannotCompleteTime;
                        break;
                }
                motorDriverHeaderInfo = new MyDriveOverviewProgressDisplayData(
                    MyDriveDashboardStrings.ProgressTitleText,
                    completeText);
            }

            // Awaited after the header data is built, whatever the completion state.
            var elementContextualNotificationViewModel = await _myDrivePrerequisiteNotificationElementMapper.GetElement(listener);

            return new MyDriveOverviewHeaderDisplayData(motorDriverHeaderInfo, elementContextualNotificationViewModel);
        }

        private static string GetPluralText(int number)
        {
            // Only exactly 1 gets an empty suffix.
            return number == 1 ? string.Empty : "s";
        }

        #region Fields

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly ISynchronousBasicRepository<OverviewDrivingJourneyAssessment> _drivingAssessmentRepository;
        private readonly MyDriveConfiguration _myDriveConfig;
        private readonly IMyDrivePrerequisiteNotificationElementMapper _myDrivePrerequisiteNotificationElementMapper;

        #endregion
    }
}
