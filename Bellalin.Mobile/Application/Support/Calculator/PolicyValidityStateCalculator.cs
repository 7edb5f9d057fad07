using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Application.Support.Calculator
{
    /// <summary>
    /// Works out where a policy stands: an outstanding query reported by the insurer (StateCode)
    /// wins; otherwise the renewal or expiry date decides, measured in whole days from today.
    /// </summary>
    public class PolicyValidityStateCalculator : IPolicyValidityStateCalculator
    {
        public const int RenewalNoticeDays = 90;
        public const int OneMonthDays = 30;
        public const int TenDays = 10;
        public const int ExpiryNoticeDays = 30;
        public const int RenewalWindowAfterExpiryDays = 30;

        public static readonly ISet<PolicyValidityState> OutstandingQueryStates = new HashSet<PolicyValidityState>
        {
            PolicyValidityState.ErrorInStart,
            PolicyValidityState.PendingANewQuote,
            PolicyValidityState.QuoteNotStarted,
            PolicyValidityState.RequiredQuoteCompleted,
            PolicyValidityState.RequiredQuoteReferred
        };

        private readonly IDateTimeProvider _dateTimeProvider;

        public PolicyValidityStateCalculator(IDateTimeProvider dateTimeProvider)
        {
            _dateTimeProvider = dateTimeProvider;
        }

        public PolicyValidityState GetState(InsuranceProduct product)
        {
            if (product == null)
                throw new ArgumentNullException(nameof(product));

            var stateCode = (product as StatableInsuranceProduct)?.StateCode;
            if (!string.IsNullOrWhiteSpace(stateCode)
                && Enum.TryParse(stateCode.Trim(), true, out PolicyValidityState reported)
                && OutstandingQueryStates.Contains(reported))
            {
                return reported;
            }

            var renewable = product as RenewableInsuranceProduct;
            var endDate = renewable?.Renewal?.RenewalDate ?? renewable?.RenewalDate ?? product.LastDateOfCover;
            if (endDate == null)
                return PolicyValidityState.Active;

            var daysLeft = (endDate.Value.Date - _dateTimeProvider.CurrentDateLocal().Date).Days;

            if (daysLeft < 0)
            {
                // After the end date a renewable policy can still be renewed for a while.
                return renewable != null && -daysLeft <= RenewalWindowAfterExpiryDays
                    ? PolicyValidityState.ExpiredWithinRenewalWindow
                    : PolicyValidityState.Active;
            }

            if (WillNotRenew(renewable))
            {
                if (daysLeft == 0)
                    return PolicyValidityState.ExpiringToday;
                return daysLeft <= ExpiryNoticeDays ? PolicyValidityState.ExpiringSoon : PolicyValidityState.Active;
            }

            if (renewable.Renewal == null)
            {
                // Due for renewal, but the insurer has not offered the renewal terms yet.
                return daysLeft <= OneMonthDays ? PolicyValidityState.RenewableSoon : PolicyValidityState.Active;
            }

            if (daysLeft == 0)
                return PolicyValidityState.RenewableToday;
            if (daysLeft <= TenDays)
                return PolicyValidityState.RenewableWithinTenDays;
            if (daysLeft <= OneMonthDays)
                return PolicyValidityState.RenewableWithinOneMonth;
            if (daysLeft <= RenewalNoticeDays)
                return PolicyValidityState.RenewableWithinThreeMonths;

            // Terms are offered early: the customer can renew now.
            return PolicyValidityState.RenewableNow;
        }

        // A policy that is not renewable, or whose holder opted out of automatic renewal with no
        // renewal offered, simply ends.
        private static bool WillNotRenew(RenewableInsuranceProduct renewable) =>
            renewable == null || (renewable.AutoRenewalOptIn == false && renewable.Renewal == null);
    }
}
