using Bellalin.Mobile.Application.Support.Async.Command;
using System;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IPensionEmvChildViewModel
    {
        // Opens the explanation of the growth rates (the link in the description).
        IAsyncCommand GrowthRatesInfoCommand { get; }

        // The estimated fund values and yearly incomes at low, medium and high growth, as shown
        // (formatted amounts); PropertyChanged when they arrive.
        string EstimatedFundValueLow { get; }

        string EstimatedFundValueMedium { get; }

        string EstimatedFundValueHigh { get; }

        string EstimatedIncomeLow { get; }

        string EstimatedIncomeMedium { get; }

        string EstimatedIncomeHigh { get; }

        event EventHandler PopupShown;

        event EventHandler PensionIllustrationShown;

        void SetUp(string securePolicyNumber);
    }
}
