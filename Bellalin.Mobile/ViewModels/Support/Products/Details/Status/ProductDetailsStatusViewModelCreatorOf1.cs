/*
 * Create first works out the policy's end date, then builds the progress panel from the start and
 * end dates. It then asks the validity calculator for the policy's state and adds a message, and
 * for some states the renew action. That one end date feeds the end label, the progress and every
 * message. Progress is counted in whole days up to the date provider's current local date.
 */
using System;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;

namespace Bellalin.Mobile.ViewModels.Support.Products.Details.Status
{
    /// <summary>
    /// The status panel of a policy: the policy term as a progress bar from its start to its end
    /// (the renewal date where one is set), a message when the policy is ending or its renewal is
    /// due, and a renew action while it can be renewed. The caller titles the bar and wires the
    /// action's command.
    /// </summary>
    public class ProductDetailsStatusViewModelCreator<TProduct> : IProductDetailsStatusViewModelCreator<TProduct>
        where TProduct : InsuranceProduct
    {
        /// <summary>
        /// Decides which state the policy is in; this class only maps each state to its content.
        /// </summary>
        private readonly IPolicyValidityStateCalculator _policyValidityStateCalculator;
        private readonly IDateTimeProvider _dateTimeProvider;

        public ProductDetailsStatusViewModelCreator(IPolicyValidityStateCalculator policyValidityStateCalculator, IDateTimeProvider dateTimeProvider)
        {
            _policyValidityStateCalculator = policyValidityStateCalculator;
            _dateTimeProvider = dateTimeProvider;
        }

        public DetailsStatusViewModel Create(TProduct product)
        {
            var renewable = product as RenewableInsuranceProduct;
            // The first date set wins: a pending renewal's date, then the product's own
            // RenewalDate, then LastDateOfCover. For example, a renewable policy with no Renewal
            // but a RenewalDate ends on that RenewalDate, and a product that is not a
            // RenewableInsuranceProduct always ends on LastDateOfCover.
            var endDate = renewable?.Renewal?.RenewalDate ?? renewable?.RenewalDate ?? product.LastDateOfCover;
            var viewModel = new DetailsStatusViewModel
            {
                ProgressViewModel = new DetailsStatusProgressViewModel
                {
                    StartLabel = product.StartDate.HasValue ? string.Format(ProductDetailsStatusStrings.StartDateFormat, product.StartDate.Value) : null,
                    EndLabel = endDate.HasValue ? string.Format(ProductDetailsStatusStrings.EndDateFormat, endDate.Value) : null,
                    Progress = GetProgress(product.StartDate, endDate)
                }
            };

            // States not listed here leave both messages and the action unset. Only
            // ExpiredWithinRenewalWindow and the Renewable states other than RenewableSoon get the
            // renew action.
            switch (_policyValidityStateCalculator.GetState(product))
            {
                case PolicyValidityState.ExpiringSoon:
                case PolicyValidityState.ExpiringToday:
                    // Expiring soon and expiring today share one high priority text and get no
                    // action.
                    viewModel.HighPriorityMessage = Message(ProductDetailsStatusStrings.ExpiresTitle, ProductDetailsStatusStrings.ExpiresMessageFormat, endDate);
                    break;
                case PolicyValidityState.ExpiredWithinRenewalWindow:
                    viewModel.HighPriorityMessage = Message(ProductDetailsStatusStrings.ExpiresTitle, ProductDetailsStatusStrings.ExpiredMessageFormat, endDate);
                    viewModel.CallToActionViewModel = RenewAction();
                    break;
                case PolicyValidityState.RenewableSoon:
                    // RenewableSoon gets only a low priority message, with no renew action.
                    viewModel.LowPriorityMessage = Message(ProductDetailsStatusStrings.RenewalTitle, ProductDetailsStatusStrings.RenewalSoonMessageFormat, endDate);
                    break;
                case PolicyValidityState.RenewableNow:
                case PolicyValidityState.RenewableToday:
                case PolicyValidityState.RenewableWithinOneMonth:
                case PolicyValidityState.RenewableWithinTenDays:
                case PolicyValidityState.RenewableWithinThreeMonths:
                    viewModel.HighPriorityMessage = Message(ProductDetailsStatusStrings.RenewalTitle, ProductDetailsStatusStrings.RenewalMessageFormat, endDate);
                    viewModel.CallToActionViewModel = RenewAction();
                    break;
            }

            return viewModel;
        }

        private float GetProgress(DateTime? start, DateTime? end)
        {
            // Returns zero when either date is missing or the end is not after the start, which
            // also keeps the division below from dividing by zero.
            if (!start.HasValue || !end.HasValue || end.Value <= start.Value)
                return 0f;
            // Times are dropped and whole days compared: a start of 1 January, an end of 11
            // January and a current date of 4 January give 3 / 10 = 0.3.
            var elapsed = (_dateTimeProvider.CurrentDateLocal().Date - start.Value.Date).TotalDays / (end.Value.Date - start.Value.Date).TotalDays;
            // Clamps the result to between 0 and 1, so a date before the start shows 0 and one
            // after the end shows 1.
            return (float)Math.Max(0d, Math.Min(1d, elapsed));
        }

        /// <summary>
        /// When the date is null, string.Format fills its placeholder with empty text.
        /// </summary>
        private static StatusMessage Message(string title, string format, DateTime? date) =>
            new StatusMessage { Title = title, Message = string.Format(format, date) };

        /// <summary>
        /// Builds a new instance on each call, so two panels never share one action.
        /// </summary>
        private static DetailsStatusCallToActionViewModel RenewAction() =>
            new DetailsStatusCallToActionViewModel { Title = ProductDetailsStatusStrings.Renew, CallToActionStyleType = CallToActionStyleType.Primary };
    }
}
