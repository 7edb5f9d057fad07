/*
 * Lets the user split a single payment across the session's open funds by typing a percentage for
 * each fund. It shows how much of 100% is left and enables Confirm only when exactly 100% is
 * allocated. Setup loads the session from the repository and must run before any input or confirm,
 * because it creates the per-fund list that each input callback writes to by index. Confirm writes
 * the typed values into the session funds and saves the session, while exit returns to the
 * allocation page without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources.Analytics;
using static Bellalin.Mobile.Presentation.Elements.ElementTextStyle;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppEditFundAllocationViewModel : BaseSolsaViaViewModel
    {
        private const ElementTextStyle DefaultStyle = Regular16SecondaryBlack;
        private const ElementTextStyle ErrorStyle = Regular16SecondaryError;

        /// <summary>
        /// One entry per open fund, in the same order as FundViewModels. Slot i holds the last
        /// parsed value typed into fund i.
        /// </summary>
        private IList<int> _userFundAllocations;
        private IList<ElementEditableValueViewModel> _fundElements;
        private ElementPrioritizedTitleValueViewModel _percentageToAllocateViewModel;
        private SinglePaymentSession _singlePaymentSession;
        private ElementActionViewModel _confirmActionViewModel;

        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;
        private readonly IUnisureFundAllocationElementMapper _fundAllocationElementMapper;
        private readonly ISinglePaymentInAppEditFundAllocationResources _resources;

        /// <summary>
        /// Expression-bodied, so each read of the property creates a new command instance.
        /// </summary>
        public IAsyncCommand ExitCommand => new NonMvvmCrossAsyncCommand(PerformExit);
        public IList<ElementEditableValueViewModel> FundViewModels
        {
            get => _fundElements;
            private set => SetProperty(ref _fundElements, value);
        }
        public ElementPrioritizedTitleValueViewModel PercentageToAllocateViewModel
        {
            get => _percentageToAllocateViewModel;
            private set => SetProperty(ref _percentageToAllocateViewModel, value);
        }
        public ElementActionViewModel ConfirmActionViewModel
        {
            get => _confirmActionViewModel;
            private set => SetProperty(ref _confirmActionViewModel, value);
        }

        public SinglePaymentInAppEditFundAllocationViewModel(
            IAnalyticsTracker analyticsTracker,
            ISynchronousBasicRepository<SinglePaymentSession> sessionRepository,
            IUnisureFundAllocationElementMapper fundAllocationElementMapper,
            ISinglePaymentInAppEditFundAllocationResources resources) : base(analyticsTracker)
        {
            _sessionRepository = sessionRepository;
            _fundAllocationElementMapper = fundAllocationElementMapper;
            _resources = resources;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.EditAllocationPageTag);
        }

        public void Setup()
        {
            _singlePaymentSession = _sessionRepository.Get<SinglePaymentSession>();
            // Soft-closed funds are left out here and again in PerformConfirm. Applying the same
            // filter to the same session object keeps the indexes aligned between the two.
            var allocatableFunds = _singlePaymentSession.FundAllocations.Where(f => !f.IsSoftClosed).ToList();
            // Starts every open fund at 0, so the list length matches the element count and the
            // writes by index in OnInput stay in range.
            _userFundAllocations = allocatableFunds.Select(f => 0).ToList();

            FundViewModels = allocatableFunds.Select(CreateFundViewModel).ToList();
            // Shows 100 because nothing is allocated yet.
            PercentageToAllocateViewModel = new ElementPrioritizedTitleValueViewModel(
                SinglePaymentInAppEditFundAllocationStrings.PercentageToAllocate, $"100{_resources.TrailingText}", null, null, Regular14SecondaryBlack, DefaultStyle);
            ConfirmActionViewModel = new ElementActionViewModel(
                new NonMvvmCrossAsyncCommand<string>(s => PerformConfirm()), CallToActionStyleType.Orange, _resources.ButtonConfirm)
            {
                // Stays disabled until the inputs sum to exactly 100.
                Enabled = false
            };
        }

        private ElementEditableValueViewModel CreateFundViewModel(Fund fund, int index) =>
            _fundAllocationElementMapper.CreateEditableFundElement(
                fund,
                _singlePaymentSession.PensionProduct.SecurePolicyNumber,
                index,
                OnInput(index));

        /// <summary>
        /// Captures the fund index, so each element's callback updates only its own slot before the
        /// total is recomputed across all funds.
        /// </summary>
        private Action<string> OnInput(int index)
        {
            return text =>
                {
                    // Empty or non-numeric text, or a number too large for an int, counts as 0, so
                    // clearing a field returns its share to the remainder.
                    _userFundAllocations[index] = int.TryParse(text, out var result) ? result : 0;
                    // Example with two funds: typing 60 and 40 gives 100 - 100 = 0, which enables
                    // Confirm. Typing 60 and 50 gives -10, shown in the error style with Confirm
                    // disabled. Any positive remainder also keeps Confirm disabled, in the default
                    // style.
                    var percentageLeft = 100 - _userFundAllocations.Sum();
                    PercentageToAllocateViewModel.ValueText = $"{percentageLeft}%";
                    PercentageToAllocateViewModel.ValueTextStyle = percentageLeft < 0 ? ErrorStyle : DefaultStyle;
                    ConfirmActionViewModel.Enabled = percentageLeft == 0;
                    // Raised for the containing properties because the lines above change members
                    // of the existing objects instead of going through the SetProperty setters.
                    RaisePropertyChanged(nameof(PercentageToAllocateViewModel));
                    RaisePropertyChanged(nameof(ConfirmActionViewModel));
                };
        }

        private Task PerformConfirm()
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.EditAllocationConfirmActionTag);

            // Select is lazy, so the ToList call forces it to run and each assignment actually
            // happens. The resulting list itself is discarded.
            _singlePaymentSession.FundAllocations
                .Where(f => !f.IsSoftClosed)
                .Select(UpdateSuggestedAllocations())
                .ToList();
            _sessionRepository.Update(_singlePaymentSession);

            SimpleNavigator.NavigateBackToOrNew<SinglePaymentInAppFundAllocationViewModel>();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The assignment expression evaluates to the assigned value, which serves as the Select
        /// result. The index is the position in the filtered sequence, so it matches the slot in
        /// _userFundAllocations.
        /// </summary>
        private Func<Fund, int, int?> UpdateSuggestedAllocations() =>
            (fund, index) => fund.SuggestedAllocation = _userFundAllocations[index];

        /// <summary>
        /// Leaves without writing to the session, so the typed values are discarded.
        /// </summary>
        private Task PerformExit()
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.EditAllocationExitActionTag);
            SimpleNavigator.NavigateBackToOrNew<SinglePaymentInAppFundAllocationViewModel>();
            return Task.CompletedTask;
        }
    }
}
