/*
 * Builds the header display data for a Bellalin Online motor product: its name, policy number,
 * first vehicle registration, a formatted premium line and a Yes/No auto-renewal value. Two
 * optional parts are added only when the product's dates allow them. One is a centred timeline
 * from the start date to the day before renewal. The other is a warning notification with a
 * renewal link, shown while the product is in renewal. Tapping the link runs a command from the
 * injected renew command creator for the secure policy number. The same analytics tag goes to both
 * the async command wrapper and the created command.
 */
using System;
using SolsaVia.Core.Commands;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Products.Insurance;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using System.Linq;
using Bellalin.Mobile.Models.Products;

namespace SolsaVia.Core.Mappers
{
    public class BellalinOnlineHeaderDisplayDataMapper : IBellalinOnlineHeaderDisplayDataMapper
    {
        private readonly ITimelineElementMapper _timelineElementMapper;
        private readonly IRenewCommandCreator _bellalinOnlineRenewCommandCreator;

        public BellalinOnlineHeaderDisplayDataMapper(ITimelineElementMapper timelineElementMapper,
            IRenewCommandCreator bellalinOnlineRenewCommandCreator)
        {
            _timelineElementMapper = timelineElementMapper;
            _bellalinOnlineRenewCommandCreator = bellalinOnlineRenewCommandCreator;
        }

        public BellalinOnlineMotorHeaderDisplayData GetDisplayData(Product bellalinOnlineMotorProduct)
        {
            // Throws unless the product is a BellalinOnlineMotorProduct; otherwise it returns the
            // cast value.
            Throw.IfNotExpectedClassType(bellalinOnlineMotorProduct,
                nameof(bellalinOnlineMotorProduct),
                typeof(BellalinOnlineMotorProduct),
                out BellalinOnlineMotorProduct bellalinOnlineMotorProductExtracted);

            // The renewal notification below receives this fixed false value as its fourth
            // argument.
            const bool iconIsEditable = false;

            // A product with no vehicles gets an empty registration rather than null, and only the
            // first vehicle's registration is shown when there are several. The premium string is
            // empty for any frequency other than monthly or yearly.
            var result = new BellalinOnlineMotorHeaderDisplayData(bellalinOnlineMotorProductExtracted.DisplayName,
                bellalinOnlineMotorProductExtracted.PolicyNumber,
                bellalinOnlineMotorProductExtracted.Vehicles.FirstOrDefault()?.Registration ?? string.Empty,
                GetTotalAnnualPremiumString(bellalinOnlineMotorProductExtracted.TotalAnnualPremium,
                    bellalinOnlineMotorProductExtracted.PaymentFrequency),
                bellalinOnlineMotorProductExtracted.AutomaticRenewal
                    ? CommonStrings.Yes
                    : CommonStrings.No);

            // The timeline needs both dates; if either is missing, TimelineView is left unset. Its
            // end is one day before renewal, so a renewal on the 10th ends the timeline on the
            // 9th. The element mapper supplies the labels and progress, and the centred style is
            // applied here.
            if (bellalinOnlineMotorProductExtracted.StartDate.HasValue
                && bellalinOnlineMotorProductExtracted.RenewalDate.HasValue)
            {
                var timelineElement = _timelineElementMapper.GetTimelineElement(
                    bellalinOnlineMotorProductExtracted.StartDate.Value,
                    bellalinOnlineMotorProductExtracted.RenewalDate.Value.AddDays(-1));
                result.TimelineView = new ElementTimelineViewModel(timelineElement.StartLabel,
                    timelineElement.EndLabel,
                    timelineElement.Progress,
                    TimelineStyle.Centered);
            }

            // The warning is added only while the product is in renewal and has a renewal date;
            // otherwise RenewalNotificationViewModel stays unset.
            if (bellalinOnlineMotorProductExtracted.IsInRenewal
                && bellalinOnlineMotorProductExtracted.RenewalDate.HasValue)
            {
                result.RenewalNotificationViewModel = new ElementContextualNotificationViewModel(ContextualStatus.Warning,
                    GetRenewalText(bellalinOnlineMotorProductExtracted.AutomaticRenewal,
                        bellalinOnlineMotorProductExtracted.RenewalDate),
                    GetRenewalCommand(bellalinOnlineMotorProductExtracted.SecurePolicyNumber),
                    iconIsEditable,
                    withIcon:true,
                    withLink:true);
            }

            return result;
        }

        /// <summary>
        /// Formats the amount into a value string first, then wraps it in a format chosen by
        /// frequency. "Monthly" and "Monthly without deposit" (in any case) both use the monthly
        /// format, and "Yearly" uses the annual one. Any other value, including null, falls through
        /// and returns an empty string.
        /// </summary>
        private static string GetTotalAnnualPremiumString(decimal totalAnnualPremiumValue, string paymentFrequency)
        {
            var ignoreCaseComparer = StringComparer.CurrentCultureIgnoreCase;
            var totalAnnualPremium = string.Empty;
            var frequencyMapper = new FrequencyNameMapper();
            var totalAnnualPremiumValueString = string.Format(BellalinOnlineMotorDetailStrings.TotalAnnualPremiumValue,
                totalAnnualPremiumValue);

            if (string.Equals(paymentFrequency, "Monthly without deposit", StringComparison.CurrentCultureIgnoreCase)
                || string.Equals(paymentFrequency, "Monthly", StringComparison.CurrentCultureIgnoreCase))
            {
                totalAnnualPremium = string.Format(
                    BellalinOnlineMotorDetailStrings.TotalAnnualPremiumMonthlyFormat, totalAnnualPremiumValueString,
                    frequencyMapper.GetFrequencyName(Frequency.Monthly));
            }
            else if (ignoreCaseComparer.Compare(paymentFrequency, "Yearly") == 0)
            {
                // The yearly branch uses its own format string, but it receives the same value
                // string as the monthly one along with the mapped yearly frequency name.
                totalAnnualPremium = string.Format(BellalinOnlineMotorDetailStrings.TotalAnnualPremiumFormat, totalAnnualPremiumValueString,
                    frequencyMapper.GetFrequencyName(Frequency.Yearly));
            }

            return totalAnnualPremium;
        }

        /// <summary>
        /// Auto-renewing products get a fixed message; the others get an expiry message built from
        /// the renewal date.
        /// </summary>
        private string GetRenewalText(
            bool isAutoRenew,
            DateTime? renewalDate)
        {
            return isAutoRenew ? BellalinOnlineMotorDetailStrings.AutoRenewalDetailNotification : GetExpiryText(renewalDate);
        }

        /// <summary>
        /// Pairs the button text with a command. The lambda captures securePolicyNumber, so every
        /// tap uses the number given when the notification was built.
        /// </summary>
        private Tuple<string, IAsyncCommand> GetRenewalCommand(string securePolicyNumber)
        {
            return new Tuple<string, IAsyncCommand>(
                BellalinOnlineMotorDetailStrings.AutoRenewalDetailNotificationButtonText,
                new NonMvvmCrossAsyncCommand(
                    async () => await OnRenewalTapped(securePolicyNumber),
                    analyticsTag: StringResources.Analytics.Products.BellalinOnlineTags.MotorDetailViewRenewalTappedTag)
                );
        }

        /// <summary>
        /// Creates a new view-renew command on each tap and awaits its execution.
        /// </summary>
        private async System.Threading.Tasks.Task OnRenewalTapped(string securePolicyNumber)
        {
            await _bellalinOnlineRenewCommandCreator.CreateViewRenewCommand(
                StringResources.Analytics.Products.BellalinOnlineTags.MotorDetailViewRenewalTappedTag,
                securePolicyNumber).ExecuteAsync();
        }

        /// <summary>
        /// Shows the last day of cover, which is the renewal date minus one day, in the short date
        /// format. A null date puts an empty value into the message, because string.Format renders
        /// null arguments as empty.
        /// </summary>
        private string GetExpiryText(DateTime? renewalDate)
        {
            var renewalDateOneDayEarlier = renewalDate?.AddDays(-1);
            return string.Format(BellalinOnlineMotorDetailStrings.AutoRenewalDetailExpiresSoonNotificationFormat,
                renewalDateOneDayEarlier?.ToString(DateTimeValueConverterStrings.ShortDateFormatString));
        }
    }
}
