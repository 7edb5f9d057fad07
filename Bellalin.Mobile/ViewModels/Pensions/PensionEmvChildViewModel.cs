/*
 * Loads a policy's projection once through the pension service, ranks its illustrations by growth
 * rate, and serves the lowest three as formatted fund values and yearly incomes. SetUp must run
 * first: until it succeeds, every amount property is null. After a successful load, all properties
 * are raised as changed and then PensionIllustrationShown fires. The growth rates command shows an
 * alert listing the three rates as percentages and fires PopupShown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    /// <summary>
    /// The estimated maturity value screen's content: the pension's projection at its selected
    /// retirement age, as fund values and yearly incomes at the low, medium and high growth rates
    /// of its illustrations (lowest rate first). The growth rates link explains the rates in a popup.
    /// </summary>
    public class PensionEmvChildViewModel : MvxNotifyPropertyChanged, IPensionEmvChildViewModel
    {
        private readonly IPensionService _pensionService;
        private readonly ISimplePopupPresenter _popupPresenter;
        /// <summary>
        /// Null until SetUp receives a projection without an error; every amount property reads
        /// from it each time it is accessed.
        /// </summary>
        private ProjectionResult _projection;

        public PensionEmvChildViewModel(IPensionService pensionService, ISimplePopupPresenter popupPresenter)
        {
            _pensionService = pensionService;
            _popupPresenter = popupPresenter;
            GrowthRatesInfoCommand = new NonMvvmCrossAsyncCommand(ShowGrowthRatesInfo);
        }

        public IAsyncCommand GrowthRatesInfoCommand { get; }

        public string EstimatedFundValueLow => Illustration(0)?.EstimatedValueAtRetirement.ToCurrencyString(0);

        public string EstimatedFundValueMedium => Illustration(1)?.EstimatedValueAtRetirement.ToCurrencyString(0);

        public string EstimatedFundValueHigh => Illustration(2)?.EstimatedValueAtRetirement.ToCurrencyString(0);

        public string EstimatedIncomeLow => Illustration(0)?.EstimatedAnnualIncome.ToCurrencyString(0);

        public string EstimatedIncomeMedium => Illustration(1)?.EstimatedAnnualIncome.ToCurrencyString(0);

        public string EstimatedIncomeHigh => Illustration(2)?.EstimatedAnnualIncome.ToCurrencyString(0);

        public event EventHandler PopupShown;

        public event EventHandler PensionIllustrationShown;

        public async void SetUp(string securePolicyNumber)
        {
            var result = await _pensionService.GetProjection(securePolicyNumber).ConfigureAwait(false);
            // On a service error or when no data comes back, the amounts stay null and neither
            // event fires.
            if (result?.Error != null || result?.ResultData == null)
            {
                return;
            }

            _projection = result.ResultData;
            // The amounts are computed properties, so raising all of them makes the view read the
            // new projection.
            await RaiseAllPropertiesChanged();
            PensionIllustrationShown?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sorts by rate, ascending, on every call and takes the given position; gives null when
        /// the projection, its list or that position is missing, for example index 2 when there are
        /// only two illustrations.
        /// </summary>
        private ProjectionIllustration Illustration(int index) =>
            _projection?.Illustrations?.OrderBy(i => i.GrowthRate).ElementAtOrDefault(index);

        private Task ShowGrowthRatesInfo()
        {
            // Each rate is a fraction, shown as a percentage with at most one decimal: 0.025 gives
            // 2.5% and 0.05 gives 5%. A missing illustration gives 0%.
            var rates = Enumerable.Range(0, 3).Select(i => ((Illustration(i)?.GrowthRate ?? 0) * 100).ToString("0.#") + "%").ToArray();
            _popupPresenter.ShowAlert(new AlertViewModel
            {
                Title = PensionScreenStrings.EmvGrowthRatesTitle,
                Message = string.Format(PensionScreenStrings.EmvGrowthRatesFormat, rates[0], rates[1], rates[2]),
                NeutralAction = Tuple.Create<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() =>
                {
                    _popupPresenter.DismissAlert();
                    return Task.CompletedTask;
                }))
            });
            // Raised as soon as the alert has been requested, before any dismissal.
            PopupShown?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }
    }
}
