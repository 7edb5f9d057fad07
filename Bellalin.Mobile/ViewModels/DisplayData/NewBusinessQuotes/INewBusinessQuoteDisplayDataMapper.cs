/*
 * Maps one kind of saved quote, with its principal policy holder, to a list of display items.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.NewBusinessQuotes;

namespace Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes
{
    public interface INewBusinessQuoteDisplayDataMapper
    {
        IList<BaseDisplayData> GetDisplayData(NewBusinessQuote quote, PrincipalPolicyHolder principalPolicyHolder);
    }
}
