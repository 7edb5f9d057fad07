using System.Threading.Tasks;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface IYourPaymentBreakdownOperation
    {
        PensionProduct PensionProduct { get; }

        // Null when the breakdown could not be loaded.
        PensionComponent AllTime { get; }

        decimal AllTimeFundValue { get; }

        string AllTimeHeading { get; }

        // Null when there is no breakdown for the last twelve months.
        PensionComponent LastTwelveMonths { get; }

        decimal LastTwelveMonthsFundValue { get; }

        string LastTwelveMonthsHeading { get; }

        string LastTwelveMonthsSubheading { get; }

        bool PensionFundMonthlyLoaded { get; }

        Task Initialize(string policyNumber);
    }
}
