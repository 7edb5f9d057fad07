/*
 * Exposes the form's element view models on this view model by forwarding each property to the one
 * of the same name on Operation, so the view binds here while Operation owns the elements. Nothing
 * is stored: every get reads Operation again, so a binding that re-reads after a property change
 * receives whatever element Operation holds at that moment.
 */
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.Pensions
{
    /// <summary>
    /// The form's elements under the names the operation raises as property changes of this view
    /// model; each is the operation's element of that name.
    /// </summary>
    public partial class SinglePaymentInAppDetailViewModel
    {
        /// <summary>
        /// If Operation is null, reading this or any of the properties below throws
        /// NullReferenceException.
        /// </summary>
        public ElementImageViewModel HeaderImageViewModel => Operation.HeaderImageViewModel;

        public ElementTextViewModel TitleTextViewModel => Operation.TitleTextViewModel;

        public ElementLinksViewModel DescriptionLinkViewModel => Operation.DescriptionLinkViewModel;

        public ElementLinksViewModel CompanyPaymentLinkViewModel => Operation.CompanyPaymentLinkViewModel;

        public ElementPickerWithTextAndIconViewModel EmploymentStatusViewModel => Operation.EmploymentStatusViewModel;

        public ElementPickerWithTextAndIconViewModel ResidentialStatusViewModel => Operation.ResidentialStatusViewModel;

        public ElementDividerViewModel DividerViewModel => Operation.DividerViewModel;

        public ElementPickerWithTextAndIconViewModel FundSourceViewModel => Operation.FundSourceViewModel;

        public ElementTextViewModel FundSourceOtherHeaderViewModel => Operation.FundSourceOtherHeaderViewModel;

        public ElementTextInputViewModel FundSourceOtherInputViewModel => Operation.FundSourceOtherInputViewModel;

        public ElementTextViewModel PaymentHeaderViewModel => Operation.PaymentHeaderViewModel;

        public ElementLinksViewModel UnemploymentCopyViewModel => Operation.UnemploymentCopyViewModel;

        public ElementTextInputViewModel PaymentInputViewModel => Operation.PaymentInputViewModel;

        public ElementTextViewModel FraudLimitCopyViewModel => Operation.FraudLimitCopyViewModel;

        public ElementTextViewModel OccupationHeaderViewModel => Operation.OccupationHeaderViewModel;

        public ElementTextInputViewModel OccupationInputViewModel => Operation.OccupationInputViewModel;

        public ElementTextViewModel SalaryHeaderViewModel => Operation.SalaryHeaderViewModel;

        public ElementTextInputViewModel SalaryInputViewModel => Operation.SalaryInputViewModel;

        public ElementContextualInfoViewModel TaxReliefInfoViewModel => Operation.TaxReliefInfoViewModel;

        public ElementActionViewModel NextActionViewModel => Operation.NextActionViewModel;

        public ElementActionViewModel NeedHelpActionViewModel => Operation.NeedHelpActionViewModel;
    }
}
