/*
 * Describes the detail step of an in-app single payment as one bindable property per element. The
 * view groups these into pickers, free-text inputs with their headers, explanatory copy and two
 * buttons at the foot. Changes reach the view only through ContainingViewModel, so it must be set
 * for the view to hear of them.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    /// <summary>
    /// Builds the single payment detail form's elements; a null element is not shown. After a
    /// change it raises PropertyChanged on its containing view model with the element's name.
    /// </summary>
    public interface ISinglePaymentInAppDetailOperation
    {
        /// <summary>
        /// This is the view model on which PropertyChanged is raised by element name, and without
        /// it the view misses updates.
        /// </summary>
        IBaseViewModel ContainingViewModel { get; set; }

        Task Initialize(SinglePaymentInAppDetailOperationModel model);

        ElementImageViewModel HeaderImageViewModel { get; }

        ElementTextViewModel TitleTextViewModel { get; }

        ElementLinksViewModel DescriptionLinkViewModel { get; }

        ElementLinksViewModel CompanyPaymentLinkViewModel { get; }

        ElementPickerWithTextAndIconViewModel EmploymentStatusViewModel { get; }

        ElementPickerWithTextAndIconViewModel ResidentialStatusViewModel { get; }

        ElementDividerViewModel DividerViewModel { get; }

        ElementPickerWithTextAndIconViewModel FundSourceViewModel { get; }

        /// <summary>
        /// This header and the input below it come as a pair, and like every element here each is
        /// hidden while it is null.
        /// </summary>
        ElementTextViewModel FundSourceOtherHeaderViewModel { get; }

        ElementTextInputViewModel FundSourceOtherInputViewModel { get; }

        ElementTextViewModel PaymentHeaderViewModel { get; }

        ElementLinksViewModel UnemploymentCopyViewModel { get; }

        ElementTextInputViewModel PaymentInputViewModel { get; }

        ElementTextViewModel FraudLimitCopyViewModel { get; }

        ElementTextViewModel OccupationHeaderViewModel { get; }

        ElementTextInputViewModel OccupationInputViewModel { get; }

        ElementTextViewModel SalaryHeaderViewModel { get; }

        ElementTextInputViewModel SalaryInputViewModel { get; }

        /// <summary>
        /// Unlike its neighbours, this is a contextual information element rather than text or
        /// input.
        /// </summary>
        ElementContextualInfoViewModel TaxReliefInfoViewModel { get; }

        /// <summary>
        /// The two actions close the form.
        /// </summary>
        ElementActionViewModel NextActionViewModel { get; }

        ElementActionViewModel NeedHelpActionViewModel { get; }
    }
}
