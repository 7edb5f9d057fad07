/*
 * Assembles DetailsViewModel instances from a MotorProduct. Each entry point first converts the
 * product to MotorDisplayData, then builds a header, call-to-action list, optional status section
 * and information section. The information section is delegated to _informationCreator with the
 * same display data. The policy path also adds to the status section: it wires the renew command,
 * adds a loyalty message and shows a pending vehicle-replacement notice based on the first insured
 * vehicle. The quote path keeps only the progress bar from the status creator and has no
 * call-to-action section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using SolsaVia.Core.Behaviors.Offers;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Converter;
using SolsaVia.Core.Models.DisplayData.Products;
using Bellalin.Mobile.Presentation.Popup;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Header;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Date;
using System.Globalization;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    /// <summary>
    /// Builds the detail screens for a motor policy, a single vehicle on it and a motor quote. The
    /// Bellalin Plus variant takes a separate path throughout, with a fixed header and no status
    /// section.
    /// </summary>
    public class MotorDetailsViewModelCreator : BaseDetailsViewModelCreator, IMotorDetailsViewModelCreator
    {
        /// <summary>
        /// The same image name is used for the header on every path.
        /// </summary>
        private const string MotorImageName = "icon_card_motor";

        private readonly IPolicyValidityStateCalculator _policyStateCalculator;
        private readonly IProductDisplayDataConverter<MotorProduct, MotorDisplayData> _displayDataConverter;
        private readonly IProductDetailsStatusViewModelCreator<StatableInsuranceProduct> _statusCreator;
        private readonly IMotorDetailsInformationViewModelCreator _informationCreator;
        private readonly ILoyaltyBehavior _loyaltyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;

        public MotorDetailsViewModelCreator(IProductDetailsHeaderViewModelCreator headerViewModelCreator,
            IPolicyValidityStateCalculator policyStateCalculator,
            IProductDisplayDataConverter<MotorProduct, MotorDisplayData> displayDataConverter,
            IProductDetailsStatusViewModelCreator<StatableInsuranceProduct> statusCreator,
            IMotorDetailsInformationViewModelCreator informationCreator,
            ILoyaltyBehavior loyaltyBehavior,
            IAnalyticsTracker analyticsTracker,
            IReplaceVehicleBehavior replaceVehicleBehavior)
            : base(headerViewModelCreator)
        {
            _policyStateCalculator = policyStateCalculator;
            _displayDataConverter = displayDataConverter;
            _statusCreator = statusCreator;
            _informationCreator = informationCreator;
            _loyaltyBehavior = loyaltyBehavior;
            _analyticsTracker = analyticsTracker;
            _replaceVehicleBehavior = replaceVehicleBehavior;
        }

        public DetailsViewModel Create(MotorProduct product,
            IList<BaseDetailsCallToActionItemViewModel> callToActions,
            ISimplePopupPresenter simplePopupPresenter,
            IList<DetailsInformationSectionViewModel> clickableItems,
            IAsyncCommand statusCommand)
        {
            // Only product and callToActions are checked. clickableItems and statusCommand may be
            // null; a null statusCommand is simply assigned to the renewal call to action.
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(callToActions, nameof(callToActions));

            // The display data is computed once and shared by the status and information sections,
            // so both see the same ProductDataState.
            var displayData = _displayDataConverter.GetDetailsDisplayData(product);

            var title = product.IsBellalinPlusVariant()
                ? ProductStrings.BellalinPlusMotorCover
                : ProductStrings.MotorInsurance;

            var headerViewModel = CreateMotorProductHeaderViewModel(title, product);

            // The status argument may be null for an API error or for Bellalin Plus.
            return new DetailsViewModel(headerViewModel,
                                        CreateCallToActionViewModel(callToActions),
                                        GetStatusViewModel(product, displayData, statusCommand),
                                        _informationCreator.Create(product, displayData, clickableItems, simplePopupPresenter));
        }

        public DetailsViewModel CreateVehicle(MotorProduct product,
            string registrationNumber,
            IList<BaseDetailsCallToActionItemViewModel> callToActions)
        {
            Throw.IfNull(product, nameof(product));
            // The registration must be non-empty because it selects the vehicle in the information
            // section.
            Throw.IfNullOrEmpty(registrationNumber, nameof(registrationNumber));
            Throw.IfNull(callToActions, nameof(callToActions));

            var displayData = _displayDataConverter.GetDetailsDisplayData(product);
            var headerViewModel = CreateMotorProductHeaderViewModel(ViewTitleStrings.MotorVehicleDetailsTitle, product);

            // A single-vehicle screen has a header and call to action but never a status section.
            return new DetailsViewModel(headerViewModel,
                CreateCallToActionViewModel(callToActions),
                statusViewModel: null,
                informationViewModel: _informationCreator.CreateVehicle(product, registrationNumber, displayData));
        }

        public DetailsViewModel CreateQuote(MotorProduct product,
            IAsyncCommand contactCommand)
        {
            // contactCommand is not checked and goes straight to the quote information section.
            Throw.IfNull(product, nameof(product));

            var displayData = _displayDataConverter.GetDetailsDisplayData(product);

            var headerViewModel = new DetailsHeaderViewModel
            {
                Title = ViewTitleStrings.MotorProductDetailsTitle,
                ImageName = MotorImageName
            };

            // Only the progress bar is taken from the status creator. Its call to action and
            // messages are left out of the quote screen.
            var statusViewModel = new DetailsStatusViewModel
            {
                ProgressViewModel = _statusCreator.Create(product).ProgressViewModel
            };
            // The quote and the policy status both get the Duration progress title.
            AddProgressTitle(statusViewModel, ProductDetailStrings.Duration);

            var informationModel = _informationCreator.CreateQuote(product, displayData, contactCommand);

            return new DetailsViewModel(headerViewModel, callToActionViewModel: null, statusViewModel: statusViewModel, informationViewModel: informationModel);
        }

        /// <summary>
        /// The header status is calculated from policy validity only for standard motor policies.
        /// Bellalin Plus always shows a normal "Active" status whatever the policy state.
        /// </summary>
        private DetailsHeaderViewModel CreateMotorProductHeaderViewModel(string title, MotorProduct product)
        {
            DetailsHeaderViewModel headerViewModel;

            // Standard policies derive their header status from the validity-state calculator
            // through the base CreateHeaderViewModel.
            if (!product.IsBellalinPlusVariant())
            {
                headerViewModel = CreateHeaderViewModel(title, MotorImageName,
            _policyStateCalculator.GetState(product));
            }
            else
            {
                // This literal image name, with Normal severity and Active text, is fixed for
                // every Bellalin Plus product.
                headerViewModel = new DetailsHeaderViewModel
                {
                    Title = title,
                    ImageName = MotorImageName,
                    StatusImage = "details_header_status_normal",
                    StatusText = ProductDetailStrings.Active,
                    StatusSeverity = StatusSeverity.Normal
                };
            }

            return headerViewModel;
        }

        /// <summary>
        /// Returns null when the display data reports an API error, and also for Bellalin Plus. In
        /// both cases the screen is built without a status section.
        /// </summary>
        private DetailsStatusViewModel GetStatusViewModel(MotorProduct product,
            MotorDisplayData displayData,
            IAsyncCommand statusCommand)
        {
            DetailsStatusViewModel statusViewModel = null;
            // On an API error, analytics state is reported and the status section stays null,
            // whatever the variant.
            if (displayData.State == ProductDataState.ApiError)
            {
                _analyticsTracker.ReportAppState(MotorDetailTags.MotorDetailApiErrorTag);
                _analyticsTracker.ReportAppState(product.IsBellalinPlusVariant() ? MotorDetailTags.MotorDetailBellalinPlusApiErrorTag : MotorDetailTags.MotorDetailApiErrorTag);
            }
            else if (!product.IsBellalinPlusVariant())
            {
                statusViewModel = _statusCreator.Create(product);
                AddProgressTitle(statusViewModel, ProductDetailStrings.Duration);

                // Without renewal data the call to action is removed, so the check below skips
                // wiring the command.
                if (product.Renewal == null)
                {
                    statusViewModel.CallToActionViewModel = null;
                }

                // The command attached here is the renew command built by MotorDetailViewModel.
                if (statusViewModel.CallToActionViewModel != null)
                {
                    statusViewModel.CallToActionViewModel.CallToActionCommand = statusCommand;
                }

                // The loyalty message only fills an empty low-priority slot. A message already set
                // by the status creator is kept.
                if (statusViewModel.LowPriorityMessage == null && _loyaltyBehavior.IsActiveLoyaltyRewardMember())
                {
                    statusViewModel.LowPriorityMessage = new StatusMessage
                    {
                        Message = ProductDetailStrings.LoyaltyExcessDiscountMessage,
                        MessageEmphasizedSubstring = ProductDetailStrings.LoyaltyExcessDiscountMessageEmphasizedSubstring
                    };
                }

                // Only the first insured vehicle is checked. The registration is null when the
                // list is empty.
                var registration = product.InsuredVehicles.FirstOrDefault()?.Registration;
                if (_replaceVehicleBehavior.HasPendingVehicleReplacement(registration))
                {
                    // If the replacement date does not parse, GetFormattedDate returns an empty
                    // string and the message is formatted with it.
                    var formattedDate = GetFormattedDate(_replaceVehicleBehavior.GetVehicleReplacementDate(registration));
                    var state = _replaceVehicleBehavior.GetPendingVehicleReplacementState(registration);
                    // Upcoming shows a dated message, and AwaitingChangeTransaction a fixed one.
                    // Any other state leaves the high-priority message as the status creator set
                    // it.
                    if (state == VehicleReplacementState.Upcoming)
                    {
                        statusViewModel.HighPriorityMessage = new StatusMessage
                        {
                            Title = ProductDetailStrings.PolicyUpdated,
                            Message = string.Format(ProductDetailStrings.PolicyUpdatedMessageFormat, formattedDate)
                        };
                    }
                    else if (state == VehicleReplacementState.AwaitingChangeTransaction)
                    {
                        statusViewModel.HighPriorityMessage = new StatusMessage
                        {
                            Title = ProductDetailStrings.PolicyUpdated,
                            Message = ReplaceVehicleStrings.CoveredTodayUntilYouTakeOwnershipOfNewCar
                        };
                    }
                }
            }
            return statusViewModel;
        }

        private string GetFormattedDate(string date)
        {
            var formattedDate = string.Empty;
            // The input must match the short-date format exactly under invariant culture. Null or
            // any other text leaves the result as string.Empty.
            if (DateTime.TryParseExact(date, DateTimeValueConverterStrings.ShortDateFormatString,
                                       CultureInfo.InvariantCulture,
                                       DateTimeStyles.AdjustToUniversal,
                                       out var dateTime))
            {
                // A parsed date is written back out with the same format string, using the current
                // culture.
                formattedDate = dateTime.ToString(DateTimeValueConverterStrings.ShortDateFormatString);
            }
            return formattedDate;
        }
    }
}
