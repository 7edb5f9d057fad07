using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// One saved quote in full, with the policy holder it was made for.
    /// </summary>
    public class QuoteResult
    {
        public NewBusinessQuote Quote { get; set; }

        public PrincipalPolicyHolder PrincipalPolicyHolder { get; set; }
    }
}
