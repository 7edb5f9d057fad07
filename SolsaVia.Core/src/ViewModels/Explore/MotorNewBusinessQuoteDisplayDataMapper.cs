/*
 * Builds the ordered list of display rows for a saved motor quote. GetDisplayData checks its
 * arguments and gets the quote typed as MotorNewBusinessQuote. It then asks the injected command
 * creator for the purchase command and builds the fixed rows around it. Last, it appends the
 * vehicle rows to that same list. The fixed rows are a summary header that carries the command,
 * then a details section with reference, start date, policy holder and address. The rows appear on
 * screen in the order they are added.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Explore
{
    public class MotorNewBusinessQuoteDisplayDataMapper : INewBusinessQuoteDisplayDataMapper
    {
        /// <summary>
        /// Supplies the command bound to the header's review-and-purchase action; it is fetched
        /// once for each GetDisplayData call.
        /// </summary>
        private readonly IMotorNewBusinessQuoteCommandCreator _motorNewBusinessQuoteCommandCreator;

        public MotorNewBusinessQuoteDisplayDataMapper(IMotorNewBusinessQuoteCommandCreator motorNewBusinessQuoteCommandCreator)
        {
            _motorNewBusinessQuoteCommandCreator = motorNewBusinessQuoteCommandCreator;
        }

        public IList<BaseDisplayData> GetDisplayData(NewBusinessQuote quote, PrincipalPolicyHolder principalPolicyHolder)
        {
            Throw.IfNull(quote, nameof(quote));
            Throw.IfNull(principalPolicyHolder, nameof(principalPolicyHolder));
            // The last guard hands back the quote typed as MotorNewBusinessQuote through its out
            // parameter, and every later step uses that typed value.
            Throw.IfNotExpectedClassType<MotorNewBusinessQuote>(quote, nameof(quote), typeof(MotorNewBusinessQuote), out MotorNewBusinessQuote motorQuote);

            var command = _motorNewBusinessQuoteCommandCreator.GetPurchaseOnwardJourneyCommand(motorQuote);
            var displayDataItems = PopulateDisplayDataElements(motorQuote, principalPolicyHolder, command);
            // Vehicle rows are appended after the fixed rows, so they always follow the details
            // section's closing divider.
            PopulateVehicleDetails(motorQuote, displayDataItems);

            return displayDataItems;
        }

        /// <summary>
        /// Returns a fresh List so PopulateVehicleDetails can append to it; a read-only collection
        /// here would make those Add calls fail.
        /// </summary>
        private IList<BaseDisplayData> PopulateDisplayDataElements(MotorNewBusinessQuote motorQuote, PrincipalPolicyHolder principalPolicyHolder, IAsyncCommand command)
        {
            // The premium is formatted as currency with two decimals, and the purchase button
            // pairs its label with the command passed in.
            var baseDisplayData = new List<BaseDisplayData>
            {
                new NewBusinessQuoteSummaryHeaderDisplayData(
                    ProductIconImageNames.ImageNameMotor,
                    NewBusinessQuotesStrings.MotorInsuranceQuote,
                    NewBusinessQuotesStrings.AnnualPremiumFrequency,
                    motorQuote.AnnualPremium.Value.ToCurrencyString(2),
                    new System.Tuple<string, IAsyncCommand>(NewBusinessQuotesStrings.SavedQuoteReviewAndPurchase, command)),
                new ListSectionHeaderDisplayData(NewBusinessQuotesStrings.SavedQuoteDetailsSummaryTitle),
                new DividerDisplayData(true),
                new NewBusinessQuoteTitleValueDisplayData(
                    NewBusinessQuotesStrings.SavedQuoteReference,
                    motorQuote.QuoteReference),
                new NewBusinessQuoteTitleValueDisplayData(
                    NewBusinessQuotesStrings.SavedQuotePolicyStartDate,
                    motorQuote.PolicyStartDate),
                new NewBusinessQuoteTitleValueDisplayData(
                    NewBusinessQuotesStrings.SavedQuotePrinciplePolicyHolder,
                    principalPolicyHolder.FullName),
                new NewBusinessQuoteTitleValueDisplayData(
                    NewBusinessQuotesStrings.SavedQuoteAddress,
                    principalPolicyHolder.Address.AddressLine1 + "\n" + principalPolicyHolder.Address.Postcode),
                new DividerDisplayData()
            };

            return baseDisplayData;
        }

        /// <summary>
        /// Adds nothing when the IsNotNullOrEmpty check on Vehicles fails, so such a quote shows
        /// only the fixed rows.
        /// </summary>
        private void PopulateVehicleDetails(MotorNewBusinessQuote motorQuote, IList<BaseDisplayData> displayData)
        {
            if (motorQuote.Vehicles.IsNotNullOrEmpty())
            {
                string vehicleNames;

                // When TrySingle succeeds, the sole vehicle's model and registration fill the
                // single-vehicle format.
                if (motorQuote.Vehicles.TrySingle(out var vehicle))
                {
                    vehicleNames = string.Format(ProductDisplayDataStrings.ValueFormatSingleVehicle, vehicle.Model, vehicle.RegistrationNumber);
                }
                else
                {
                    // Several vehicles: only the first is named, and it also supplies the cover
                    // type and use rows below.
                    vehicle = motorQuote.Vehicles.First();
                    // Two vehicles use the one-additional format; any other count passes Count - 1
                    // as the extra figure, so four vehicles pass 3.
                    vehicleNames = motorQuote.Vehicles.Count == 2
                        ? string.Format(ProductDisplayDataStrings.ValueFormatAdditionalVehicle, vehicle.Model, vehicle.RegistrationNumber)
                        : string.Format(ProductDisplayDataStrings.ValueFormatAdditionalVehicles, vehicle.Model, vehicle.RegistrationNumber, motorQuote.Vehicles.Count - 1);
                }

                displayData.Add(new NewBusinessQuoteTitleValueDisplayData(NewBusinessQuotesStrings.SavedQuoteVehicles, vehicleNames));
                // Cover type and use come from one vehicle only, the one named in the summary row.
                displayData.Add(new NewBusinessQuoteTitleValueDisplayData(NewBusinessQuotesStrings.SavedQuoteCoverType, vehicle.CoverTypeDescription));
                displayData.Add(new NewBusinessQuoteTitleValueDisplayData(NewBusinessQuotesStrings.SavedQuoteVehicleUse, vehicle.VehicleUse));
                displayData.Add(new DividerDisplayData(true));
            }
        }
    }
}
