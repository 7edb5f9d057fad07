/*
 * Exposes a replacement-vehicle quote as display strings for the summary section. Every property
 * reads the quote passed to the constructor on each access, so nothing is cached, and the quote
 * must be non-null when any property is read.
 */
using System;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Repositories.Models;
using SolsaVia.Core.StringResources;
using DateTimeValueConverter = Bellalin.Mobile.Application.Support.Date.DateTimeValueConverter;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class QuoteSummaryViewModel : BaseSolsaViaViewModel
    {
        private readonly ReplaceVehicleQuote _quote;

        /// <summary>
        /// Joins policy number and sequence with a slash, for example policy P100 and sequence 3
        /// give "P100/3".
        /// </summary>
        public string QuoteReference => $"{_quote.PolicyNumber}/{_quote.QuoteSequenceNumber}";
        /// <summary>
        /// A null installment shows as an empty string rather than null.
        /// </summary>
        public string CurrentInstallment => _quote.CurrentInstallment ?? string.Empty;
        public string NewInstallment => _quote.NewInstallment ?? string.Empty;
        public string CurrentRegistration => _quote.CurrentRegistrationNumber;
        public string NewRegistration => _quote.QuotedVehicle.Registration;
        /// <summary>
        /// Shows the size of the change without its sign, so -12.50 is formatted from 12.50; the
        /// direction comes from ChangeInPremiumMessage.
        /// </summary>
        public string ChangeInPremium => Math.Abs(_quote.ChangeInPremium).ToCurrencyString();
        public string CurrentPremiumMessage => string.Format(ReplaceVehicleStrings.YearlyFormat, _quote.CurrentPremium);
        public string NewPremiumMessage => string.Format(ReplaceVehicleStrings.YearlyFormat, _quote.NewPremium);
        /// <summary>
        /// Zero counts as an increase, since Math.Sign of 0 is 0 and passes the &gt;= 0 test.
        /// </summary>
        public string ChangeInPremiumMessage => Math.Sign(_quote.ChangeInPremium) >= 0 ? ReplaceVehicleStrings.ChangeInPremiumIncrease : ReplaceVehicleStrings.ChangeInPremiumDecrease;

        public string ReplacementDate
        {
            get
            {
                var stringDate = _quote.DateOfChange;
                // The parse result flag is discarded, so the out value is formatted whether or not
                // the string matched the short date format.
                DateTimeValueConverter.TryConvertToDate(stringDate, DateTimeValueConverterStrings.ShortDateFormatString, out DateTime dateOfChangeParsed);
                return DateTimeValueConverter.GetProductFormattedDate(dateOfChangeParsed);
            }
        }

        public QuoteSummaryViewModel(IAnalyticsTracker analyticsTracker, ReplaceVehicleQuote quote)
            : base(analyticsTracker)
        {
            _quote = quote;
        }
    }
}
