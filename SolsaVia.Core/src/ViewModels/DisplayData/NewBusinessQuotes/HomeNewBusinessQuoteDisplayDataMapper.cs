/*
 * Turns a saved home insurance quote and its principal policyholder into an ordered list of
 * display rows for a quote summary screen. GetDisplayData checks both inputs, narrows the general
 * quote to the home subtype and asks the injected command creator for the purchase command.
 * PopulateDisplayDataElements then builds the rows in a fixed order: a header with the annual
 * premium and the review-and-purchase action, a section title, the quote and policyholder details,
 * and then the cover type and excess amounts, with dividers between groups. The cover type row
 * comes from GetHomeQuoteCoverTypeValue, which reads cover codes held on the quote.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.Application.Support.Extensions;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.DisplayData.NewBusinessQuotes
{
    public class HomeNewBusinessQuoteDisplayDataMapper : INewBusinessQuoteDisplayDataMapper
    {
        /// <summary>
        /// These codes are compared for exact string equality against the entries of the quote's
        /// BuildingContents list.
        /// </summary>
        private const string BuildingsCoverType = "BULD";
        private const string ContentsCoverType = "CONT";
        private readonly IHomeNewBusinessQuoteCommandCreator _homeNewBusinessQuoteCommandCreator;

        public HomeNewBusinessQuoteDisplayDataMapper(IHomeNewBusinessQuoteCommandCreator homeNewBusinessQuoteCommandCreator)
        {
            _homeNewBusinessQuoteCommandCreator = homeNewBusinessQuoteCommandCreator;
        }

        public IList<BaseDisplayData> GetDisplayData(NewBusinessQuote quote, PrincipalPolicyHolder principalPolicyHolder)
        {
            Throw.IfNull(quote, nameof(quote));
            Throw.IfNull(principalPolicyHolder, nameof(principalPolicyHolder));
            // The narrowed home quote comes back through the out variable, so the rest of the
            // mapping can read home-only members such as the excesses and BuildingContents.
            Throw.IfNotExpectedClassType(quote, nameof(quote), typeof(HomeNewBusinessQuote), out HomeNewBusinessQuote homeNewBusinessQuote);

            // The command is created once here and passed down, so the header's purchase button
            // acts on this same quote.
            var onwardJourneyCommand = _homeNewBusinessQuoteCommandCreator.GetPurchaseOnwardJourneyCommand(homeNewBusinessQuote);
            return PopulateDisplayDataElements(homeNewBusinessQuote, principalPolicyHolder, onwardJourneyCommand);
        }

        private IList<BaseDisplayData> PopulateDisplayDataElements(HomeNewBusinessQuote homeNewBusinessQuote, PrincipalPolicyHolder principalPolicyHolder, IAsyncCommand onwardJourneyCommand)
        {
            // The list order is the row order handed back to the caller; the dividers split the
            // summary into a details group and a cover group.
            return new List<BaseDisplayData>
            {
                new NewBusinessQuoteSummaryHeaderDisplayData(
                    ProductIconImageNames.ImageNameHome,
                    NewBusinessQuotesStrings.HomeInsuranceQuote,
                    NewBusinessQuotesStrings.AnnualPremiumFrequency,
                    homeNewBusinessQuote.AnnualPremium.Value.ToCurrencyString(),
                    new Tuple<string, IAsyncCommand>(NewBusinessQuotesStrings.SavedQuoteReviewAndPurchase, onwardJourneyCommand)),
                new ListSectionHeaderDisplayData(NewBusinessQuotesStrings.SavedQuoteDetailsSummaryTitle),
                new DividerDisplayData(showLeftBorder: true),
                new NewBusinessQuoteTitleValueDisplayData (NewBusinessQuotesStrings.SavedQuoteReference, homeNewBusinessQuote.QuoteReference),
                new NewBusinessQuoteTitleValueDisplayData (NewBusinessQuotesStrings.SavedQuotePolicyStartDate, homeNewBusinessQuote.PolicyStartDate),
                new NewBusinessQuoteTitleValueDisplayData (NewBusinessQuotesStrings.SavedQuotePrinciplePolicyHolder, principalPolicyHolder.FullName),
                new NewBusinessQuoteTitleValueDisplayData (NewBusinessQuotesStrings.SavedQuoteAddress, $"{principalPolicyHolder.Address.AddressLine1}\n{principalPolicyHolder.Address.Postcode}"),
                new DividerDisplayData(showLeftBorder: false),
                new NewBusinessQuoteTitleValueDisplayData (NewBusinessQuotesStrings.SavedQuoteCoverType, GetHomeQuoteCoverTypeValue(homeNewBusinessQuote.BuildingContents)),
                new NewBusinessQuoteTitleValueDisplayData (NewBusinessQuotesStrings.SavedQuoteExcess, homeNewBusinessQuote.Excess.Value.ToCurrencyString()),
                new NewBusinessQuoteTitleValueDisplayData (NewBusinessQuotesStrings.SavedQuoteSubsidenceExcess, homeNewBusinessQuote.SubsidenceExcess.Value.ToCurrencyString()),
                new NewBusinessQuoteTitleValueDisplayData (NewBusinessQuotesStrings.EscapeOfWaterExcess, homeNewBusinessQuote.EscapeOfWaterExcess.Value.ToCurrencyString()),
                new DividerDisplayData(true)
            };
        }

        /// <summary>
        /// The combined case is tested first; otherwise a list with both codes would match the
        /// buildings-only branch. For example, ["BULD", "CONT"] gives BuildingsAndContents,
        /// ["CONT"] gives ContentsOnly, and an empty list gives an empty string.
        /// </summary>
        private static string GetHomeQuoteCoverTypeValue(IList<string> buildingContents)
        {
            var coverType = string.Empty;

            if (buildingContents.Contains(BuildingsCoverType) && buildingContents.Contains(ContentsCoverType))
            {
                coverType = NewBusinessQuotesStrings.BuildingsAndContents;
            }
            else if (buildingContents.Contains(BuildingsCoverType))
            {
                coverType = NewBusinessQuotesStrings.BuildingsOnly;
            }
            else if (buildingContents.Contains(ContentsCoverType))
            {
                coverType = NewBusinessQuotesStrings.ContentsOnly;
            }

            return coverType;
        }
    }
}
